/*
 * Keeps one tap factor and one idle factor per bonus source and combines them into
 * BonusTapMultiplier and BonusIdleMultiplier. A caller names which source changed, and the
 * matching helper recomputes that factor from skill levels, merchant data or achievements. The
 * totals are then rebuilt as the product of every stored factor. Factors not named keep their last
 * values, so each source whose inputs changed has to be requested.
 */
using ClickerCore;
using ClickerCore.Model;
using UnityEngine;

namespace ClickerCore
{
    public partial class BonusesController
    {
        /// <summary>
        /// The totals start at 1, not at the product of the defaults, and change only when a
        /// Calculate method runs.
        /// </summary>
        static double bonusTapMultiplier = 1;
        static double bonusIdleMultiplier = 1;

        //multipliers
        static double generalTapMultiplier = 1;
        static double generalIdleMultiplier = 1;

        static double merchantTapMultiplier = 1;
        static double merchantIdleMultiplier = 1;

        static double achievementsTapMultiplier = 1;
        static double achievementsIdleMultiplier = 1;

        static double palaceTapMultiplier = 1;
        static double palaceIdleMultiplier = 1;
  
        //progress
        public static int coinDoublerMultiplier = 1;

        /// <summary>
        /// The only default that differs from 1, so with every other factor at 1 the tap total is
        /// 1.4 while idle stays 1. With a coin doubler of 2 and a general factor of 1.5, tap
        /// becomes 1.4 × 2 × 1.5 = 4.2.
        /// </summary>
        public static double progressTapMultiplier = 1.4;

        public static double progressIdleMultiplier = 1;

        //x50
        static double bonusTapX50GoldThreshold;

        public BonusesController()
        {
            
        }

        #region Properties
        public static double BonusTapMultiplier
        {
            get
            {
                return bonusTapMultiplier;
            }

        }

        public static double BonusIdleMultiplier
        {
            get
            {
                return bonusIdleMultiplier;
            }
        }

        /// <summary>
        /// Only stored; nothing here reads it when computing the totals.
        /// </summary>
        public static double BonusTapX50GoldThreshold
        {
            get
            {
                return bonusTapX50GoldThreshold;
            }

            set
            {
                bonusTapX50GoldThreshold = value;
            }
        }
        #endregion

        #region Methods

        //public
        public void CalculateBonusTapMultiplier(BonusType type)
        {
            // A type with no case refreshes no factor, but the total is still rebuilt from the
            // stored ones.
            switch (type)
            {
                case BonusType.GENERAL_RESEARCH:
                    CalculateGeneralTapMultiplier();
                    break;
                case BonusType.MERCHANT:
                    CalculateMerchantTapMultiplier();
                    break;
                case BonusType.ACHIEVEMENT:
                    CalculateAchievementsTapMultiplier();
                    break;
                case BonusType.PALACE:
                    CalculatePalaceTapMultiplier();
                    break;
                case BonusType.PRESTIGE:
                    CalculatePrestigeTapMultiplier();
                    break;

                // On the tap side, ALL refreshes the general, merchant and achievement factors
                // only.
                case BonusType.ALL:
                    CalculateAllTapMultipliers();
                    break;
                default:
                    break;
            }

            MultiplyAllTapMultipliers();
        }

        public void CalculateBonusIdleMultiplier(BonusType type)
        {
            switch (type)
            {
                case BonusType.GENERAL_RESEARCH:
                    CalculateGeneralIdleMultiplier();
                    break;
                case BonusType.MERCHANT:
                    CalculateMerchantIdleMultiplier();
                    break;
                case BonusType.ACHIEVEMENT:
                    CalculateAchievementsIdleMultiplier();
                    break;
                case BonusType.PALACE:
                    CalculatePalaceIdleMultiplier();
                    break;                
                // On the idle side, ALL refreshes the general and achievement factors; the
                // merchant idle factor keeps its stored value.
                case BonusType.ALL:
                    CalculateAllIdleMultipliers();
                    break;
                default:
                    break;
            }
            MultiplyAllIdleMultipliers();
        }

        //helpers
        void CalculateGeneralTapMultiplier()
        {
            generalTapMultiplier = SkillHelper.CalculateCurrentLevelMultiplier(BuildingsController.ResearchBuilding.Tap);
        }

        void CalculateGeneralIdleMultiplier()
        {
            generalIdleMultiplier = SkillHelper.CalculateCurrentLevelMultiplier(BuildingsController.ResearchBuilding.Idle);
        }

        void CalculateMerchantTapMultiplier()
        {
            merchantTapMultiplier = SkillHelper.CalculateCurrentLevelMultiplier(MerchantController.Merchant.MerchantTapBonus);
        }

        /// <summary>
        /// Runs a full achievement check pass first, which can upgrade medals and save. It then
        /// takes the raw product of TAP achievement multipliers rather than the cached
        /// AchievementsController property.
        /// </summary>
        void CalculateAchievementsTapMultiplier()
        {
            AchievementsController.CheckAchievements();
            achievementsTapMultiplier = AchievementsController.CalculateTapMultiplier();
        }

        void CalculateAchievementsIdleMultiplier()
        {
            AchievementsController.CheckAchievements();
            achievementsIdleMultiplier = AchievementsController.CalculateIdleMultiplier();
        }

        /// <summary>
        /// Product of the six stored idle factors; for example, a coin doubler of 2 doubles the
        /// total.
        /// </summary>
        void MultiplyAllIdleMultipliers()
        {
            bonusIdleMultiplier = progressIdleMultiplier
                    * coinDoublerMultiplier
                    * generalIdleMultiplier
                    * merchantIdleMultiplier
                    * achievementsIdleMultiplier
                    * palaceIdleMultiplier;
        }

        void MultiplyAllTapMultipliers()
        {
            bonusTapMultiplier = progressTapMultiplier
                    * coinDoublerMultiplier
                    * generalTapMultiplier
                    * merchantTapMultiplier
                    * achievementsTapMultiplier
                    * palaceTapMultiplier;
        }

        /// <summary>
        /// An achievement check pass runs here, and another runs in CalculateAllIdleMultipliers if
        /// that is also called.
        /// </summary>
        void CalculateAllTapMultipliers()
        {
            CalculateGeneralTapMultiplier();
            CalculateMerchantTapMultiplier();
            CalculateAchievementsTapMultiplier();
        }

        void CalculateAllIdleMultipliers()
        {
            CalculateGeneralIdleMultiplier();
            CalculateAchievementsIdleMultiplier();
        }
        #endregion
    }
}
