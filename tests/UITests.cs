/*
 * Checks the UI layer: the main menu after a first start, the skin chosen for a language that has
 * none of its own, PanelMgr's open and close events, and TipsMgr's timed tips and tips with a
 * confirm button.
 */
using UnityEngine;
using Xunit;

public class UITests
{
    [Fact]
    public void TheStartFromAnEmptyFolderShowsTheMainMenu()
    {
        Play.Start();
        string screen = Play.Screen();
        Assert.Contains("Title \"Main Menu\"", screen);
        // On a first start Building1002 is locked but still clickable.
        Assert.Contains("Building1002 [building_1002_unlock] <click>", screen);
        Assert.Contains("BtnStart <click>", screen);
        Assert.Same(SceneLogin.instance, SceneMgr.instance.curScene);
    }

    [Fact]
    public void APanelWithNoSkinOfTheLanguageShowsTheEnglishSkinInThatLanguage()
    {
        Play.Start();
        DBMgr.instance.gameConfig.language = "cn";
        Play.Click("BtnOption");
        // Chinese has no option-panel skin of its own, so the English skin is loaded and filled
        // with Chinese text.
        Assert.Contains("PanelOptionMenu(Clone)\n    Title \"选项\"", Play.Screen());
    }

    [Fact]
    public void PanelMgrDispatchesTheOpenAndCloseEvents()
    {
        Play.Start();
        string events = "";
        PanelMgr.Instance.ShowPanel(PanelType.PanelGuide);
        PanelBase panel = PanelMgr.Instance.panels[PanelType.PanelGuide];
        // Handlers added right after ShowPanel still receive the open event, which fires once the
        // 0.3 s step has brought the scale to 1.
        panel.OnUIEndOpen += () => events += "opened ";
        panel.OnUIEndClose += () => events += "closed ";
        Engine.Step(0.3f);
        Assert.Equal(1f, panel.skinTransform.localScale.x);
        Play.Click("BtnClose", "BtnOption");
        Assert.False(PanelMgr.Instance.panels.ContainsKey(PanelType.PanelGuide));
        // Each event fires once, the open event before the close event.
        Assert.Equal("opened closed ", events);
    }

    [Fact]
    public void ATipsTextClosesAfterItsDuration()
    {
        Play.Start();
        // A tip given a duration of 1 s is still shown at 0.9 s and hidden by 1.1 s.
        TipsMgr.Instance.ShowTips(TipsType.TipsText, "hello", 1f);
        Assert.Contains("Label \"hello\"", Play.Screen());
        Engine.Step(0.9f);
        Assert.True(TipsMgr.Instance.tips[TipsType.TipsText].gameObject.activeSelf);
        Engine.Step(0.2f);
        Assert.False(TipsMgr.Instance.tips[TipsType.TipsText].gameObject.activeSelf);
        // A tip with no duration is still shown at 1.9 s and gone by 2.1 s.
        TipsMgr.Instance.ShowTips(TipsType.TipsText, "again");
        Engine.Step(1.9f);
        Assert.Contains("Label \"again\"", Play.Screen());
        Engine.Step(0.2f);
        Assert.DoesNotContain("again", Play.Screen());
    }

    [Fact]
    public void ATipsTextWithBtnShownTwiceFiresOnlyTheSecondHandler()
    {
        Play.Start();
        string fired = "";
        TipsMgr.Instance.ShowTips(TipsType.TipsTextWithBtn, "first", "one");
        ((TipsTextWithBtn)TipsMgr.Instance.tips[TipsType.TipsTextWithBtn]).OnConfirm += () => fired += "first ";
        // Showing the tip a second time replaces the first handler rather than adding to it, so
        // Confirm runs only the second handler and then closes the tip.
        TipsMgr.Instance.ShowTips(TipsType.TipsTextWithBtn, "second", "two");
        ((TipsTextWithBtn)TipsMgr.Instance.tips[TipsType.TipsTextWithBtn]).OnConfirm += () => fired += "second ";
        Assert.Contains("Content \"two\"", Play.Screen());
        Play.Click("BtnConfirm");
        Assert.Equal("second ", fired);
        Assert.DoesNotContain("BtnConfirm", Play.Screen());
    }
}
