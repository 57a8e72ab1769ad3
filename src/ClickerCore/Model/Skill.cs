/*
 * Serializable upgrade track holding current and maximum level, base power with a power
 * multiplier, and base upgrade cost with a cost multiplier. No formula is applied here. The empty
 * constructor leaves every value at zero.
 */
using System;

namespace ClickerCore.Model
{
	[Serializable]
	public class Skill
	{
		public Skill ()
		{
		}

		public Skill(int level, int maxLevel, long basePower, double powerMultiplier, long baseUpgradeCost, double upgradeCostMultiplier)
		{
			Level = level;
			MaxLevel = maxLevel;
			BasePower = basePower;
			PowerMultiplier = powerMultiplier;
			BaseUpgradeCost = baseUpgradeCost;
			UpgradeCostMultiplier = upgradeCostMultiplier;
		}

		public int Level { get; set; }

		public int MaxLevel { get; set; }

		public long BasePower { get; set; }

		public double PowerMultiplier { get; set; }

		public long BaseUpgradeCost { get; set; }

		public double UpgradeCostMultiplier { get; set; }


	}
}
