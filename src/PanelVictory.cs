using UnityEngine;

/// <summary>
/// The end of a won game, shown with the promo screen over it. The game's end rule opens it.
/// </summary>
public class PanelVictory : PanelBase {
    public static PanelVictory instance;

    protected override void OnInitSkin() {
        instance = this;
        SetMainSkinPath("NewUI/Common/PanelVictory");
        _showStyle = PanelMgr.PanelShowStyle.CenterScaleBigNomal;
        _type = PanelType.PanelVictory;
        base.OnInitSkin();
    }

    protected override void OnInitDone() {
        base.OnInitDone();
        PanelMgr.Instance.ShowPanel(PanelType.PanelNewGame);
    }

    /// <summary>
    /// Ends the finished game and closes.
    /// </summary>
    public void ClosePanel() {
        GameMgr.instance.ExitGame();
        Close();
    }
}
