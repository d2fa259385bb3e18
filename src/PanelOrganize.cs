/*
 * Fills the organize panel with an element per player building and one per destroyed country, each
 * parented under its grid in the skin and named by type id so it can be found there.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The player's buildings and the countries destroyed so far.
/// </summary>
public class PanelOrganize : PanelBase {
    protected override void OnInitSkin() {
        SetMainSkinPath("NewUI/Common/PanelOrganize");
        _type = PanelType.PanelOrganize;
        base.OnInitSkin();
    }

    // The elements are made after UIBase wires the clicks, so they keep their own listeners.
    protected override void OnInitDone() {
        base.OnInitDone();
        foreach (BuildingModel building in GameMgr.instance.playerData.buildingList) {
            CreateElement("OrganizeBuildingElement", "Buildings", "Building" + building.typeId)
                .AddComponent<OrganizeBuildingElement>().Init(building);
        }
        // progress is keyed by the game time of destruction; that key goes to the element along
        // with the country.
        foreach (KeyValuePair<float, CountryModel> item in GameMgr.instance.playerData.progress) {
            CreateElement("OrganizeDeadElement", "Deads", "Dead" + item.Value.typeId)
                .AddComponent<OrganizeDeadElement>().Init(item.Key, item.Value);
        }
    }

    GameObject CreateElement(string view, string grid, string name) {
        // isPool false asks for a fresh instance; CreateGameObject returns null when no view
        // exists at the path.
        GameObject element = PoolMgr.instance.CreateGameObject("NewUI/Common/" + view, false);
        element.name = name;
        element.transform.parent = skinTransform.Find(grid);
        return element;
    }

    protected override void OnClick(GameObject click) {
        base.OnClick(click);
        if (click.name == "BtnClose") {
            Close();
        }
    }
}
