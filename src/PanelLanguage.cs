using UnityEngine;

/// <summary>
/// The full language picker: a button per language code, named as the code.
/// </summary>
public class PanelLanguage : PanelBase {
    protected override void OnInitSkin() {
        SetMainSkinPath("NewUI/Common/PanelLanguage");
        _showStyle = PanelMgr.PanelShowStyle.CenterScaleBigNomal;
        _type = PanelType.PanelLanguage;
        base.OnInitSkin();
    }

    protected override void OnClick(GameObject click) {
        base.OnClick(click);
        DBMgr.instance.gameConfig.ChangeLan(click.name);
        Close();
    }
}
