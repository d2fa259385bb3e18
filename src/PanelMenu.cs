/*
 * Runs the in-game menu panel. When the skin finishes initialising, the panel records whether the
 * game was already paused and then pauses it. Clicks are routed by the clicked object's name. The
 * save, replay and main-menu buttons hide the skin, show the shared confirm dialog, and attach
 * this panel's methods to its confirm and cancel events. Cancel re-shows the skin through Show.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class PanelMenu : PanelBase
{
    private Timer timer;
    private bool isPaused;

    public PanelMenu()
    { }

    protected override void OnInitSkin()
    {
        SetMainSkinPath("NewUI/Common/PanelMenu");
        _showStyle = PanelMgr.PanelShowStyle.Custom;
        _type = PanelType.PanelMenu;
        base.OnInitSkin();
    }

    protected override void OnInitDone()
    {
        base.OnInitDone();
        InitUI();
    }

    void InitUI()
    {
        // This must be read before PauseGame. If the game was running, isPaused is false and
        // BtnClose later calls RestoreGame. If the game was already paused, it stays paused after
        // the menu closes.
        isPaused = GameMgr.instance.gameData.isPaused;
        GameMgr.instance.PauseGame();
    }

    protected override void OnClick(GameObject click)
    {
        base.OnClick(click);
        ClickButton(click);
    }

    private void ClickButton(GameObject click)
    {
        Log.Debug("click " + click.name);
        // Every clicked object gets press feedback before any name check: it scales to 0.9 over
        // 0.1 s, then back to 1 over another 0.1 s.
        click.transform.DOScale(0.9f, 0.1f).OnComplete(() => {click.transform.DOScale(1f, 0.1f);});

        if (click.name == "BtnClose")
        {
            if (!isPaused)
            {
                GameMgr.instance.RestoreGame();
            }
            Close();
        }
        else if(click.name == "BtnSaving")
        {
            // The skin is only deactivated, not closed, so the dialog's OnCancel can bring this
            // menu back with Show.
            Hide();
            TipsMgr.Instance.ShowTips(TipsType.TipsTextWithBtn, string.Empty, DBMgr.instance.GetStrByName("CODE_MENU_IF_SAVE"));
            (TipsMgr.Instance.tips[TipsType.TipsTextWithBtn] as TipsTextWithBtn).OnConfirm += SaveAndQuit;
            (TipsMgr.Instance.tips[TipsType.TipsTextWithBtn] as TipsTextWithBtn).OnCancel += Show;
        }
        else if (click.name == "BtnReplay")
        {
            Hide();
            // Confirm runs RestartGame and then Close, in the order they were subscribed.
            TipsMgr.Instance.ShowTips(TipsType.TipsTextWithBtn, DBMgr.instance.GetStrByName("CODE_MENU_RESTART"), DBMgr.instance.GetStrByName("CODE_MENU_IF_RESTART"));
            (TipsMgr.Instance.tips[TipsType.TipsTextWithBtn] as TipsTextWithBtn).OnConfirm += RestartGame;
            (TipsMgr.Instance.tips[TipsType.TipsTextWithBtn] as TipsTextWithBtn).OnConfirm += Close;
            (TipsMgr.Instance.tips[TipsType.TipsTextWithBtn] as TipsTextWithBtn).OnCancel += Show;
        }
        else if (click.name == "BtnMainMenu")
        {
            Hide();
            TipsMgr.Instance.ShowTips(TipsType.TipsTextWithBtn, DBMgr.instance.GetStrByName("CODE_MENU_EXITGAME"), DBMgr.instance.GetStrByName("CODE_MENU_IF_EXITGAME"));
            (TipsMgr.Instance.tips[TipsType.TipsTextWithBtn] as TipsTextWithBtn).OnConfirm += ExitGame;
            (TipsMgr.Instance.tips[TipsType.TipsTextWithBtn] as TipsTextWithBtn).OnConfirm += Close;
            (TipsMgr.Instance.tips[TipsType.TipsTextWithBtn] as TipsTextWithBtn).OnCancel += Show;
        }
    }

    public void RestartGame()
    {
        // Rebuilds the current game's parameters: the scenario template type, the current level,
        // and the type id of each building in the player's list in list order. These are passed to
        // the CreateNewGame coroutine.
        uint type = DBMgr.instance.mScenarioData.mScenarioTemplate.typeId;
        int level = GameMgr.instance.gameData.level;

        List<uint> buildings = new List<uint>();
        foreach (BuildingModel building in GameMgr.instance.playerData.buildingList)
        {
            buildings.Add(building.typeId);
        }

        StartCoroutine(GameMgr.instance.CreateNewGame(type, level, buildings));
        Close();
    }

    public void ClosePanel()
    {
        SceneMgr.instance.SwitchScene(SceneType.SceneLogin);
        Close();
    }

    public void Show()
    {
        skinTransform.gameObject.SetActive(true);
    }

    public void Hide()
    {
        skinTransform.gameObject.SetActive(false);
    }

    public void ExitGame()
    {
        GameMgr.instance.ExitGame();
    }

    public void SaveAndQuit()
    {
        GameMgr.instance.SaveGame();
        GameMgr.instance.ExitGame();
        Close();
    }
}
