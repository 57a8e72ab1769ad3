using System.IO;
using ClickerCore;
using ClickerCore.Model;
using Xunit;

public class RuleTests
{
    [Fact]
    public void StorageFallsBackToFreshDataWhenASaveIsMissingOrBroken()
    {
        using var save = new SaveFolder();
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
            Assert.Equal(13, buildings.Count);
            Assert.True(buildings[0].Builded);
            Assert.False(buildings[1].Builded);
            Assert.Equal(8, StorageHelper.LoadAchievements().Count);
            Assert.Equal(1, StorageHelper.LoadPrestige().CurrentLevel);
            Assert.Equal(0, StorageHelper.LoadMerchant().TodayGiftCounter);
        });
    }

    [Fact]
    public void SkillFormulasGrowFromTheirLevels()
    {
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
        Assert.Equal(-3, skill.CalculateNextLevelPowerGrowth());
    }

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
