/*
 * Gameplay tests, each starting from a seeded gold amount with Game.Start and then issuing
 * controller commands, waits and "show". They check the printed screen lines, sound messages and
 * component state for tapping, idle income, moving between buildings, building, upgrades and
 * fights. Assert.Contains matches substrings, so a line such as "Gold: 5" also matches longer
 * amounts that begin with those characters.
 */
using System.Linq;
using Xunit;

public class PlayTests
{
    /// <summary>
    /// Builds count copies of the tap command, so they can be passed to Run's params array
    /// alongside other commands.
    /// </summary>
    static string[] Taps(int count)
    {
        return Enumerable.Repeat("GameController.Tap", count).ToArray();
    }

    [Fact]
    public void TapAddsGoldWithTheBonusUntilTheMaxCoins()
    {
        using var save = new SaveFolder();
        // Starts 10 gold below the amount shown as 5.0 T. One tap of +7 stays below it, so no
        // max-coins message; two more taps go past it, and then the message appears.
        var game = Game.Start(save, 4999999999990);
        string screen = game.Run("GameController.Tap", "show");
        Assert.Contains("[sound] tap", screen);
        Assert.Contains("GUI/Tap Texts/Text 1: +7", screen);
        Assert.DoesNotContain("Max Coins", screen);
        screen = game.Run(Taps(2).Append("show").ToArray());
        Assert.Contains("GUI/Top/Gold: 5.0 T", screen);
        Assert.Contains("GUI/Messages/Max Coins: You reached max coins! Upgrade Prestige.", screen);
    }

    [Fact]
    public void IdleIncomeIsPaidEverySecondOverThePeople()
    {
        using var save = new SaveFolder();
        var game = Game.Start(save, 250);
        // One idle upgrade, then one second of waiting, so a single idle payment has been made
        // before the first show.
        string screen = game.Run("GameController.UpgradeIdle", "wait 1", "show");
        Assert.Contains("GUI/Top/Gold Per Sec: 5 PER SEC", screen);
        Assert.Contains("Overlay/Idle Texts/Text 1: +5", screen);
        Assert.Contains("Overlay/Idle Texts/Text 3: +5", screen);
        // "Gold: 5" alone would also match 50. The following 15, after two more seconds, pins the
        // rate: 5 + 2 × 5 = 15.
        Assert.Contains("GUI/Top/Gold: 5", game.Run("show"));
        Assert.Contains("GUI/Top/Gold: 15", game.Run("wait 2", "show"));
    }

    [Fact]
    public void MovingHidesTheGuiUntilTheCameraArrives()
    {
        using var save = new SaveFolder();
        var game = Game.Start(save, 0);
        string screen = game.Run("GameController.NextBuilding", "show");
        Assert.Contains("Hide GUI", screen);
        // While the camera moves, the screen prints no line under GUI at all.
        Assert.DoesNotContain("GUI/", screen);
        // 1.1 seconds is enough for the camera to arrive at the second building, x = 30. The
        // Previous arrow appears there because this is no longer the first building.
        screen = game.Run("wait 1.1", "show");
        Assert.Contains("GUI/Top/Building: Big House", screen);
        Assert.Contains("GUI/Arrows/Previous: <", screen);
        Assert.Contains("GUI/Bottom Build/Cost: 12.0 K", screen);
        dynamic camera = game.Component("Main Camera", "UnityEngine.Transform");
        Assert.Equal(30f, (float)camera.position.x);
        // Either mascot line is accepted, since the message may be one of the two.
        Assert.Matches("Mascott: (THE AREA IS CLEAR. LET'S BUILD!|THIS LAND IS WAITING FOR A BUILDING.)", game.Run("wait 4", "show"));
        screen = game.Run("GameController.PreviousBuilding", "wait 1.1", "show");
        Assert.Contains("GUI/Top/Building: House", screen);
        // Back on the first building, no Previous arrow is printed.
        Assert.DoesNotContain("Previous", screen);
    }

    [Fact]
    public void BuildingPaysItsCostOnlyWhenTheGoldSuffices()
    {
        using var save = new SaveFolder();
        // 11995 gold displays as 12.0 K, the same as the Big House cost, yet the build is still
        // refused with the error sound. That shows the comparison uses the exact amounts, not the
        // rounded text.
        var game = Game.Start(save, 11995);
        string screen = game.Run("GameController.NextBuilding", "wait 1.1", "GameController.Build", "show");
        Assert.Contains("[sound] gui error", screen);
        Assert.Contains("GUI/Top/Gold: 12.0 K", screen);
        Assert.Contains("GUI/Bottom Build/Cost: 12.0 K", screen);
        // Going back and tapping once lifts the gold past the cost, so the second build goes
        // through.
        screen = game.Run("GameController.PreviousBuilding", "wait 1.1", "GameController.Tap",
            "GameController.NextBuilding", "wait 1.1", "GameController.Build", "show");
        Assert.Contains("GUI/Top/Gold: 2", screen);
        Assert.Contains("GUI/Bottom General/Tap Level: LVL 1", screen);
        Assert.True((bool)game.Component("Environment/Stage 2/Building", "BuildingView").gameObject.activeSelf);
        // Completing the build records the Big House achievement id, which the achievements screen
        // then prints.
        Assert.Contains("achievement_build_bighouse_id", game.Run("GameController.ShowSettings", "SettingsView.ShowAchievements"));
    }

    [Fact]
    public void UpgradesPayTheirCostUpToTheMaxLevel()
    {
        using var save = new SaveFolder();
        var game = Game.Start(save, 100000);
        string screen = game.Run("GameController.UpgradeTap", "show");
        // The first tap upgrade takes gold from 100000 to what displays as 99.8 K, and the next
        // upgrade then costs 324.
        Assert.Contains("GUI/Top/Gold: 99.8 K", screen);
        Assert.Contains("GUI/Bottom General/Tap Level: LVL 2", screen);
        Assert.Contains("GUI/Bottom General/Tap Upgrade/Cost: 324", screen);
        screen = game.Run(Enumerable.Repeat("GameController.UpgradeTap", 8).Append("show").ToArray());
        Assert.Contains("GUI/Bottom General/Tap Level: LVL 10", screen);
        Assert.Contains("GUI/Bottom General/Tap Upgrade/Cost: MAX LVL", screen);
        // Keeps the exact gold line at level 10, so the refused upgrade below can be shown to
        // leave it unchanged.
        string gold = screen.Split('\n').First(l => l.StartsWith("GUI/Top/Gold:"));
        screen = game.Run("GameController.UpgradeTap", "show");
        Assert.Contains("[sound] gui error", screen);
        Assert.Contains(gold, screen);
        Assert.Contains("GUI/Bottom General/Tap Level: LVL 10", screen);
        // Tap upgrades alone give no idle income, so no idle texts appear after a second; a single
        // idle upgrade starts it.
        Assert.DoesNotContain("Overlay/Idle Texts", game.Run("wait 1", "show"));
        screen = game.Run("GameController.UpgradeIdle", "wait 1", "show");
        Assert.Contains("GUI/Bottom General/Idle Level: Lvl 1", screen);
        Assert.Contains("Overlay/Idle Texts/Text 1: +5", screen);
    }

    [Fact]
    public void EnoughTapsWinTheFightAndTimeOverLosesIt()
    {
        using var save = new SaveFolder();
        var game = Game.Start(save, 75000);
        // Each move waits 1.1 s for the camera, ending at the third building, whose zombies are
        // not yet fought.
        game.Run("GameController.NextBuilding", "wait 1.1", "GameController.NextBuilding", "wait 1.1");
        // At 14.9 s the timer shows 1 and health is 74% without any taps. A further 0.2 s ends the
        // fight as a defeat, and the zombie animator receives Fight_t and then Idle_t.
        string screen = game.Run("GameController.Fight", "wait 14.9", "show");
        Assert.Contains("GUI/Top Fight/Time: 1", screen);
        Assert.Contains("GUI/Top Fight/Health: 74%", screen);
        screen = game.Run("wait 0.2", "show");
        Assert.Contains("GUI/Messages/Fight End: Defeat!", screen);
        Assert.Contains("GUI/Bottom Pre Fight/Fight: FIGHT THE ZOMBIES", screen);
        Assert.Equal(new[] { "Fight_t", "Idle_t" }, game.Component("Environment/Stage 3/Zombies/Zombie 1", "UnityEngine.Animator").triggers);

        screen = game.Run("GameController.Fight", "show");
        Assert.Contains("GUI/Top Fight/Health: 100%", screen);
        // Each fight tap deals 500. After 78 taps 2% health remains, and that falls within the
        // next 2.5 s without further taps.
        screen = game.Run(Taps(78).Append("show").ToArray());
        Assert.Contains("[sound] fight tap", screen);
        Assert.Contains("GUI/Fight Tap Texts/Text 1: -500", screen);
        Assert.Contains("GUI/Top Fight/Health: 2%", screen);
        screen = game.Run("wait 2.5", "show");
        Assert.Contains("GUI/Messages/Fight End: Victory!", screen);
        Assert.Contains("GUI/Bottom Build/Cost: 75.0 K", screen);
        // Building on the cleared stage deactivates the zombies' parent object in the hierarchy.
        game.Run("GameController.Build");
        Assert.False((bool)game.Component("Environment/Stage 3/Zombies", "ZombieView").gameObject.activeInHierarchy);
    }
}
