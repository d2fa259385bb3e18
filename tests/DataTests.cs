/*
 * Checks DBMgr's files and tables: the save files made under persistentDataPath/savedata on a
 * first run, the tables read from Resources, localized text, scenario tables, the game save and
 * the per-scenario results. Play.Start(true) restarts but keeps the data folder, so a test can
 * change a file written by one run and see the next run read it. Tests that need different table
 * data either edit a copy of Resources through Play.EditData or write a save file, and only after
 * that call Play.Launch.
 */
using System.Globalization;
using System.IO;
using ENUMS;
using Xunit;

public class DataTests
{
    [Fact]
    public void InitDBWritesTheFilesOnAFirstRunAndReadsThemBack()
    {
        Play.Start();
        DBMgr db = DBMgr.instance;
        Assert.Equal("1.0.0", db.version);
        // These are first-run values from the shipped tables: scenario 1 has three countries,
        // there are four building templates, and skill 70000 has a result of 100.
        Assert.Equal(3, db.scenarioModels[1].mCountryTemplates.Count);
        Assert.Equal(4, db.buildingTemplates.Count);
        Assert.Equal(100u, db.skillTemplates[70000].skillResult);
        Assert.Equal(2, db.userData.achievementList[1].Count);
        Assert.Equal(3000, db.scenarioInfoTemplates[1].point[3]);
        Assert.Equal(new ushort[] { 1914, 7, 28 }, db.scenarioModels[1].mScenarioTemplate.startDate);
        // The files are changed on disk before the restart, which shows that the next run reads
        // them rather than writing fresh ones.
        Play.Replace(Play.SaveFile("user.dat"), "\"cash\":\"0\"", "\"cash\":\"777\"");
        Play.Replace(Play.SaveFile("gameconfig.dat"), "\"en\"", "\"cn\"");
        Assert.Contains("\"typeId\":\"1\"", File.ReadAllText(Play.SaveFile("achievement.dat")));

        Play.Start(true);
        Assert.Equal(777, DBMgr.instance.userData.cash);
        Assert.Equal("cn", DBMgr.instance.gameConfig.language);
    }

    [Fact]
    public void TablesKeepTheirDotDecimalsOnACommaLocale()
    {
        CultureInfo culture = CultureInfo.CurrentCulture;
        // de-DE writes decimals with a comma, so a table value of 1.5 would be misread if parsing
        // used the current culture; the finally block restores the culture for the tests that
        // follow.
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        try
        {
            Play.Start();
            Assert.Equal(1.5f, DBMgr.instance.scenarioModels[1].mScenarioTemplate.goldProduce[1]);
        }
        finally
        {
            CultureInfo.CurrentCulture = culture;
        }
    }

    [Fact]
    public void InDebugTestSkill70000IsForcedTo5000()
    {
        // Fresh and Launch are called separately so the mode is set before the tables load;
        // Play.Start would load them in RELEASE mode.
        Play.Fresh();
        GlobalDefine.mode = GameMode.DEBUG_TEST;
        Play.Launch();
        Assert.Equal(5000u, DBMgr.instance.skillTemplates[70000].skillResult);
        // Skills other than 70000 keep their table value of 100.
        Assert.Equal(100u, DBMgr.instance.skillTemplates[10002].skillResult);
    }

    [Fact]
    public void GetStrByNameUsesTheLanguageAndFallsBackToTheName()
    {
        Play.Start();
        Assert.Equal("Options", DBMgr.instance.GetStrByName("CODE_OPTION_TITLE"));
        DBMgr.instance.gameConfig.language = "cn";
        Assert.Equal("选项", DBMgr.instance.GetStrByName("CODE_OPTION_TITLE"));
        // A language with no text column, such as "fr", and an unknown key both return the key
        // itself.
        DBMgr.instance.gameConfig.language = "fr";
        Assert.Equal("CODE_OPTION_TITLE", DBMgr.instance.GetStrByName("CODE_OPTION_TITLE"));
        Assert.Equal("NO_SUCH_TEXT", DBMgr.instance.GetStrByName("NO_SUCH_TEXT"));
    }

    [Fact]
    public void LoadScenarioDataLoadsAHistoryTablePerLevelAndTheFeatures()
    {
        Play.Start();
        // Scenario 1 loads three history tables, one per level, indexed from 0.
        DBMgr.instance.LoadScenarioData(1);
        ScenarioModel scenario = DBMgr.instance.mScenarioData;
        Assert.Equal(3, scenario.mHistoryTemplates.Count);
        Assert.Equal(HistoryType.HistoryFire, scenario.mHistoryTemplates[0][103].type);
        Assert.True(scenario.mHistoryTemplates[2].ContainsKey(301));
        // hint "0" is false, anything else true
        Assert.False(scenario.mHistoryTemplates[0][101].hint);
        Assert.True(scenario.mHistoryTemplates[0][102].hint);
        Assert.Equal(FeatureType.Resistance, scenario.mFeatureTemplates[2].type);
    }

    [Fact]
    public void ListsDatesAndSavedAchievementsFollowTheirRules()
    {
        Play.Fresh();
        // The copy gets a 0 inside two id lists and a start date that has only a year and a month.
        Play.EditData(dir =>
        {
            string scenarios = Path.Combine(dir, "profiles/scenarios.json");
            Play.Replace(scenarios, "\"givenBuildings\": \"1001\"", "\"givenBuildings\": \"1001,0,1002\"");
            Play.Replace(scenarios, "\"1914.7.28\"", "\"1914.7\"");
            Play.Replace(Path.Combine(dir, "profiles/scenarios/s1/countries.json"), "\"features1\": \"1,2\"", "\"features1\": \"1,0,2\"");
        });
        Directory.CreateDirectory(Path.GetDirectoryName(Play.SaveFile("achievement.dat")));
        // The saved file holds an unknown typeId 99 and a completed typeId 2; typeId 1 is missing
        // from it.
        File.WriteAllText(Play.SaveFile("achievement.dat"),
            "[{\"typeId\":\"99\",\"isComplete\":\"True\",\"progress\":[\"1\"]},{\"typeId\":\"2\",\"isComplete\":\"True\",\"progress\":[\"1\"]}]");
        Play.Launch();

        ScenarioTemplate scenario = DBMgr.instance.scenarioModels[1].mScenarioTemplate;
        // The 0 in "1001,0,1002" is skipped, and 1002 is kept.
        Assert.Equal(new uint[] { 1001, 1002 }, scenario.givenBuildings);
        // "1,0,2" yields only {1}: the features list stops at its 0, unlike givenBuildings, which
        // skips the 0 and keeps going.
        Assert.Equal(new uint[] { 1 }, DBMgr.instance.scenarioModels[1].mCountryTemplates[1].features[0]);
        // "1914.7" has no day, so the start date is null, while the untouched end date still reads
        // as 1918.11.11.
        Assert.Null(scenario.startDate);
        Assert.Equal(new ushort[] { 1918, 11, 11 }, scenario.endDate);
        // The known saved entry keeps its completion, the entry missing from the file starts
        // incomplete, and the unknown 99 is dropped when the file is rewritten.
        Assert.True(DBMgr.instance.userData.achievementList[1][2].isComplete);
        Assert.False(DBMgr.instance.userData.achievementList[1][1].isComplete);
        Assert.DoesNotContain("\"99\"", File.ReadAllText(Play.SaveFile("achievement.dat")));
    }

    [Fact]
    public void ASavedGameLoadsBackTheSame()
    {
        Play.Start();
        Play.Click("BtnStart");
        GameMgr game = GameMgr.instance;
        // The test sets one value of each saved kind so the round trip covers them all: fractional
        // times, a cooldown, a progress entry keyed by time, a destroyed country with its lists
        // and a buff, and a history cooldown.
        game.gameData.gameTime = 123.5f;
        game.playerData.gold = 456;
        game.playerData.buildingList[0].skillList[0].isCd = true;
        game.playerData.buildingList[0].skillList[0].cdFinishTime = 150.5f;
        game.playerData.progress.Add(400.5f, game.mCountryList[2]);
        CountryModel country = game.mCountryList[1];
        country.isDestroyed = true;
        country.stability = 42.5f;
        country.features.Add(3);
        country.resistanceValue.Add(2, 15);
        country.skillSeriesPlusPercent.Add(0.25f);
        country.counterPlusValue = 7;
        // A buff profile holds every value as a string; here effectMapElement is given as an empty
        // string.
        country.buffs.Add(new BuffModel(new SaveBuffProfile { buffType = "Spy", args = new[] { "1.5", "2" },
            finishTime = "200", spyDesc = "desc", spyIcon = "icon", featureList = new() { "3" }, effectMapElement = "" }, country));
        HistoryMgr.instance.curActionHistoryPools[0].historyData[1].isCd = true;
        DBMgr.instance.SaveData();
        string saved = File.ReadAllText(Play.SaveFile("save.dat"));
        Assert.True(DBMgr.instance.IfExistSave());

        Play.Start(true);
        DBMgr.instance.LoadData();
        Assert.Equal(456, GameMgr.instance.playerData.gold);
        Assert.Equal("Eastland", GameMgr.instance.playerData.progress[400.5f].templateData.name);
        // The empty effectMapElement comes back as null.
        Assert.Null(GameMgr.instance.mCountryList[1].buffs[0].effectMapElement);
        Assert.Equal(2, HistoryMgr.instance.curActionHistoryPools.Count);
        DBMgr.instance.SaveData();
        // Saving the loaded game again must produce the same text, so nothing the file holds is
        // lost or changed on the way through.
        Assert.Equal(saved, File.ReadAllText(Play.SaveFile("save.dat")));

        DBMgr.instance.DeleteSave();
        Assert.False(DBMgr.instance.IfExistSave());
    }

    [Fact]
    public void SaveGameResultKeepsTheBestAndResetLocalDataDeletesTheFiles()
    {
        Play.Start();
        Play.Click("BtnStart");
        GameMgr.instance.gameData.level = 2;
        // Level 2 with a score of 800 is saved first, then level 1 with 500; after the restart the
        // stored values are still 2 and 800, so a lower later result does not replace the best
        // one.
        DBMgr.instance.SaveGameResult(1, 800);
        GameMgr.instance.gameData.level = 1;
        DBMgr.instance.SaveGameResult(1, 500);
        DBMgr.instance.SaveData();

        Play.Start(true);
        Assert.Equal(2, DBMgr.instance.userData.scenarioComplete[1]);
        Assert.Equal(800, DBMgr.instance.userData.scenarioScores[1]);
        // ResetLocalData removes all four save files, the game save included.
        DBMgr.instance.ResetLocalData();
        foreach (string file in new[] { "user.dat", "gameconfig.dat", "achievement.dat", "save.dat" })
        {
            Assert.False(File.Exists(Play.SaveFile(file)), file);
        }
    }
}
