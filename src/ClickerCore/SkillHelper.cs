using System;
using ClickerCore.Model;

namespace ClickerCore
{
    /// <summary>
    /// Skill level formulas. Power grows geometrically with each level from level 1, and cost grows
    /// from level 0.
    /// </summary>
    public static class SkillHelper
    {
        /**
		 * The cost of upgrading this level
		 */
        public static long CalculateCost(this Skill skill)
        {
            // Level 0 costs BaseUpgradeCost, rounded up.
            return (long)Math.Ceiling(skill.BaseUpgradeCost * Math.Pow(skill.UpgradeCostMultiplier, skill.Level));
        }

        /**
		 * The current AP
		 */
        public static long CalculatePower(this Skill skill)
        {
            // Level 0 means not learned, so the power is 0, not BasePower divided by the
            // multiplier.
            if (skill.Level > 0)
            {
                return (long)Math.Ceiling(skill.BasePower * Math.Pow(skill.PowerMultiplier, skill.Level - 1));
            }
            return 0;
        }

        /**
		 * The multiplier that represents your AP at the current level
		 */
        public static double CalculateCurrentLevelMultiplier(this Skill skill)
        {
            // Level 1 gives a multiplier of 1, so the level-1 power equals BasePower.
            return Math.Pow(skill.PowerMultiplier, skill.Level - 1);
        }

        /**
		 * The multiplier that represents your AP at the next level
		 */
        public static double CalculateNextLevelMultiplier(this Skill skill)
        {
            return Math.Pow(skill.PowerMultiplier, skill.Level);
        }

        /**
		 * The next AP after upgrading
		 */
        public static long CalculateNextLevelPower(this Skill skill)
        {
            return (long)Math.Ceiling(skill.BasePower * Math.Pow(skill.PowerMultiplier, skill.Level));
        }

        /**
		 * Upgrade this level
		 */
        public static long Upgrade(this Skill skill)
        {
            skill.Level++;
            return skill.CalculatePower();
        }

        /**
         * Multiplier difference between current level and upgraded one
         */
        public static float CalculateNextLevelMultiplierGrowth(this Skill skill)
        {
            // For example, a multiplier of 1.5 at level 2 gives 2.25 − 1.5 = 0.75.
            return (float)(skill.CalculateNextLevelMultiplier() - skill.CalculateCurrentLevelMultiplier());
        }
        
       public static long CalculateNextLevelPowerGrowth(this Skill skill)
       {
           // Next-level power minus current power: how much the next level adds.
           return skill.CalculateNextLevelPower() - skill.CalculatePower();
       }

    }
}
