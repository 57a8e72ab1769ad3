/*
 * Tracks medal progress for each achievement type and turns earned medals into tap and idle bonus
 * multipliers. The constructor loads the saved achievements into shared static lists, builds one
 * display entry per achievement and runs a first check pass; the static members rely on that
 * having happened. A pass runs only when the achievement building is built or the prestige level
 * number is above 0. It looks up every achievement type, compares game progress with the next
 * medal's threshold, and either upgrades the medal or refreshes its display with the next goal. An
 * upgrade saves at once and starts a new pass, so one call can gain several medals.
 */
using ClickerCore.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace ClickerCore
{
    public class AchievementsController
    {
        /// <summary>
        /// Shared by every instance and by the static members; filled by the constructor and
        /// replaced again if another instance is constructed.
        /// </summary>
        static List<Achievement> achievements;
        /// <summary>
        /// Runs parallel to achievements with one display per achievement, looked up later by
        /// AchievementType rather than by index.
        /// </summary>
        static List<AchievementDisplay> achievementDisplays;

        /// <summary>
        /// Predicates for FirstOrDefault, so only the first achievement of each type in the loaded
        /// list is ever checked or upgraded.
        /// </summary>
        static Func<Achievement, bool> AchievementType_AREA_CLEARED = (a) => { return a.AchievementType == AchievementType.AREA_CLEARED; };
        static Func<Achievement, bool> AchievementType_BUILDINGS_BUILDED = (a) => { return a.AchievementType == AchievementType.BUILDINGS_BUILDED; };
        static Func<Achievement, bool> AchievementType_SOLDIERS_UPGRADE = (a) => { return a.AchievementType == AchievementType.SOLDIERS_UPGRADE; };
        static Func<Achievement, bool> AchievementType_GENERAL_RESEARCH_UPGRADE = (a) => { return a.AchievementType == AchievementType.GENERAL_UPGRADE; };
        static Func<Achievement, bool> AchievementType_PRESTIGE_UPGRADE = (a) => { return a.AchievementType == AchievementType.PRESTIGE; };
        static Func<Achievement, bool> AchievementType_BUILDINGS_TAP_UPGRADE = (a) => { return a.AchievementType == AchievementType.BUILDINGS_TAP_UPGRADE; };
        static Func<Achievement, bool> AchievementType_BUILDINGS_IDLE_UPGRADE = (a) => { return a.AchievementType == AchievementType.BUILDINGS_IDLE_UPGRADE; };
        static Func<Achievement, bool> AchievementType_QUESTS = (a) => { return a.AchievementType == AchievementType.QUESTS; };

        /// <summary>
        /// Order matters: the displays must exist before CheckAchievements, because each check
        /// writes into the display of its type and logs an error when none is found.
        /// </summary>
        public AchievementsController()
        {
            achievements = StorageHelper.LoadAchievements();
            CreateAchievementDisplays();
            CheckAchievements();
        }

        public static List<Achievement> Achievements
        {
            get
            {
                return achievements;
            }
        }

        /// <summary>
        /// Holds 1 until a check pass gets past the building gate; after that it is the product
        /// last computed by CalculateTapMultiplier.
        /// </summary>
        public static double AchievementsTapMultiplier
        {
            get
            {
                return achievementsTapMultiplier;
            }
        }

        public static double AchievementsIdleMultiplier
        {
            get
            {
                return achievementsIdleMultiplier;
            }
        }

        public static List<AchievementDisplay> AchievementDisplays
        {
            get
            {
                return achievementDisplays;
            }
        }

        public static void Save()
        {
            StorageHelper.SaveAchievements(achievements);
        }

        /// <summary>
        /// The checks run only when the achievement building exists and is built or prestige is
        /// past level number 0. Otherwise no medal is checked and the cached multipliers keep their
        /// last values, but the list is still saved.
        /// </summary>
        public static void CheckAchievements()
        {
            if (BuildingsController.AchievementBuilding != null)
            {
                if (BuildingsController.AchievementBuilding.Builded
                    || PrestigeController.CurrentPrestigeLevelNumber > 0)
                {
                    // Any of these may upgrade and recurse into CheckAchievements, so the
                    // multipliers below reflect the medals as they stand once every nested pass
                    // has returned.
                    CheckAreaClearedAchievement();
                    CheckBuildingsBuildedAchievement();
                    CheckSoldiersUpgradeAchievement();
                    CheckGeneralResearchUpgradeAchievement();
                    CheckPrestigeAchievement();
                    CheckBuildingsTapUpgradeAchievement();
                    CheckBuildingsIdleUpgradeAchievement();
                    CheckQuestAchievement();

                    achievementsTapMultiplier = CalculateTapMultiplier();
                    achievementsIdleMultiplier = CalculateIdleMultiplier();
                }
            }

            Save();
        }

        /// <summary>
        /// Multiplies the Multiplier of every TAP achievement, whatever its medal; an empty list
        /// gives 1. For example, TAP achievements at 1.2 and 1.1 give 1.32. The cached property is
        /// not updated here.
        /// </summary>
        public static double CalculateTapMultiplier()
        {
            double multiplier = 1;
            foreach (Achievement a in Achievements)
            {
                if (a.SkillType == SkillType.TAP)
                {
                    multiplier *= a.Multiplier;
                }
            }
            return multiplier;
        }

        /// <summary>
        /// Same product as CalculateTapMultiplier, taken over IDLE achievements.
        /// </summary>
        public static double CalculateIdleMultiplier()
        {
            double multiplier = 1;
            foreach (Achievement a in Achievements)
            {
                if(a.SkillType == SkillType.IDLE)
                {
                    multiplier *= a.Multiplier;
                }
            }
            return multiplier;
        }

        /// <summary>
        /// Single-step achievement: from any medal other than GOLD it jumps straight to GOLD with a
        /// 1.1 multiplier once every area is cleared. At GOLD the display shows no next medal.
        /// </summary>
        static void CheckAreaClearedAchievement()
        {
            Achievement areaClearedAchievement = achievements.FirstOrDefault(AchievementType_AREA_CLEARED);
            if (areaClearedAchievement == null)
            {
                Debug.LogError("Can not find Cleared Achievement");
                return;
            }

            if (areaClearedAchievement.Medal != AchievementMedal.GOLD)
            {
                if (BuildingsController.AllAreaCleared())
                {
                    UpgradeAchievement(areaClearedAchievement, 1.1f, AchievementMedal.GOLD);
                }
                else
                {
                    SetAchievementDisplay(areaClearedAchievement, AchievementMedal.GOLD, 1.1f, "FIGHT ALL ZOMBIES");
                }
            }
            else
            {
                // Passing 0 as the next multiplier makes NextIncrease -100 minus the current
                // increase, e.g. -110 for a 1.1 achievement.
                SetAchievementDisplay(areaClearedAchievement, AchievementMedal.NONE, 0, string.Empty);
            }
        }

        /// <summary>
        /// Same single-step pattern as the area achievement, gated on AllBuildingsBuilded.
        /// </summary>
        static void CheckBuildingsBuildedAchievement()
        {
            Achievement buildingsBuildedAchievement = achievements.FirstOrDefault(AchievementType_BUILDINGS_BUILDED);
            if (buildingsBuildedAchievement == null)
            {
                Debug.LogError("Can not find Buildings Builded Achievement");
                return;
            }

            if (buildingsBuildedAchievement.Medal != AchievementMedal.GOLD)
            {
                if (BuildingsController.AllBuildingsBuilded())
                {
                    UpgradeAchievement(buildingsBuildedAchievement, 1.1f, AchievementMedal.GOLD);
                }
                else
                {
                    SetAchievementDisplay(buildingsBuildedAchievement, AchievementMedal.GOLD, 1.1f, "BUILD ALL BUILDINGS");
                }
            }
            else
            {
                SetAchievementDisplay(buildingsBuildedAchievement, AchievementMedal.NONE, 0, string.Empty);
            }
        }

        /// <summary>
        /// Three-tier achievement in which the soldiers building's tap and idle levels must both
        /// reach each medal's threshold. Example with both at 45 and no medal: the NONE case
        /// upgrades to BRONZE. The nested pass upgrades again to SILVER, since 45 &gt;= 40. The
        /// next nested pass shows GOLD at 50 as the goal.
        /// </summary>
        static void CheckSoldiersUpgradeAchievement()
        {
            Achievement soldiersUpgradeAchievement = achievements.FirstOrDefault(AchievementType_SOLDIERS_UPGRADE);
            if (soldiersUpgradeAchievement == null)
            {
                Debug.LogError("Can not find Soldiers Achievement");
                return;
            }

            switch (soldiersUpgradeAchievement.Medal)
            {
                case AchievementMedal.NONE:
                    if (BuildingsController.SoldiersBuilding.Tap.Level >= 30
                        && BuildingsController.SoldiersBuilding.Idle.Level >= 30)
                    {
                        UpgradeAchievement(soldiersUpgradeAchievement, 1.1f, AchievementMedal.BRONZE);
                    }
                    else
                    {
                        SetAchievementDisplay(soldiersUpgradeAchievement, AchievementMedal.BRONZE, 1.1f, "INCREASE TAP AND COP ATTACK TO LVL30");
                    }
                    break;
                case AchievementMedal.BRONZE:
                    if (BuildingsController.SoldiersBuilding.Tap.Level >= 40
                        && BuildingsController.SoldiersBuilding.Idle.Level >= 40)
                    {
                        UpgradeAchievement(soldiersUpgradeAchievement, 1.2f, AchievementMedal.SILVER);
                    }
                    else
                    {
                        SetAchievementDisplay(soldiersUpgradeAchievement, AchievementMedal.SILVER, 1.2f, "INCREASE TAP AND COP ATTACK TO LVL40");
                    }
                    break;
                case AchievementMedal.SILVER:
                    if (BuildingsController.SoldiersBuilding.Tap.Level >= 50
                        && BuildingsController.SoldiersBuilding.Idle.Level >= 50)
                    {
                        UpgradeAchievement(soldiersUpgradeAchievement, 1.3f, AchievementMedal.GOLD);
                    }
                    else
                    {
                        SetAchievementDisplay(soldiersUpgradeAchievement, AchievementMedal.GOLD, 1.3f, "INCREASE TAP AND COP ATTACK TO LVL50");
                    }
                    break;
                // GOLD is final for this achievement; nothing upgrades it further.
                case AchievementMedal.GOLD:
                    SetAchievementDisplay(soldiersUpgradeAchievement, AchievementMedal.NONE, 0, string.Empty);
                    break;
            }
        }

        /// <summary>
        /// Same three-tier pattern as the soldiers achievement, with thresholds 10, 20 and 30 on
        /// the research building's tap and idle levels.
        /// </summary>
        static void CheckGeneralResearchUpgradeAchievement()
        {
            Achievement generalResearchUpgradeAchievement = achievements.FirstOrDefault(AchievementType_GENERAL_RESEARCH_UPGRADE);
            if (generalResearchUpgradeAchievement == null)
            {
                Debug.LogError("Can not find General Research Achievement");
                return;
            }

            switch (generalResearchUpgradeAchievement.Medal)
            {
                case AchievementMedal.NONE:
                    if (BuildingsController.ResearchBuilding.Tap.Level >= 10
                        && BuildingsController.ResearchBuilding.Idle.Level >= 10)
                    {
                        UpgradeAchievement(generalResearchUpgradeAchievement, 1.1f, AchievementMedal.BRONZE);
                    }
                    else
                    {
                        SetAchievementDisplay(generalResearchUpgradeAchievement, AchievementMedal.BRONZE, 1.1f, "INCREASE GYM'S TAP AND IDLE TO LVL10");
                    }
                    break;
                case AchievementMedal.BRONZE:
                    if (BuildingsController.ResearchBuilding.Tap.Level >= 20
                        && BuildingsController.ResearchBuilding.Idle.Level >= 20)
                    {
                        UpgradeAchievement(generalResearchUpgradeAchievement, 1.2f, AchievementMedal.SILVER);
                    }
                    else
                    {
                        SetAchievementDisplay(generalResearchUpgradeAchievement, AchievementMedal.SILVER, 1.2f, "INCREASE GYM'S TAP AND IDLE TO LVL20");
                    }
                    break;
                case AchievementMedal.SILVER:
                    if (BuildingsController.ResearchBuilding.Tap.Level >= 30
                        && BuildingsController.ResearchBuilding.Idle.Level >= 30)
                    {
                        UpgradeAchievement(generalResearchUpgradeAchievement, 1.3f, AchievementMedal.GOLD);
                    }
                    else
                    {
                        SetAchievementDisplay(generalResearchUpgradeAchievement, AchievementMedal.GOLD, 1.3f, "INCREASE GYM'S TAP AND IDLE TO LVL30");
                    }
                    break;
                case AchievementMedal.GOLD:
                    SetAchievementDisplay(generalResearchUpgradeAchievement, AchievementMedal.NONE, 0, string.Empty);
                    break;
            }
        }

        /// <summary>
        /// Unlike the others, its multiplier follows the current prestige multiplier on every pass.
        /// Its GOLD medal is not final: the display keeps offering the next prestige multiplier as
        /// an OTHER goal.
        /// </summary>
        static void CheckPrestigeAchievement()
        {
            Achievement prestigeAchievement = achievements.FirstOrDefault(AchievementType_PRESTIGE_UPGRADE);
            if (prestigeAchievement == null)
            {
                Debug.LogError("Can not find General Research Achievement");
                return;
            }
            // Overwritten each pass, so the value UpgradeAchievement writes below lasts only until
            // the nested pass resets it to PrestigeMultiplier.
            prestigeAchievement.Multiplier = PrestigeController.PrestigeMultiplier;

            switch (prestigeAchievement.Medal)
            {
                case AchievementMedal.NONE:
                    // Strictly greater: BRONZE needs CurrentLevel 2 or more, SILVER 3 and GOLD 4,
                    // matching the displayed goals.
                    if (PrestigeController.Prestige.CurrentLevel > 1)
                    {
                        UpgradeAchievement(prestigeAchievement, PrestigeController.NextPrestigeMultiplier, AchievementMedal.BRONZE);
                    }
                    else
                    {
                        SetAchievementDisplay(prestigeAchievement, AchievementMedal.BRONZE, PrestigeController.NextPrestigeMultiplier, "UPGRADE PRESTIGE TO LVL2");
                    }
                    break;
                case AchievementMedal.BRONZE:
                    if (PrestigeController.Prestige.CurrentLevel > 2)
                    {
                        UpgradeAchievement(prestigeAchievement, PrestigeController.NextPrestigeMultiplier, AchievementMedal.SILVER);
                    }
                    else
                    {
                        SetAchievementDisplay(prestigeAchievement, AchievementMedal.SILVER, PrestigeController.NextPrestigeMultiplier, "UPGRADE PRESTIGE TO LVL3");
                    }
                    break;
                case AchievementMedal.SILVER:
                    if (PrestigeController.Prestige.CurrentLevel > 3)
                    {
                        UpgradeAchievement(prestigeAchievement, PrestigeController.NextPrestigeMultiplier, AchievementMedal.GOLD);
                    }
                    else
                    {
                        SetAchievementDisplay(prestigeAchievement, AchievementMedal.GOLD, PrestigeController.NextPrestigeMultiplier, "UPGRADE PRESTIGE TO LVL4");
                    }
                    break;
                case AchievementMedal.GOLD:
                    SetAchievementDisplay(prestigeAchievement, AchievementMedal.OTHER, PrestigeController.NextPrestigeMultiplier, "KEEP UPGRADING PRESTIGE!");
                    break;
            }
        }

        /// <summary>
        /// Single-step achievement, gated on AllGeneralUpgradedTaptoMax returning true.
        /// </summary>
        static void CheckBuildingsTapUpgradeAchievement()
        {
            Achievement buildingTapUpgradeAchievement = achievements.FirstOrDefault(AchievementType_BUILDINGS_TAP_UPGRADE);
            if (buildingTapUpgradeAchievement == null)
            {
                Debug.LogError("Can not find Buildings Tap Upgrade Achievement");
                return;
            }

            if (buildingTapUpgradeAchievement.Medal != AchievementMedal.GOLD)
            {
                if (BuildingsController.AllGeneralUpgradedTaptoMax())
                {
                    UpgradeAchievement(buildingTapUpgradeAchievement, 1.1f, AchievementMedal.GOLD);
                }
                else
                {
                    SetAchievementDisplay(buildingTapUpgradeAchievement, AchievementMedal.GOLD, 1.1f, "GET ALL BUILDINGS TO MAX LEVEL");
                }
            }
            else
            {
                SetAchievementDisplay(buildingTapUpgradeAchievement, AchievementMedal.NONE, 0, string.Empty);
            }
        }

        /// <summary>
        /// Three tiers gated on AllGeneralUpgradedIdleTo with levels 20, 25 and 30.
        /// </summary>
        static void CheckBuildingsIdleUpgradeAchievement()
        {
            Achievement buildingIdleUpgradeAchievement = achievements.FirstOrDefault(AchievementType_BUILDINGS_IDLE_UPGRADE);
            if (buildingIdleUpgradeAchievement == null)
            {
                Debug.LogError("Can not find Buildings Idle Upgrade Achievement");
                return;
            }

            switch (buildingIdleUpgradeAchievement.Medal)
            {
                case AchievementMedal.NONE:
                    if (BuildingsController.AllGeneralUpgradedIdleTo(20))
                    {
                        UpgradeAchievement(buildingIdleUpgradeAchievement, 1.1f, AchievementMedal.BRONZE);
                    }
                    else
                    {
                        SetAchievementDisplay(buildingIdleUpgradeAchievement, AchievementMedal.BRONZE, 1.1f, "GET ALL PEOPLE TO LVL20");
                    }
                    break;
                case AchievementMedal.BRONZE:
                    if (BuildingsController.AllGeneralUpgradedIdleTo(25))
                    {
                        UpgradeAchievement(buildingIdleUpgradeAchievement, 1.2f, AchievementMedal.SILVER);
                    }
                    else
                    {
                        SetAchievementDisplay(buildingIdleUpgradeAchievement, AchievementMedal.SILVER, 1.2f, "GET ALL PEOPLE TO LVL25");
                    }
                    break;
                case AchievementMedal.SILVER:
                    if (BuildingsController.AllGeneralUpgradedIdleTo(30))
                    {
                        UpgradeAchievement(buildingIdleUpgradeAchievement, 1.3f, AchievementMedal.GOLD);
                    }
                    else
                    {
                        SetAchievementDisplay(buildingIdleUpgradeAchievement, AchievementMedal.GOLD, 1.3f, "GET ALL PEOPLE TO LVL30");
                    }
                    break;
                case AchievementMedal.GOLD:
                    SetAchievementDisplay(buildingIdleUpgradeAchievement, AchievementMedal.NONE, 0, string.Empty);
                    break;
            }
        }

        /// <summary>
        /// Never upgrades; it only refreshes the display with an OTHER medal and a fixed text.
        /// </summary>
        static void CheckQuestAchievement()
        {
            Achievement questsAchievement = achievements.FirstOrDefault(AchievementType_QUESTS);
            if(questsAchievement == null)
            {
                Debug.LogError("Can not find Quests Achievement");
                return;
            }

            SetAchievementDisplay(questsAchievement, AchievementMedal.OTHER, 0, "Quests are coming.. Stay Tuned!");
        }

        /// <summary>
        /// Copies the achievement's current medal and percentage into its display and records the
        /// next goal. NextIncrease is the extra percentage the next medal adds, not its total. At
        /// BRONZE 1.1 with SILVER 1.2 next, CurrentIncrease is 10 and NextIncrease is 20 - 10 = 10.
        /// </summary>
        static void SetAchievementDisplay(Achievement achievement, AchievementMedal nextMedal, double nextMultiplier, string description)
        {
            AchievementDisplay achievementDisplay = achievementDisplays.FirstOrDefault(ad => ad.Type == achievement.AchievementType);
            if (achievementDisplay == null)
            {
                Debug.LogError("Can not find Achievement Display of type: " + achievement.AchievementType);
                return;
            }

            achievementDisplay.CurrentMedal = achievement.Medal;
            achievementDisplay.NextMedal = nextMedal;
            // 1.1f widens to about 1.1000000238 as a double, and rounding turns the resulting
            // 10.0000024 into 10.
            achievementDisplay.CurrentIncrease = MultiplierToIncrease(achievement.Multiplier);
            achievementDisplay.NextIncrease = IncreaseBetweenMultipliers(nextMultiplier, achievementDisplay.CurrentIncrease);
            achievementDisplay.Description = description;
        }

        /// <summary>
        /// Saves right away and then starts a full new pass, so the calling Check method does not
        /// set its own display afterwards; the nested pass does. The recursion stops because each
        /// upgrade moves the medal forward and no Check method upgrades from GOLD.
        /// </summary>
        static void UpgradeAchievement(Achievement achievement, double multiplier, AchievementMedal medal)
        {
            achievement.Medal = medal;
            achievement.Multiplier = multiplier;
            StorageHelper.SaveAchievements(achievements);
            CheckAchievements();
        }

        /// <summary>
        /// Converts a multiplier to a percentage rounded to the nearest whole. For example, 1.3 gives 30
        /// and 0.5 gives -50.
        /// </summary>
        static int MultiplierToIncrease(double multiplier)
        {
            return (int)Math.Round((multiplier - 1) * 100);
        }

        /// <summary>
        /// Difference in whole percentages: a next multiplier of 1.3 against a current 20 gives 30
        /// - 20 = 10.
        /// </summary>
        static int IncreaseBetweenMultipliers(double nextMultiplier, int currentIncrease)
        {
            return MultiplierToIncrease(nextMultiplier) - currentIncrease;
        }

        /// <summary>
        /// Instance method that replaces the shared static list. Each display starts with NextMedal
        /// NONE and NextIncrease 0. The check pass run right after in the constructor fills them
        /// in, unless the building gate skips that pass.
        /// </summary>
        void CreateAchievementDisplays()
        {
            achievementDisplays = new List<AchievementDisplay>();

            foreach (Achievement achievement in achievements)
                achievementDisplays.Add(new AchievementDisplay(achievement.ID,
                    achievement.AchievementType,
                    achievement.Medal,
                    AchievementMedal.NONE, 
                    achievement.Name,
                    MultiplierToIncrease(achievement.Multiplier),
                    0,
                    achievement.SkillType,
                    achievement.Description));
        }

        /// <summary>
        /// Cached copies read through the public properties; both start at 1, so the bonuses are
        /// neutral before the first gated pass.
        /// </summary>
        static double achievementsTapMultiplier = 1;
        static double achievementsIdleMultiplier = 1;
    }
}
