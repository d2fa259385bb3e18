/*
 * Checks the option panel: the language choice saved in gameconfig.dat and used by the next panel
 * opened, the two outside links, the tutorial, and the reset and restore buttons with the
 * conditions they need.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class OptionTests
{
    [Fact]
    public void ChineseIsSavedAndTheNextScreenOpensInChinese()
    {
        Play.Start();
        Play.Click("BtnOption");
        Assert.Contains("Label \"English\"", Play.Screen());
        // Choosing Chinese saves at once; closing removes the panel, so the next open builds it
        // again in the new language.
        Play.Click("BtnChinese", "BtnClose");
        Assert.Contains("\"language\":\"cn\"", File.ReadAllText(Play.SaveFile("gameconfig.dat")));
        Assert.False(PanelMgr.Instance.panels.ContainsKey(PanelType.PanelOptionMenu));
        Play.Click("BtnOption");
        string screen = Play.Screen();
        Assert.Contains("Title \"选项\"", screen);
        // The language button carries the current language's name: "English" before the change,
        // "简体中文" after it.
        Assert.Contains("BtnEnglish <click>\n        Background\n        Label \"简体中文\"", screen);
    }

    [Fact]
    public void TheOtherButtonsOpenTheirScreensAndLinks()
    {
        Play.Start();
        Play.Click("BtnOption", "BtnFaceBookBlog");
        // Application.lastURL holds the last address the engine was asked to open.
        Assert.Equal("https://social.example/game-page/", Application.lastURL);
        Play.Click("BtnTweetBlog");
        Assert.Equal("https://microblog.example/game-feed", Application.lastURL);
        // The tutorial replaces the option panel with the guide's text.
        Play.Click("BtnTutorial");
        Assert.False(PanelMgr.Instance.panels.ContainsKey(PanelType.PanelOptionMenu));
        Assert.Contains("Text \"Use your buildings'", Play.Screen());
        Play.Click("BtnClose");
        Assert.Empty(PanelMgr.Instance.panels);
    }

    [Fact]
    public void ALanguagePickedInPanelLanguageIsSaved()
    {
        Play.Start();
        // "fr" is a choice in PanelLanguage, which BtnEnglish opens; choosing it saves the
        // language and closes that panel.
        Play.Click("BtnOption", "BtnEnglish", "fr");
        Assert.Contains("\"language\":\"fr\"", File.ReadAllText(Play.SaveFile("gameconfig.dat")));
        Assert.False(PanelMgr.Instance.panels.ContainsKey(PanelType.PanelLanguage));
    }

    [Fact]
    public void ResetDataDeletesTheFilesAfterConfirmOnlyInDebugTest()
    {
        Play.Start();
        // In RELEASE mode ResetData shows no confirmation; in DEBUG_TEST it does, and the files
        // are deleted only after Confirm.
        Play.Click("BtnOption", "ResetData");
        Assert.DoesNotContain("TipsTextWithBtn", Play.Screen());
        GlobalDefine.mode = GameMode.DEBUG_TEST;
        Play.Click("ResetData");
        Assert.Contains("Content \"Delete all local data?\"", Play.Screen());
        Assert.True(File.Exists(Play.SaveFile("user.dat")));
        Play.Click("BtnConfirm");
        Assert.False(File.Exists(Play.SaveFile("user.dat")));
        Assert.False(File.Exists(Play.SaveFile("gameconfig.dat")));
    }

    [Fact]
    public void RestoringWithTheUnpaidStoreUnlocksNothing()
    {
        Play.Start();
        // Without a network the restore button shows nothing; with one it asks first, and the
        // unpaid store then unlocks nothing.
        Application.internetReachability = NetworkReachability.NotReachable;
        Play.Click("BtnOption", "BtnReset");
        Assert.DoesNotContain("TipsTextWithBtn", Play.Screen());
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        Play.Click("BtnReset");
        Assert.Contains("Content \"Restore your purchases?\"", Play.Screen());
        Play.Click("BtnConfirm");
        Assert.Empty(DBMgr.instance.userData.unlockBuildings);
    }
}
