/*
 * Checks the victory panel and its promo panel, and checks achievements counted from
 * AchievementModel messages and saved to achievement.dat.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class VictoryTests
{
    [Fact]
    public void ClosingThePromoClosesTheVictoryPanelAndReturnsToTheMainMenu()
    {
        Play.Start();
        Play.Click("BtnStart");
        PanelMgr.Instance.ShowPanel(PanelType.PanelVictory);
        Engine.Step(0.3f);
        string screen = Play.Screen();
        Assert.Contains("Title \"Victory\"", screen);
        Assert.Contains("Title \"Get the full game\"", screen);
        // Each promo button opens its own store page, read back through Application.lastURL.
        Play.Click("BtnGetStandard");
        Assert.Equal("https://store.example/apps/details?id=com.example.game", Application.lastURL);
        Play.Click("BtnGetFull");
        Assert.Equal("https://store.example/apps/details?id=com.example.gamefull", Application.lastURL);
        // Closing the promo also closes the victory panel, ends the game and returns to the main
        // menu.
        Play.Click("BtnClose");
        Assert.Empty(PanelMgr.Instance.panels);
        Assert.Same(SceneLogin.instance, SceneMgr.instance.curScene);
        Assert.Null(GameMgr.instance.gameData);

        // Closing PanelNewGame on the main menu closes only that panel and stays on the same
        // scene.
        PanelMgr.Instance.ShowPanel(PanelType.PanelNewGame);
        Play.Click("BtnClose");
        Assert.Empty(PanelMgr.Instance.panels);
        Assert.Same(SceneLogin.instance, SceneMgr.instance.curScene);
    }

    [Fact]
    public void AnAchievementCompletesAtItsTargetAndTheFileSaysSo()
    {
        Play.Start();
        Play.Click("BtnStart", "BtnMenu", "BtnReplay", "BtnConfirm");
        AchievementModel level = DBMgr.instance.userData.achievementList[1][1];
        // The rank C message leaves achievement 1 untouched; one level message raises its progress
        // to 1 and writes achievement.dat at once.
        AchievementModel.SendMessage(AchievementMessage.Message_Complete_Rank_C);
        AchievementModel.SendMessage(AchievementMessage.Message_Complete_Level);
        Assert.Equal(1f, level.progress[0]);
        Assert.False(level.isComplete);
        Assert.Contains("{\"typeId\":\"1\",\"isComplete\":\"False\",\"progress\":[\"1\"]}", File.ReadAllText(Play.SaveFile("achievement.dat")));
        // The second level message reaches the target of 2 and completes the achievement; the
        // third does not push progress past 2, and achievement 2 stays incomplete.
        AchievementModel.SendMessage(AchievementMessage.Message_Complete_Level);
        AchievementModel.SendMessage(AchievementMessage.Message_Complete_Level);
        Assert.True(level.isComplete);
        Assert.Equal(2f, level.progress[0]);
        Assert.False(DBMgr.instance.userData.achievementList[1][2].isComplete);
        Assert.Contains("{\"typeId\":\"1\",\"isComplete\":\"True\",\"progress\":[\"2\"]}", File.ReadAllText(Play.SaveFile("achievement.dat")));
    }
}
