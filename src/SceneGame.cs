using UnityEngine;

/// <summary>
/// A running game's screen: the pause menu and the organize screen.
/// </summary>
public class SceneGame : SceneBase {
    protected override void OnInitSkin() {
        SetMainSkinPath("NewUI/Common/SceneGame");
        base.OnInitSkin();
    }

    protected override void OnClick(GameObject click) {
        base.OnClick(click);
        if (click.name == "BtnMenu") {
            PanelMgr.Instance.ShowPanel(PanelType.PanelMenu);
        }
        else if (click.name == "BtnOrganize") {
            PanelMgr.Instance.ShowPanel(PanelType.PanelOrganize);
        }
    }
}
