/*
 * Checks the game rules directly against ClickerCore: fallback to fresh data when saves are
 * missing or corrupt, achievement medals and their multipliers, moving between buildings and
 * summing idle income, buying gems against the prestige cap, skill level formulas, and the short
 * number format. Most tests create a SaveFolder, disposed by using at the end, and do their work
 * inside the body passed to its Seed method. The Skill and number-format tests need no save at
 * all.
 */
using System.IO;
using System.Linq;
using ClickerCore;
using ClickerCore.Model;
using Xunit;

public class RuleTests
{
    [Fact]
    public void StorageFallsBackToFreshDataWhenASaveIsMissingOrBroken()
    {
        using var save = new SaveFolder();
        // The first loads run with no save files at all. The loop then overwrites each of the five
        // save files with text that is not a valid save, and every loader must still return the
        // same fresh defaults.
        save.Seed(() =>
        {
            Assert.Equal(0, StorageHelper.LoadGold().Quantity);
            Assert.Equal(1, StorageHelper.LoadPrestige().CurrentLevel);
            foreach (string name in new[] { "gold.gd", "buildings.gd", "achievements.gd", "merchant.gd", "prestige.gd" })
            {
                File.WriteAllText(Path.Combine(save.Path, name), "not a save");
            }
            Assert.Equal(0, StorageHelper.LoadGold().Quantity);
            var buildings = StorageHelper.LoadBuildings();
            // Fresh defaults are 13 buildings with only the first one built, 8 achievements,
            // prestige level 1 and no gifts counted today.
            Assert.Equal(13, buildings.Count);
            Assert.True(buildings[0].Builded);
            Assert.False(buildings[1].Builded);
            Assert.Equal(8, StorageHelper.LoadAchievements().Count);
            Assert.Equal(1, StorageHelper.LoadPrestige().CurrentLevel);
            Assert.Equal(0, StorageHelper.LoadMerchant().TodayGiftCounter);
        });
    }

    [Fact]
    public void MedalsChainInOneCheckAndMultiplyTheirSkills()
    {
        using var save = new SaveFolder();
        save.Seed(() =>
        {
            var buildings = StorageHelper.CreateBuildings();
            buildings[2].Tap.Level = 50;
            buildings[2].Idle.Level = 50;
            buildings[5].Tap.Level = 10;
            buildings[5].Idle.Level = 9;
            StorageHelper.SaveBuildings(buildings);
            // Both controllers are constructed only for their effect on the static achievement
            // state read below, and their results are not kept.
            new PrestigeController();
            new BuildingsController();
            // Tap and idle at level 50 on building 2 reach the gold medal for soldier upgrades: a
            // 1.3 multiplier, shown as a 30 percent increase, with no medal after gold. Building 5
            // at 10 and 9 earns the general upgrade no medal.
            Achievement police = AchievementsController.Achievements.First(a => a.AchievementType == AchievementType.SOLDIERS_UPGRADE);
            Assert.Equal(AchievementMedal.GOLD, police.Medal);
            Assert.Equal(1.3, police.Multiplier, 5);
            AchievementDisplay display = AchievementsController.AchievementDisplays.First(d => d.Type == AchievementType.SOLDIERS_UPGRADE);
            Assert.Equal(AchievementMedal.NONE, display.NextMedal);
            Assert.Equal(30, display.CurrentIncrease);
            Assert.Equal(AchievementMedal.NONE, AchievementsController.Achievements.First(a => a.AchievementType == AchievementType.GENERAL_UPGRADE).Medal);
            // Only the idle side is multiplied here: 1.3 for idle and 1 for tap.
            Assert.Equal(1.3, AchievementsController.AchievementsIdleMultiplier, 5);
            Assert.Equal(1, AchievementsController.AchievementsTapMultiplier, 5);
        });
    }

    [Fact]
    public void BuildingsMoveOneIdAtATimeAndOnlyGeneralOnesEarnIdle()
    {
        using var save = new SaveFolder();
        save.Seed(() =>
        {
            var buildings = StorageHelper.CreateBuildings();
            buildings[0].Idle.Level = 20;
            buildings[2].Idle.Level = 5;
            // Building 5 is marked built with idle level 3. Together with building 0 at idle 20
            // and building 2 at idle 5, the expected total is 177 per second.
            buildings[5].Builded = true;
            buildings[5].Idle.Level = 3;
            StorageHelper.SaveBuildings(buildings);
            new PrestigeController();
            var controller = new BuildingsController();
            // PreviousBuilding is a no-op at the first building. IDs start at 1, and 13
            // NextBuilding calls stop at ID 13 instead of running past it.
            Assert.False(controller.HasPreviousBuilding());
            controller.PreviousBuilding();
            Assert.Equal(1, controller.CurrentBuildingController.BuildingID);
            for (int i = 0; i < 13; i++)
            {
                controller.NextBuilding();
            }
            Assert.Equal(13, controller.CurrentBuildingController.BuildingID);
            Assert.False(controller.HasNextBuilding());
            Assert.Equal(177, controller.CalculateIdlePerSec());
        });
    }

    [Fact]
    public void GemsAreBoughtUpToTheCapThatThePrestigeUpgradeTakes()
    {
        using var save = new SaveFolder();
        save.Seed(() =>
        {
            var prestige = new PrestigeController();
            // A level 1 prestige can buy gems but cannot upgrade. Giving 4 gems reaches the cap,
            // which blocks buying and allows the upgrade. The upgrade spends all 4 gems, raises
            // the level to 2 and lifts MaxCoins to 10^13.
            Assert.True(prestige.CanBuyGems());
            Assert.False(prestige.CanUpgradePrestige());
            Economy.GiveCurrency(4);
            Assert.False(prestige.CanBuyGems());
            Assert.True(prestige.CanUpgradePrestige());
            prestige.UpgradePrestige();
            Assert.Equal(2, PrestigeController.CurrentPrestigeLevelNumber);
            Assert.Equal(0, PrestigeController.GetGemsBalance());
            Assert.Equal(10000000000000, PrestigeController.MaxCoins);

            // At MAX_PRESTIGE_LEVEL the upgrade is refused without spending anything, so the level
            // and the 100 gems stay as they were.
            PrestigeController.Prestige.CurrentLevel = PrestigeController.MAX_PRESTIGE_LEVEL;
            Economy.GiveCurrency(100);
            prestige.UpgradePrestige();
            Assert.Equal(PrestigeController.MAX_PRESTIGE_LEVEL, PrestigeController.Prestige.CurrentLevel);
            Assert.Equal(100, PrestigeController.GetGemsBalance());
        });
    }

    [Fact]
    public void SkillFormulasGrowFromTheirLevels()
    {
        // Cost starts at 100 and grows by the factor 1.8 per level: 100, then 180. Power is 0 at
        // level 0, and Upgrade returns the new power: 5, then 7. At level 2 the next step adds 3
        // power, and the multiplier of 1.35 would rise to 1.8225, which is 1.35 squared.
        var skill = new Skill(0, 10, 5, 1.35, 100, 1.8);
        Assert.Equal(0, skill.CalculatePower());
        Assert.Equal(100, skill.CalculateCost());
        Assert.Equal(5, skill.Upgrade());
        Assert.Equal(1, skill.Level);
        Assert.Equal(180, skill.CalculateCost());
        Assert.Equal(7, skill.CalculateNextLevelPower());
        Assert.Equal(7, skill.Upgrade());
        Assert.Equal(1.35, skill.CalculateCurrentLevelMultiplier(), 6);
        Assert.Equal(1.8225 - 1.35, skill.CalculateNextLevelMultiplierGrowth(), 5);
        Assert.Equal(3, skill.CalculateNextLevelPowerGrowth());
    }

    /// <summary>
    /// Negatives and values under 1000 are printed in full. Larger values get one decimal and a K,
    /// M, B, T or Q suffix. 999950 stays in the K range as 1000.0 K instead of becoming 1.0 M.
    /// </summary>
    [Theory]
    [InlineData(-5000, "-5000")]
    [InlineData(999, "999")]
    [InlineData(1500, "1.5 K")]
    [InlineData(999950, "1000.0 K")]
    [InlineData(2500000, "2.5 M")]
    [InlineData(2500000000, "2.5 B")]
    [InlineData(5000000000000, "5.0 T")]
    [InlineData(1000000000000000, "1.0 Q")]
    public void ShortStringsNameTheRange(long value, string shown)
    {
        Assert.Equal(shown, value.ToShortString());
    }
}
