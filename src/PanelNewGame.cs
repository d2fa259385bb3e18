/*
 * Shows a panel whose clicks are routed by the clicked object's name. The close button closes it,
 * and two other buttons each open a fixed store address through Application.OpenURL.
 */
using UnityEngine;

public class PanelNewGame : PanelBase
{
    private Timer timer;

    public PanelNewGame()
    { }

    protected override void OnInitSkin()
    {
        SetMainSkinPath("NewUI/Common/PanelNewGame");
        _showStyle = PanelMgr.PanelShowStyle.CenterScaleBigNomal;
        _type = PanelType.PanelNewGame;
        base.OnInitSkin();
    }

    protected override void OnInitDone()
    {
        base.OnInitDone();
        InitUI();
    }

    void InitUI()
    {
       
    }

    protected override void OnClick(GameObject click)
    {
        base.OnClick(click);
        ClickButton(click);
    }

    private void ClickButton(GameObject click)
    {
        Log.Debug("click " + click.name);

        if (click.name == "BtnClose")
        {
            // If a PanelVictory is registered in PanelMgr's panels, it is closed through its
            // static instance before this panel closes.
            if (PanelMgr.Instance.panels.ContainsKey(PanelType.PanelVictory))
            {
                PanelVictory.instance.ClosePanel();
            }
            Close();
        }
        else if (click.name == "BtnGetStandard")
        {
            Application.OpenURL("https://store.example/apps/details?id=com.example.game");
        }
        else if (click.name == "BtnGetFull")
        {
            Application.OpenURL("https://store.example/apps/details?id=com.example.gamefull");
        }
    }
}
