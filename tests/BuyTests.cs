/*
 * Checks how buildings get unlocked from the buy panel: with in-game cash, with the GameCoin
 * button, and through store purchases that are either left unpaid or answered as paid. Each test
 * starts a new game in its own data folder, clicks buttons by name and moves the clock with
 * Engine.Step. It then reads the printed screen, the user data held by DBMgr and the saved
 * user.dat. Play.Start leaves Store.answerPaid false, so a store purchase is granted only in the
 * test that sets it.
 */
using System.IO;
using Billing;
using UnityEngine;
using Xunit;

public class BuyTests
{
    /// <summary>
    /// Takes the first particle system under the open buy panel, inactive children included, and
    /// reports whether its Play was called; the buy panel must still be open when this runs.
    /// </summary>
    static bool EffectPlaying()
    {
        return PanelMgr.Instance.panels[PanelType.PanelBuy].GetComponentsInChildren<ParticleSystem>(true)[0].isPlaying;
    }

    [Fact]
    public void CoinsShortShowATipAndCoinsEnoughUnlockTheBuilding()
    {
        Play.Start();
        Play.Click("Building1003");
        string screen = Play.Screen();
        Assert.DoesNotContain("SceneLogin", screen);
        // With cash at its first-run value of 0, the building shows its locked icon and the 1500
        // price carries the [ff0000] color tag.
        Assert.Contains("Icon [building_1003_unlock]", screen);
        Assert.Contains("Name \"[FBFF00FF]Spy Agency\"", screen);
        Assert.Contains("Num \"[ff0000]1500\"", screen);
        Play.Click("BtnGameCoin");
        Assert.Contains("Label \"Not enough cash\"", Play.Screen());
        // A purchase the player cannot afford shows the tip and unlocks nothing.
        Assert.Empty(DBMgr.instance.userData.unlockBuildings);

        // Cash is set directly so that the next click can pay: 2000 - 1500 leaves the 500 that
        // user.dat must already hold right after the purchase.
        DBMgr.instance.userData.cash = 2000;
        Play.Click("BtnGameCoin");
        Assert.True(EffectPlaying());
        Assert.Contains("Label \"Unlocked:\\n[FBFF00FF]Spy Agency\"", Play.Screen());
        string user = File.ReadAllText(Play.SaveFile("user.dat"));
        Assert.Contains("\"cash\":\"500\"", user);
        Assert.Contains("\"unlockBuildings\":[\"1003\"]", user);
        // By 1.8 s the icon has switched to the unlocked one, and by 2.0 s the panel is gone, so
        // the steps are split to catch both states.
        Engine.Step(1.8f);
        Assert.Contains("Icon [building_1003]", Play.Screen());
        Engine.Step(0.2f);
        screen = Play.Screen();
        Assert.DoesNotContain("PanelBuy", screen);
        Assert.Contains("Building1003 [building_1003] <click>", screen);
        Assert.DoesNotContain(SceneLogin.instance.lockedBuildings, b => b.typeId == 1003);
    }

    [Fact]
    public void GameCoinAddsCashOnlyInTheEAIQIYIPlatformMode()
    {
        Play.Start();
        // Play.Fresh sets RELEASE mode, in which GameCoin adds nothing; in DEBUG_TEST a single
        // click adds 100.
        Play.Click("Building1002", "GameCoin");
        Assert.Equal(0, DBMgr.instance.userData.cash);
        GlobalDefine.mode = GameMode.DEBUG_TEST;
        Play.Click("GameCoin");
        Assert.Equal(100, DBMgr.instance.userData.cash);
    }

    [Fact]
    public void StorePurchasesLeftUnpaidKeepTheBuildingsLocked()
    {
        Play.Start();
        // With the store unpaid, neither the single purchase nor buy-all unlocks anything, even
        // after 3 s.
        Play.Click("Building1002", "BtnCash", "BtnBuyAll");
        Engine.Step(3);
        Assert.Empty(DBMgr.instance.userData.unlockBuildings);
        Assert.Contains("Icon [building_1002_unlock]", Play.Screen());
        // The store reports an unpaid purchase as false.
        Assert.False(IAPMgr.instance.BuyProductID("unlock_ins_9"));
        Play.Click("BtnBack");
        // After 0.4 s the panel has closed, and the building is clickable on the main menu again,
        // still locked.
        Engine.Step(0.4f);
        Assert.Contains("Building1002 [building_1002_unlock] <click>", Play.Screen());
    }

    [Fact]
    public void PaidStorePurchasesGrantAndShowSuccess()
    {
        Play.Start();
        // From here on the store answers paid, so the purchase is granted and written to user.dat
        // within the click.
        Store.answerPaid = true;
        Play.Click("Building1002", "BtnCash");
        Assert.Contains("[\"1002\"]", File.ReadAllText(Play.SaveFile("user.dat")));
        Assert.True(EffectPlaying());
        Assert.Contains("Label \"Unlocked:\\n[008AFFFF]Newspaper\"", Play.Screen());
        Engine.Step(2);
        Assert.Contains("Building1002 [building_1002] <click>", Play.Screen());

        // Buy-all stores the single id 69999 instead of each building id, and the tip names the
        // three buildings that were still locked.
        Play.Click("Building1004", "BtnBuyAll");
        Assert.Contains(69999u, DBMgr.instance.userData.unlockBuildings);
        Assert.Contains("Label \"All buildings unlocked:\\n[008AFFFF]Embassy\\n[FBFF00FF]Spy Agency\\n[FF4747FF]Bank\"", Play.Screen());
        Engine.Step(2);
        Assert.Contains("Building1004 [building_1004] <click>", Play.Screen());
        // After buy-all, no building on the main menu remains locked.
        Assert.Empty(SceneLogin.instance.lockedBuildings);
    }
}
