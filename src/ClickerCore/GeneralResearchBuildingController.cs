/*
 * Turns the general research building's tap and idle skill power into bonus multipliers by
 * dividing by 100, so a power of 150 becomes 1.5. The constructor computes the current multipliers
 * through SetUp. The properties only return cached fields, so the Calculate methods must be rerun
 * after a skill level changes. SetUp does not compute the next-level multipliers, which read 0
 * until their own Calculate methods are called.
 */
using ClickerCore.Model;

namespace ClickerCore
{
    public class GeneralResearchBuildingController
    {
        private double bonusTapMultiplier;
        private double bonusIdleMultiplier;

        private double nextLevelBonusTapMultiplier;
        private double nextLevelBonusIdleMultiplier;

        private Building generalResearchBuilding;

        public GeneralResearchBuildingController(Building generalResearchBuilding)
        {
            this.generalResearchBuilding = generalResearchBuilding;
            SetUp();
        }

        public double BonusTapMultiplier { get { return bonusTapMultiplier; } }

        public double BonusIdleMultiplier { get { return bonusIdleMultiplier; } }

        public double NextLevelBonusTapMultiplier { get { return nextLevelBonusTapMultiplier; } }

        public double NextLevelBonusIdleMultiplier { get { return nextLevelBonusIdleMultiplier; } }

        public Building GeneralResearchBuilding { get { return generalResearchBuilding; } }

        /// <summary>
        /// An unbuilt building gives a neutral 1. A built one whose tap skill is at level 0 gives
        /// 0, since CalculatePower returns 0 there.
        /// </summary>
        public void CalculateBonusTapMultiplier()
        {
            if (generalResearchBuilding.Builded)
            {
                bonusTapMultiplier = generalResearchBuilding.Tap.CalculatePower() / 100d;
            }
            else
            {
                bonusTapMultiplier = 1;
            }
        }

        public void CalculateBonusIdleMultiplier()
        {
            if (generalResearchBuilding.Builded)
            {
                bonusIdleMultiplier = generalResearchBuilding.Idle.CalculatePower() / 100d;
            }
            else
            {
                bonusIdleMultiplier = 1;
            }
        }

        /// <summary>
        /// Uses the next level's power whether or not the building is built, so it previews the
        /// next upgrade's bonus.
        /// </summary>
        public void CalculateNextLevelBonusTapMultiplier()
        {
            nextLevelBonusTapMultiplier = generalResearchBuilding.Tap.CalculateNextLevelPower() / 100d;
        }

        public void CalculateNextLevelBonusIdleMultiplier()
        {
            nextLevelBonusIdleMultiplier = generalResearchBuilding.Idle.CalculateNextLevelPower() / 100d;
        }

        public void SetUp()
        {
            CalculateBonusTapMultiplier();
            CalculateBonusIdleMultiplier();
        }

    }
}
