/*
 * Runs whole game sessions through Game over a save folder, using scripted waits, UI actions and
 * "show", then asserts on the returned screen text. The tests cover purchases, sheriff offers and
 * ads, gifts held back by fights, offline income, settings, the rate-us prompt, banner timing,
 * mascot remarks and social reports. Persistence is checked by quitting and starting a new Game on
 * the same folder, sometimes after editing playerprefs.json directly. Two reflection helpers reach
 * static members by type name.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json.Nodes;
using System.Threading;
using ClickerCore;
using ClickerCore.Model;
using Xunit;

public class ServiceTests
{
    /// <summary>
    /// Stands in, for this test only, for a store that takes the player's payment.
    /// </summary>
    static void PaidStore(Game game)
    {
        // Overwrites the non-public static Store field with a delegate that returns true for every
        // product id, so purchases made afterwards in this game count as paid.
        game.Type("EasyMobile.InAppPurchasing").GetField("Store", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, (Func<string, bool>)(product => true));
    }

    static void SetSecureString(Game game, string key, string value)
    {
        // Invokes the static SetString of the secure prefs type by reflection. The tests call it
        // while the game is paused, so the next resume sees the new value.
        game.Type("SecPlayerPrefs.SecurePlayerPrefs").GetMethod("SetString").Invoke(null, new object[] { key, value });
    }

    [Fact]
    public void PurchasesGrantNothingUnpaidAndGemsOrTheCompassWhenPaid()
    {
        using var save = new SaveFolder();
        var game = new Game(save.Path);
        // Before the store is replaced, both purchases fail as unpaid and grant no gems.
        string screen = game.Run("wait 1", "SoomlaStart.BuySixGemPack", "SoomlaStart.BuyCoinDoubler", "show");
        Assert.Contains("Purchase failed, not paid: six_gems_pack_id", screen);
        Assert.Contains("Purchase failed, not paid: coin_doubler_id", screen);
        Assert.Contains("GUI/Top/Prestige Icons/Gems: 0", screen);

        PaidStore(game);
        // The six-gem and fifteen-gem packs add up to 21 gems.
        screen = game.Run("SoomlaStart.BuySixGemPack", "SoomlaStart.BuyFifteenGemPack", "show");
        Assert.Contains("GUI/Top/Prestige Icons/Gems: 21", screen);
        // The coin doubler hides the banner and a tap shows +14. The settings screen then replaces
        // the buy offer with an owned message, and the compass achievement is reported.
        screen = game.Run("SoomlaStart.BuyCoinDoubler", "GameController.Tap", "GameController.ShowSettings", "SettingsView.ShowAchievements", "show");
        Assert.Contains("[ad] banner hidden", screen);
        Assert.Contains("GUI/Tap Texts/Text 1: +14", screen);
        Assert.Contains("GUI/Settings/Compass: YOU HAVE ALREADY BOUGHT THE COMPASS x2 COIN MULTIPLIER! ", screen);
        Assert.DoesNotContain("Buy Compass", screen);
        Assert.Contains("achievement_compass_id", screen);
        game.Run("quit");

        // A new session on the same folder keeps the doubler, the hidden banner and the 21 gems.
        screen = new Game(save.Path).Run("wait 3", "GameController.Tap", "show");
        Assert.Contains("GUI/Tap Texts/Text 1: +14", screen);
        Assert.Contains("[ad] banner hidden", screen);
        Assert.Contains("GUI/Top/Prestige Icons/Gems: 21", screen);
    }

    [Fact]
    public void TheSheriffsOffersPayAfterTheAdAndADeclinedOneShowsAnInterstitial()
    {
        using var save = new SaveFolder();
        var game = new Game(save.Path);
        // Seeding the random generator with 1 makes it repeatable which offer appears and when.
        game.Type("UnityEngine.Random").GetMethod("InitState").Invoke(null, new object[] { 1 });
        string screen = game.Run("wait 181", "GameController.Tap", "wait 1.2", "show");
        Assert.Contains("GUI/Sheriff Offer/Description: WATCH AN AD AND GAIN BONUS (+5% TAP POWER)", screen);
        Assert.Contains("GUI/Sheriff Offer/Accept: DEAL", screen);
        Assert.Contains("GUI/Messages/Mascott: I HAVE A DEAL FOR YOU.", screen);
        // Accepting twice plays the rewarded video only once. Afterwards the panel moves on to the
        // sheriff level 2 description.
        screen = game.Run("GameController.AcceptDeal", "GameController.AcceptDeal", "wait 0.2", "show");
        Assert.Single(screen.Split('\n'), line => line == "[ad] rewarded video watched");
        Assert.Contains("GUI/Sheriff Offer/Description: I'VE BEEN STUDYING SHERIFF (LVL2) (+5% TAP POWER)", screen);

        // The next offer is for coins. Accepting it adds 9.3 K to an empty balance and shows no
        // interstitial.
        screen = game.Run("AdView.ClosePanel", "wait 181", "GameController.AcceptDeal", "wait 0.2", "show");
        Assert.DoesNotContain("interstitial", screen);
        Assert.Contains("GUI/Sheriff Offer/Description: TO MAKE BUSINESS WITH YOU (+9.3 K COINS)", screen);
        Assert.Contains("GUI/Top/Gold: 9.3 K", screen);

        // This offer is closed without accepting it. Declining shows an interstitial, removes the
        // offer and leaves the gold unchanged.
        screen = game.Run("AdView.ClosePanel", "wait 181", "AdView.ClosePanel", "show");
        Assert.Contains("[ad] interstitial shown", screen);
        Assert.DoesNotContain("Sheriff Offer", screen);
        Assert.Contains("GUI/Top/Gold: 9.3 K", screen);
    }

    [Fact]
    public void GiftsAndOffersWaitForTheFightToEnd()
    {
        using var save = new SaveFolder();
        DateTime due = DateTime.Now.AddSeconds(3);
        SeedGift(save, due);
        var game = new Game(save.Path);
        // Two NextBuilding steps reach building ID 3, where Fight starts a fight that this new
        // player loses.
        game.Run("wait 1", "GameController.NextBuilding", "GameController.NextBuilding", "wait 1.1", "GameController.Fight");
        // The due time is a wall-clock time, so the thread sleeps for real until 100 ms past it.
        Thread.Sleep(due.AddMilliseconds(100) - DateTime.Now);
        // The gift is already due but is held back while the fight lasts. It shows up within two
        // seconds after the defeat message.
        string screen = game.Run("wait 15", "show");
        Assert.Contains("GUI/Messages/Fight End: Defeat!", screen);
        Assert.DoesNotContain("GUI/Gift/", screen);
        Assert.Contains("GUI/Gift/Gold: A GIFT FOR YOU!", game.Run("wait 2", "show"));

        // After collecting, 147 more seconds pass and another fight starts. The ad-offer
        // postponement shows during that fight, and the sheriff offer comes only 4 seconds later.
        screen = game.Run("GameController.CollectGift", "wait 147", "GameController.Fight", "wait 15", "show");
        Assert.Contains("Postpone Ad Offer", screen);
        Assert.DoesNotContain("Sheriff Offer", screen);
        Assert.Contains("GUI/Sheriff Offer/Title: SHERIFF (LVL1)", game.Run("wait 4", "show"));
    }

    static void SeedGift(SaveFolder save, DateTime due)
    {
        save.Seed(() =>
        {
            // Seeds a merchant that has given one gift today and has its next gift due at the
            // given time.
            Merchant merchant = StorageHelper.CreateMerchant();
            merchant.LastGiftTime = DateTime.Now;
            merchant.TodayGiftCounter = 1;
            merchant.NextGiftTime = due;
            StorageHelper.SaveMerchant(merchant);
        });
    }

    [Fact]
    public void TheDailyGiftIsCollectedThroughItsPanel()
    {
        using var save = new SaveFolder();
        DateTime due = DateTime.Now.AddSeconds(2);
        SeedGift(save, due);
        var game = new Game(save.Path);
        // Nothing shows before the due time. After it, the panel offers 9.3 K and announces the
        // next gift in 10 minutes.
        Assert.DoesNotContain("Gift/Gold", game.Run("wait 1", "show"));
        Thread.Sleep(due.AddMilliseconds(100) - DateTime.Now);
        string screen = game.Run("wait 10", "show");
        Assert.Contains("GUI/Gift/Gold: A GIFT FOR YOU! (+9.3 K COINS)", screen);
        Assert.Contains("GUI/Messages/Next Gift: NEXT GIFT IN 10 MIN", screen);
        // Collecting twice pays only once: the gold is 9.3 K and the panel is gone.
        screen = game.Run("GameController.CollectGift", "GameController.CollectGift", "show");
        Assert.Contains("GUI/Top/Gold: 9.3 K", screen);
        Assert.DoesNotContain("Gift/Gold", screen);
    }

    [Fact]
    public void OfflineIncomeIsPaidWhenThePlayerComesBack()
    {
        using var save = new SaveFolder();
        save.Seed(() =>
        {
            var buildings = StorageHelper.CreateBuildings();
            buildings[0].Idle.Level = 20;
            StorageHelper.SaveBuildings(buildings);
        });
        var game = new Game(save.Path);
        // A pause followed at once by a resume shows no offline income.
        Assert.DoesNotContain("Offline Income", game.Run("wait 1", "pause", "resume", "show"));
        game.Run("pause");
        // Two hours away yield 115.2 K, which is 7200 seconds at 16 coins per second.
        SetSecureString(game, "income_start", DateTime.Now.AddHours(-2).ToString());
        string screen = game.Run("resume", "show");
        Assert.Contains("GUI/Offline Income/Income: WHILE YOU WERE AWAY YOU EARNED (+115.2 K COINS)", screen);
        game.Run("pause");
        // The first amount was not collected, so 30 more minutes add to it: 1800 s at 16 per
        // second is 28.8 K, and 115.2 K plus 28.8 K is 144.0 K. Collecting moves that amount into
        // the gold.
        SetSecureString(game, "income_start", DateTime.Now.AddMinutes(-30).ToString());
        Assert.Contains("GUI/Offline Income/Income: WHILE YOU WERE AWAY YOU EARNED (+144.0 K COINS)", game.Run("resume", "show"));
        screen = game.Run("GameController.CollectOfflineIncome", "show");
        Assert.Contains("GUI/Top/Gold: 144.0 K", screen);
        Assert.DoesNotContain("Offline Income", screen);
        game.Run("quit");

        // After quitting, income_start is edited in playerprefs.json under its key with the
        // "secure." prefix. Thirty hours at 16 per second would come to about 1.7 M, yet the next
        // start shows 1.2 M.
        JsonNode prefs = JsonNode.Parse(File.ReadAllText(Path.Combine(save.Path, "playerprefs.json")));
        prefs["secure.income_start"] = DateTime.Now.AddHours(-30).ToString();
        File.WriteAllText(Path.Combine(save.Path, "playerprefs.json"), prefs.ToJsonString());
        Assert.Contains("GUI/Offline Income/Income: WHILE YOU WERE AWAY YOU EARNED (+1.2 M COINS)", new Game(save.Path).Run("wait 1", "show"));
    }

    [Fact]
    public void SettingsSwitchesPersistAndOpenTheScreens()
    {
        using var save = new SaveFolder();
        // With 20000 gold, building the second building unlocks the 1k, 10k and building
        // achievements reported below.
        save.Seed(() => StorageHelper.SaveGold(new Gold(20000)));
        var game = new Game(save.Path);
        string screen = game.Run("wait 1", "GameController.NextBuilding", "wait 1.1", "GameController.Build", "GameController.ShowSettings", "show");
        Assert.Contains("GUI/Settings/Compass: BUY THE COMPASS x2 COINS AND NO ADS", screen);
        Assert.Contains("GUI/Settings/Compass Price: $", screen);
        Assert.DoesNotContain("SOUND OFF", screen);
        // With sound and music switched off, a tap on the first building prints no sound line.
        screen = game.Run("SettingsView.Sound", "SettingsView.Music", "show", "GameController.PreviousBuilding", "wait 1.1", "GameController.Tap");
        Assert.Contains("GUI/Settings/Sound Off: SOUND OFF", screen);
        Assert.Contains("GUI/Settings/Music Off: MUSIC OFF", screen);
        Assert.DoesNotContain("[sound]", screen);
        // The leaderboard score stays at 20000 even though building spent part of the gold.
        screen = game.Run("GameController.ShowSettings", "SettingsView.ShowLeaderboards", "SettingsView.ShowAchievements", "SettingsView.Facebook", "quit");
        Assert.Contains("Leaderboards: leaderboard_most_coins_id 20000", screen);
        Assert.Contains("Achievements: achievement_earn_1k_id, achievement_earn_10k_id, achievement_build_bighouse_id", screen);
        Assert.Contains("OpenURL: https://www.facebook.com/examplepage", screen);

        // A new session keeps the sound off. A third session turns it back on, and the tap then
        // plays its sound.
        screen = new Game(save.Path).Run("wait 1", "GameController.Tap", "GameController.ShowSettings", "show");
        Assert.DoesNotContain("[sound]", screen);
        Assert.Contains("GUI/Settings/Sound Off: SOUND OFF", screen);
        Assert.Contains("[sound] tap", new Game(save.Path).Run("wait 1", "GameController.ShowSettings", "SettingsView.Sound", "GameController.Tap"));
    }

    [Fact]
    public void RateUsShowsFromTheSecondDayUntilRated()
    {
        using var save = new SaveFolder();
        // The first session shows no prompt. Moving startdate back one day in the saved prefs
        // makes the next session count as a later day.
        Assert.DoesNotContain("Rate Us", new Game(save.Path).Run("wait 2", "show", "quit"));
        JsonNode prefs = JsonNode.Parse(File.ReadAllText(Path.Combine(save.Path, "playerprefs.json")));
        prefs["secure.startdate"] = DateTime.Now.AddDays(-1).ToString();
        File.WriteAllText(Path.Combine(save.Path, "playerprefs.json"), prefs.ToJsonString());

        var game = new Game(save.Path);
        // The title appears after 1 second, and the Later and Rate buttons only after another
        // second. Close hides the prompt for this session.
        string screen = game.Run("wait 1", "show");
        Assert.Contains("GUI/Rate Us/Title: ENJOYING THE TOWN? RATE US!", screen);
        Assert.DoesNotContain("GUI/Rate Us/Rate", screen);
        screen = game.Run("wait 1", "show");
        Assert.Contains("GUI/Rate Us/Later: LATER", screen);
        Assert.Contains("GUI/Rate Us/Rate: RATE", screen);
        Assert.DoesNotContain("Rate Us", game.Run("RateUsView.Close", "show", "quit"));

        game = new Game(save.Path);
        // Rate opens the store page, and the prompt does not come back in later sessions.
        screen = game.Run("wait 1.5", "RateUsView.Rate", "show", "quit");
        Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=com.example.zombiecity", screen);
        Assert.DoesNotContain("Rate Us", screen);
        Assert.DoesNotContain("Rate Us", new Game(save.Path).Run("wait 1.5", "show"));
    }

    [Fact]
    public void TheBannerComesTwoSecondsAfterTheStart()
    {
        using var save = new SaveFolder();
        var game = new Game(save.Path);
        // No ad line appears by 2.5 seconds, and the bottom banner is shown by 2.8 seconds.
        Assert.DoesNotContain("[ad]", game.Run("wait 2.5"));
        Assert.Contains("[ad] banner BANNER shown at BOTTOM", game.Run("wait 0.3"));
    }

    [Fact]
    public void TheMascotRemarksOnTheBuildingAndAtOnceOnEvents()
    {
        using var save = new SaveFolder();
        var game = new Game(save.Path);
        // No remark appears in the first 7.5 seconds, and during that time the mascot sits at
        // local x = -3.
        string screen = game.Run("wait 7.5", "show");
        Assert.DoesNotContain("Mascott:", screen);
        dynamic mascott = game.Component("Main Camera/Mascott", "MascottManager");
        Assert.Equal(-3f, (float)mascott.transform.localPosition.x);
        // By 16 seconds one of two remarks shows, together with the voice sound. A lost fight
        // brings its own remark within the same 15-second wait.
        screen = game.Run("wait 8.5", "show");
        Assert.Matches("GUI/Messages/Mascott: (KEEP TAPPING!|MORE PEOPLE, MORE GOLD.)", screen);
        Assert.Contains("[sound] sheriff voice", screen);
        game.Run("GameController.NextBuilding", "GameController.NextBuilding", "wait 1.1", "GameController.Fight");
        Assert.Contains("GUI/Messages/Mascott: THEY WERE TOO STRONG. TRAIN AND TRY AGAIN!", game.Run("wait 15", "show"));
    }

    [Fact]
    public void SocialUnlocksPrestigeAchievementsAndReportsTheScore()
    {
        using var save = new SaveFolder();
        // Seeds 4 under secure.diamonds_c. With it, UpgradePrestige succeeds, as the prestige
        // level 2 achievement shows.
        save.Prefs("{\"secure.diamonds_c\": 4}");
        save.Seed(() => StorageHelper.SaveGold(new Gold(3000)));
        var game = new Game(save.Path);
        string screen = game.Run("wait 1", "GameController.UpgradeTap", "GameController.UpgradePrestige",
            "GameController.ShowSettings", "SettingsView.ShowAchievements", "SettingsView.ShowLeaderboards");
        // The 3000 starting gold unlocks the 1k achievement and is the reported score, even after
        // UpgradeTap.
        Assert.Contains("Achievements: achievement_earn_1k_id, achievement_prestige_lvl2_id", screen);
        Assert.Contains("Leaderboards: leaderboard_most_coins_id 3000", screen);
    }
}
