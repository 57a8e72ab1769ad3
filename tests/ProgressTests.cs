/*
 * Progress tests that seed a save whose buildings are changed through the change callback of
 * Game.Start, or through save.Seed and save.Prefs, before the game starts. They then travel to a
 * building and check its research, medal, blessing and prestige panels as printed by "show".
 * Building IDs start at 1, while the seeded list is indexed from 0, so b[i] is the building with
 * ID i + 1.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ClickerCore;
using ClickerCore.Model;
using Xunit;

public class ProgressTests
{
    /// <summary>
    /// Building names in ID order, so the name for an ID is names[ID - 1]; this list covers IDs 1
    /// to 11.
    /// </summary>
    static readonly string[] names = { "House", "Big House", "Police", "Coffee Shop", "Office", "Gym", "Mall", "Fuel Station", "Car Repair", "Cinema", "Barber Shop" };

    /// <summary>
    /// Marks the building's zombies as defeated and the building as built, so its own panels are
    /// available when the game starts.
    /// </summary>
    static void Clear(Building building)
    {
        building.Opponents.Destroyed = true;
        building.Builded = true;
    }

    /// <summary>
    /// Assumes the start is on building 1. It issues ID - 1 Next commands and then one 1.1 s wait
    /// for the camera; GoTo(3), for example, gives two Nexts and one wait.
    /// </summary>
    static string[] GoTo(int buildingID)
    {
        return Enumerable.Repeat("GameController.NextBuilding", buildingID - 1).Append("wait 1.1").ToArray();
    }

    [Fact]
    public void PoliceResearchShowsAndUpgradesTheDamage()
    {
        using var save = new SaveFolder();
        // b[2] is the Police building, ID 3, cleared so its research panel can be opened.
        var game = Game.Start(save, 150000, b => Clear(b[2]));
        string screen = game.Run(GoTo(3).Append("GameController.ShowResearchSoldiers").Append("show").ToArray());
        Assert.Contains("GUI/Bottom Police/Research/Tap Level: (1 LVL)", screen);
        Assert.Contains("GUI/Bottom Police/Research/Tap Damage: 500 DAMAGE PER TAP", screen);
        Assert.Contains("GUI/Bottom Police/Research/Tap Cost: 100.0 K", screen);
        Assert.Contains("GUI/Bottom Police/Research/Tap Upgrade: UPGRADE TO DEAL  575 DAMAGE", screen);
        Assert.Contains("GUI/Bottom Police/Research/Idle Damage: 750 DAMAGE PER SEC", screen);
        Assert.Contains("GUI/Bottom Police/Research/Idle Cost: 75.0 K", screen);
        screen = game.Run("GameController.UpgradeSoldiersTap", "show");
        // The tap research costs 100.0 K, leaving 150.0 K - 100.0 K = 50.0 K. The idle research at
        // 75.0 K then exceeds that, so it is refused and stays at level 1.
        Assert.Contains("GUI/Top/Gold: 50.0 K", screen);
        Assert.Contains("GUI/Bottom Police/Research/Tap Level: (2 LVL)", screen);
        Assert.Contains("GUI/Bottom Police/Research/Tap Damage: 575 DAMAGE PER TAP", screen);
        screen = game.Run("GameController.UpgradeSoldiersIdle", "show");
        Assert.Contains("[sound] gui error", screen);
        Assert.Contains("GUI/Top/Gold: 50.0 K", screen);
        Assert.Contains("GUI/Bottom Police/Research/Idle Level: (1 LVL)", screen);
    }

    [Fact]
    public void GymResearchRaisesTheIncomeThroughTheBonuses()
    {
        using var save = new SaveFolder();
        var game = Game.Start(save, 100000000, b =>
        {
            // b[5] is the Gym, ID 6. House idle level 20 is what yields the 160 per second printed
            // below.
            Clear(b[5]);
            b[0].Idle.Level = 20;
        });
        string screen = game.Run(GoTo(6).Append("GameController.ShowResearchGeneral").Append("show").ToArray());
        Assert.Contains("GUI/Top/Gold Per Sec: 160 PER SEC", screen);
        Assert.Contains("GUI/Bottom Gym/Research/Idle Level: (1 LVL)", screen);
        Assert.Contains("GUI/Bottom Gym/Research/Idle Power: +0% IDLE POWER", screen);
        Assert.Contains("GUI/Bottom Gym/Research/Idle Cost: 58.0 M", screen);
        Assert.Contains("GUI/Bottom Gym/Research/Idle Upgrade: UPGRADE TO EARN  5% MORE PER SEC", screen);
        screen = game.Run("GameController.UpgradeGeneralIdle", "show");
        // The idle research costs 58.0 M, leaving 100.0 M - 58.0 M = 42.0 M, and the printed rate
        // rises to 167 per second.
        Assert.Contains("GUI/Top/Gold: 42.0 M", screen);
        Assert.Contains("GUI/Bottom Gym/Research/Idle Power: +5% IDLE POWER", screen);
        Assert.Contains("GUI/Top/Gold Per Sec: 167 PER SEC", screen);
        screen = game.Run("GameController.UpgradeGeneralTap", "show");
        // The tap research is then refused with the error sound and keeps level 1.
        Assert.Contains("[sound] gui error", screen);
        Assert.Contains("GUI/Bottom Gym/Research/Tap Level: (1 LVL)", screen);
    }

    [Fact]
    public void MedalsShowAndRaiseTheMultipliers()
    {
        using var save = new SaveFolder();
        var game = Game.Start(save, 20000000000, b =>
        {
            // The Cinema, ID 10, has its zombies destroyed but is not built, so the Build command
            // below builds it before the medals are shown.
            b[9].Opponents.Destroyed = true;
            b[0].Idle.Level = 20;
            b[2].Tap.Level = 30;
            b[2].Idle.Level = 30;
        });
        string screen = game.Run(GoTo(10).Append("GameController.Build").Append("show").ToArray());
        // 176 is 10% above the 160 per second that the Gym test prints for the same House idle
        // level, and the soldiers medal shows a +10% bonus.
        Assert.Contains("GUI/Top/Gold Per Sec: 176 PER SEC", screen);
        Assert.Contains("Medals Panel/SOLDIERS_UPGRADE/Title: POLICEMAN", screen);
        Assert.Contains("Medals Panel/SOLDIERS_UPGRADE/Description: INCREASE TAP AND COP ATTACK TO LVL40 (+10% IDLE)", screen);
        Assert.Contains("Medals Panel/SOLDIERS_UPGRADE/Bonus: +10%", screen);
        Assert.Contains("Medals Panel/AREA_CLEARED/Description: FIGHT ALL ZOMBIES (+10% IDLE)", screen);
        // The area-cleared medal prints its description but no bonus line, since not every area is
        // cleared.
        Assert.DoesNotContain("Medals Panel/AREA_CLEARED/Bonus", screen);
        Assert.Contains("Medals Panel/QUESTS/Description: Quests are coming.. Stay Tuned!", screen);
        // Police tap and idle at level 30 show the bronze medal sprite.
        Assert.Equal("bronze medal", (string)game.Component("GUI/Bottom Achievements/Medals Panel/SOLDIERS_UPGRADE/Medal", "UnityEngine.UI.Image").sprite.name);
    }

    [Fact]
    public void TheFireStationBlessesABuildingWhoseTapsAddItsPower()
    {
        using var save = new SaveFolder();
        var game = Game.Start(save, 1000000000000, b =>
        {
            // Clears every GENERAL building and building 12, which makes the thunder icon of the
            // blessing visible at start.
            foreach (Building building in b.Where(x => x.BuildingType == BuildingTypes.GENERAL || x.BuildingID == 12))
            {
                Clear(building);
            }
        });
        Assert.True((bool)game.Component("GUI/Super Power/Thunder", "UnityEngine.UI.Image").gameObject.activeSelf);
        // The blessed building's icon sprite is named "Tap/" followed by its ID, so parsing the
        // rest yields the ID and names gives its display name.
        string icon = game.Component("GUI/Super Power/Blessed Building", "UnityEngine.UI.Image").sprite.name;
        int blessedID = int.Parse(icon.Substring("Tap/".Length));
        string blessed = names[blessedID - 1];
        // A tap on the blessed building prints +14.0 M in the super tap texts.
        string screen = game.Run(GoTo(blessedID).Append("GameController.Tap").Append("show").ToArray());
        Assert.Contains("GUI/Super Tap Texts/Text 1: +14.0 M", screen);
        // Goes on from the blessed building to building 12 with 12 - blessedID Nexts and one wait,
        // then opens the superpower panel, waiting 0.1 s before show.
        screen = game.Run(Enumerable.Repeat("GameController.NextBuilding", 12 - blessedID)
            .Concat(new[] { "wait 1.1", "GuiBottomSuperpowerView.ShowPanel", "wait 0.1", "show" }).ToArray());
        Assert.Contains("Superpower Panel/Building: " + blessed, screen);
        Assert.Contains("Superpower Panel/Level: (LVL 1)", screen);
        Assert.Contains("Superpower Panel/Bonus: (+14.0 M)", screen);
        Assert.Contains("Superpower Panel/Upgrade Cost: 700.0 B", screen);
        // Accepts any remaining time from 30 to 44 seconds.
        Assert.Matches("Superpower Panel/Time Left: (4[0-4]|3[0-9])", screen);
        screen = game.Run("GameController.UpgradeBlessedBuilding", "wait 0.1", "show");
        Assert.Contains("Superpower Panel/Level: (LVL 2)", screen);
        // At level 2 the bonus is 18.2 M, which is 1.3 times the 14.0 M of level 1; a second
        // upgrade is refused with the error sound.
        Assert.Contains("Superpower Panel/Bonus: (+18.2 M)", screen);
        Assert.Contains("[sound] gui error", game.Run("GameController.UpgradeBlessedBuilding"));
    }

    [Fact]
    public void PrestigeBuysGemsThenStartsOverWithMoreMaxCoins()
    {
        using var save = new SaveFolder();
        // Writes 3 diamonds under the secure key into the prefs file that the start reads, so the
        // panel shows 3 of the 4 gems needed.
        save.Prefs("{\"secure.diamonds_c\": 3}");
        // b[11] is building 12; GoTo(13) then moves on to building 13, where the prestige panel
        // is.
        var game = Game.Start(save, 5000000000000, b => Clear(b[11]));
        string screen = game.Run(GoTo(13).Append("GuiBottomPrestigeView.ShowPrestigePanel").Append("show").ToArray());
        Assert.Contains("Bottom Prestige/Prestige/Level: (LVL 2)", screen);
        Assert.Contains("Bottom Prestige/Prestige/Bonus: TAP BONUS: 200% GOLD", screen);
        Assert.Contains("Bottom Prestige/Prestige/Max Coins: MAX COINS: 10.0 T", screen);
        Assert.Contains("Bottom Prestige/Prestige/Gems: 3/4", screen);
        Assert.Contains("[sound] gui error", game.Run("GameController.UpgradePrestige"));
        screen = game.Run("GuiBottomPrestigeView.ShowBuyGemPanel", "GameController.BuyGem", "show");
        Assert.Contains("Bottom Prestige/Buy Gem/Cost: 5.0 T", screen);
        // The gem costs 5.0 T, so buying it spends all 5000000000000 gold and leaves 0. With 4
        // gems, a second purchase is refused.
        Assert.Contains("GUI/Top/Gold: 0", screen);
        Assert.Contains("GUI/Top/Prestige Icons/Gems: 4", screen);
        Assert.Contains("[sound] gui error", game.Run("GameController.BuyGem"));
        screen = game.Run("GameController.UpgradePrestige", "wait 0.1", "GameController.Tap", "show");
        Assert.Contains("GUI/Top/Building: House", screen);
        Assert.Contains("GUI/Top/Prestige Icons/Prestige: 2", screen);
        Assert.Contains("GUI/Top/Prestige Icons/Gems: 0", screen);
        // After prestige, play restarts at the House with gems reset to 0, and one tap gives +14,
        // twice the +7 seen before prestige. The thunder icon is hidden again.
        Assert.Contains("GUI/Tap Texts/Text 1: +14", screen);
        Assert.Contains("GUI/Top/Gold: 14", screen);
        Assert.False((bool)game.Component("GUI/Super Power/Thunder", "UnityEngine.UI.Image").gameObject.activeSelf);
        screen = game.Run(GoTo(13).Append("GuiBottomPrestigeView.ShowPrestigePanel").Append("show").ToArray());
        // The next prestige level needs 7 gems.
        Assert.Contains("Bottom Prestige/Prestige/Gems: 0/7", screen);
    }

    [Fact]
    public void TheLastPrestigeLevelShowsTheMaxPanel()
    {
        using var save = new SaveFolder();
        save.Seed(() =>
        {
            Prestige prestige = StorageHelper.CreatePrestige();
            // Saved before Start, whose own seeding writes only gold and buildings, so this
            // prestige level 16 remains and the max panel is shown instead of the normal one.
            prestige.CurrentLevel = 16;
            StorageHelper.SavePrestige(prestige);
        });
        var game = Game.Start(save, 0);
        string screen = game.Run(GoTo(13).Append("GuiBottomPrestigeView.ShowPrestigePanel").Append("show").ToArray());
        Assert.Contains("Bottom Prestige/Max Prestige/Title: YOU REACHED THE MAX PRESTIGE!", screen);
        Assert.DoesNotContain("Bottom Prestige/Prestige/", screen);
    }
}
