/*
 * Builds the main menu: it picks the scenario with the lowest order, makes a button per selectable
 * building with a locked icon where needed, and handles clicks. A building click shows its name
 * and, if locked, hides the menu and opens the buy panel; BuySuccess and Buyall later swap locked
 * icons back. Start launches a level 0 game through GameMgr's coroutine, continue loads a save,
 * and option opens settings.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Main menu: the first scenario's selectable buildings (a locked one opens PanelBuy), start,
/// continue and options.
/// </summary>
public class SceneLogin : SceneBase {
    public static SceneLogin instance;
    public uint scenarioId;
    public uint buildingId;
    public List<BuildingTemplate> lockedBuildings = new List<BuildingTemplate>();
    public UILabel nameShow;

    protected override void OnInitSkin() {
        instance = this;
        SetMainSkinPath("NewUI/Common/SceneLogin");
        base.OnInitSkin();
    }

    // The building buttons are made before UIBase wires the clicks.
    protected override void OnInitSkinDone() {
        // Starts at the largest value so the first scenario wins; ties keep the first one met, and
        // with no scenarios scenarioId stays 0.
        uint order = uint.MaxValue;
        foreach (ScenarioModel scenario in DBMgr.instance.scenarioModels.Values) {
            if (scenario.mScenarioTemplate.order < order) {
                order = scenario.mScenarioTemplate.order;
                scenarioId = scenario.mScenarioTemplate.typeId;
            }
        }
        foreach (uint id in DBMgr.instance.scenarioModels[scenarioId].mScenarioTemplate.selectableBuildings) {
            BuildingTemplate building = DBMgr.instance.buildingTemplates[id];
            GameObject button = PoolMgr.instance.CreateGameObject("NewUI/Common/BuildingElement", false);
            button.name = "Building" + id;
            button.transform.parent = skinTransform.Find("Buildings");
            bool locked = IsLocked(id);
            // A locked building shows its icon name with the _unlock suffix; BuySuccess sets the
            // plain name back.
            button.GetComponent<UISprite>().spriteName = building.icon + (locked ? "_unlock" : "");
            if (locked) {
                lockedBuildings.Add(building);
            }
        }
        nameShow = skinTransform.Find("NameShow").GetComponent<UILabel>();
    }

    bool IsLocked(uint id) {
        // Id 69999 is the marker granted by the unlock-all product, which unlocks every building.
        return !DBMgr.instance.userData.unlockBuildings.Contains(id) && !DBMgr.instance.userData.unlockBuildings.Contains(69999u);
    }

    protected override void OnClick(GameObject click) {
        base.OnClick(click);
        Log.Debug("click " + click.name);
        if (click.name.StartsWith("Building")) {
            // Button names are Building followed by the id, so Building12 gives 12.
            buildingId = uint.Parse(click.name.Substring("Building".Length));
            nameShow.text = DBMgr.instance.buildingTemplates[buildingId].name;
            if (IsLocked(buildingId)) {
                OnHiding();
                PanelMgr.Instance.ShowPanel(PanelType.PanelBuy);
            }
        }
        else if (click.name == "BtnStart") {
            // Level 0 with the given buildings and the unlocked selectable ones, up to selectableNum.
            ScenarioTemplate scenario = DBMgr.instance.scenarioModels[scenarioId].mScenarioTemplate;
            List<uint> buildings = new List<uint>(scenario.givenBuildings);
            foreach (uint id in scenario.selectableBuildings) {
                // The cap counts the given buildings too: with 2 given and selectableNum 3, at
                // most 5 in total, so unlocked ones past the third are skipped in list order.
                if (!IsLocked(id) && buildings.Count < scenario.givenBuildings.Count + scenario.selectableNum) {
                    buildings.Add(id);
                }
            }
            GameMgr.instance.StartCoroutine(GameMgr.instance.CreateNewGame(scenarioId, 0, buildings));
        }
        else if (click.name == "BtnContinue" && DBMgr.instance.IfExistSave()) {
            DBMgr.instance.LoadData();
            SceneMgr.instance.SwitchScene(SceneType.SceneGame);
        }
        else if (click.name == "BtnOption") {
            PanelMgr.Instance.ShowPanel(PanelType.PanelOptionMenu);
        }
    }

    public void SceneShow() {
        NGUITools.SetActive(gameObject, true);
    }

    public void BuySuccess(BuildingTemplate building) {
        // Find returns null when no button of that id was made, such as a building outside this
        // scenario's selectable list.
        Transform button = skinTransform.Find("Buildings/Building" + building.typeId);
        if (button != null) {
            button.GetComponent<UISprite>().spriteName = building.icon;
        }
    }

    public void Buyall() {
        foreach (uint id in DBMgr.instance.scenarioModels[scenarioId].mScenarioTemplate.selectableBuildings) {
            BuySuccess(DBMgr.instance.buildingTemplates[id]);
        }
    }
}
