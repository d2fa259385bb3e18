/*
 * Opens the tutorial panel from its skin with the scaling open animation and closes it through
 * PanelMgr when BtnClose is clicked.
 */
using UnityEngine;

/// <summary>
/// The tutorial: a localised text.
/// </summary>
public class PanelGuide : PanelBase {
    protected override void OnInitSkin() {
        SetMainSkinPath("NewUI/Common/PanelGuide");
        _showStyle = PanelMgr.PanelShowStyle.CenterScaleBigNomal;
        _type = PanelType.PanelGuide;
        base.OnInitSkin();
    }

    protected override void OnClick(GameObject click) {
        base.OnClick(click);
        if (click.name == "BtnClose") {
            Close();
        }
    }
}
