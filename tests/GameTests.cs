/*
 * Checks a running game: pausing and resuming through the menu, saving from the menu and
 * continuing from the main menu, restarting a level, and the organize screen. Each test leaves the
 * main menu with BtnStart. It then drives GameMgr through clicks, direct changes to its data and
 * Engine.Step.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class GameTests
{
    [Fact]
    public void TheMenuPausesAndResumesOnlyAGameThatWasRunning()
    {
        Play.Start();
        Play.Click("BtnStart");
        GameModel game = GameMgr.instance.gameData;
        // A new game starts with a finish time of 1567.
        Assert.Equal(1567f, game.gameFinishTime);
        Engine.Step(1);
        // The range allows for the 1/30 s frame that each Play.Click adds on top of the 1 s step.
        Assert.InRange(game.gameTime, 1f, 1.1f);
        Play.Click("BtnMenu");
        float paused = game.gameTime;
        Engine.Step(1);
        Assert.Equal(paused, game.gameTime);
        Play.Click("BtnClose");
        Assert.False(game.isPaused);

        // A game that was paused before the menu opened stays paused when the menu closes, so the
        // menu resumes only a game it paused itself.
        GameMgr.instance.PauseGame();
        Play.Click("BtnMenu", "BtnClose");
        Assert.True(game.isPaused);
        Assert.Empty(PanelMgr.Instance.panels);
    }

    [Fact]
    public void SaveThroughTheMenuAndContinueFromTheMainMenu()
    {
        Play.Start();
        // With no save.dat, Continue leaves the main menu in place.
        Play.Click("BtnContinue");
        Assert.Same(SceneLogin.instance, SceneMgr.instance.curScene);
        Play.Click("BtnStart");
        GameMgr.instance.playerData.gold = 250;
        GameMgr.instance.playerData.progress.Add(100f, GameMgr.instance.mCountryList[3]);
        // Cancel writes nothing and leaves the Saving button clickable; Confirm writes save.dat,
        // ends the game and returns to the main menu.
        Play.Click("BtnMenu", "BtnSaving", "BtnCancel");
        Assert.Contains("BtnSaving <click>", Play.Screen());
        Assert.False(File.Exists(Play.SaveFile("save.dat")));
        Play.Click("BtnSaving", "BtnConfirm");
        Assert.True(File.Exists(Play.SaveFile("save.dat")));
        Assert.Contains("BtnStart <click>", Play.Screen());
        Assert.Null(GameMgr.instance.gameData);

        Play.Click("BtnContinue");
        Assert.IsType<SceneGame>(SceneMgr.instance.curScene);
        Assert.Equal(250, GameMgr.instance.playerData.gold);
        // The progress entry comes back under its time key, pointing to the country with typeId 3.
        Assert.Equal(3u, GameMgr.instance.playerData.progress[100f].typeId);
        Assert.Equal(110f, GameMgr.instance.mCountryList[1].stability);
        // The loaded clock is only a few frames past zero, matching the time it held when the game
        // was saved from the paused menu.
        Assert.InRange(GameMgr.instance.gameData.gameTime, 0.01f, 0.5f);

        Play.Click("BtnMenu", "BtnMainMenu", "BtnConfirm");
        Assert.Same(SceneLogin.instance, SceneMgr.instance.curScene);
        Assert.Empty(PanelMgr.Instance.panels);
    }

    [Fact]
    public void RestartKeepsTheLevelAndTheBuildingTypes()
    {
        Play.Start();
        // With 69999 unlocked, the new game holds the buildings 1001, 1002 and 1003.
        DBMgr.instance.userData.unlockBuildings.Add(69999);
        Play.Click("BtnStart");
        Assert.Equal(new uint[] { 1001, 1002, 1003 }, GameMgr.instance.playerData.buildingList.ConvertAll(b => b.typeId));
        // Removing 1002 and moving to level 2 shows that Replay keeps both changes, while gold
        // returns to 100 and the game runs unpaused.
        GameMgr.instance.playerData.buildingList.RemoveAt(1);
        GameMgr.instance.gameData.level = 2;
        Engine.Step(1);
        Play.Click("BtnMenu", "BtnReplay", "BtnConfirm");
        GameModel game = GameMgr.instance.gameData;
        Assert.Equal(2, game.level);
        Assert.False(game.isPaused);
        Assert.Equal(210f, GameMgr.instance.mCountryList[1].stability);
        Assert.Equal(100, GameMgr.instance.playerData.gold);
        Assert.Equal(new uint[] { 1001, 1003 }, GameMgr.instance.playerData.buildingList.ConvertAll(b => b.typeId));
        Assert.Empty(PanelMgr.Instance.panels);
        Assert.Contains("BtnOrganize <click>", Play.Screen());
    }

    [Fact]
    public void TheOrganizeScreenShowsEnabledSkillsAndWhenCountriesFell()
    {
        Play.Start();
        // Unlocking 1003 adds a second building, with its own skill, to the organize list.
        DBMgr.instance.userData.unlockBuildings.Add(1003);
        Play.Click("BtnStart");
        // A progress entry at time 400.5 marks country 2 as fallen, which adds Dead2 and the text
        // showing when it fell.
        GameMgr.instance.playerData.progress.Add(400.5f, GameMgr.instance.mCountryList[2]);
        Play.Click("BtnOrganize");
        string screen = Play.Screen();
        Assert.Contains("Icon [building_1001]\n          Skill1 [skill_70000]\n      Building1003", screen);
        Assert.Contains("Icon [building_1003]\n          Skill1 [skill_30001]\n    Deads", screen);
        Assert.Contains("Dead2 [country_2] <click>", screen);
        Play.Click("Dead2");
        Assert.Contains("Label \"Country: Eastland\\nDestroyed after 1 years 35 days\"", Play.Screen());
        Play.Click("BtnClose");
        Assert.Empty(PanelMgr.Instance.panels);
    }
}
