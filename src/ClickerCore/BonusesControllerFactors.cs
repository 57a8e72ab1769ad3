using System.Linq;
using ClickerCore.Model;

namespace ClickerCore
{
    /// <summary>
    /// The factors of BonusesController that have no controller of their own.
    /// </summary>
    public partial class BonusesController
    {
        /// <summary>
        /// The merchant's bonus is a tap skill only, so its idle factor stays neutral.
        /// </summary>
        void CalculateMerchantIdleMultiplier()
        {
            merchantIdleMultiplier = 1;
        }

        /// <summary>
        /// The palace is the CASTLE building. Its factor works like the research building's, and stays
        /// at 1 while no castle is built.
        /// </summary>
        void CalculatePalaceTapMultiplier()
        {
            Building palace = Palace();
            palaceTapMultiplier = palace != null && palace.Builded ? SkillHelper.CalculateCurrentLevelMultiplier(palace.Tap) : 1;
        }

        void CalculatePalaceIdleMultiplier()
        {
            Building palace = Palace();
            palaceIdleMultiplier = palace != null && palace.Builded ? SkillHelper.CalculateCurrentLevelMultiplier(palace.Idle) : 1;
        }

        /// <summary>
        /// The prestige level's multiplier reaches taps through the PRESTIGE achievement, which takes it
        /// on every check, so a new level counts once the achievements are checked again.
        /// </summary>
        void CalculatePrestigeTapMultiplier()
        {
            CalculateAchievementsTapMultiplier();
        }

        static Building Palace()
        {
            return BuildingsController.Buildings.FirstOrDefault(b => b.BuildingType == BuildingTypes.CASTLE);
        }
    }
}
