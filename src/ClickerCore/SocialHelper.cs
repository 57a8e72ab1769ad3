/*
 * Links game progress to the platform game services through EasyMobile's GameServices. It unlocks
 * achievements for built buildings, prestige levels, coin totals and the compass, reports the coin
 * leaderboard score, and opens the leaderboard and achievement screens. Every member is static, so
 * the lookup tables and the cached best score are shared by the whole game. Unlock and report
 * calls do nothing until GameServices reports that it is initialized. Coin handling starts in
 * CheckLeaderboards, which updates the cached best score and then calls ReportScore and
 * CheckEarnAchievements. Building and prestige unlocks are cumulative: each call unlocks every
 * lower tier again as well.
 */
using EasyMobile;
using System.Collections.Generic;

namespace ClickerCore {

  public class SocialHelper {

    #region constants
    /// <summary>
    /// Lowest keys of the build and prestige tables, used as the loop start. Building 1 and
    /// prestige level 1 have no achievement.
    /// </summary>
    private const int minimumBuilding = 2;
    private const int minimumPrestige = 2;

    /// <summary>
    /// Identifier of the single leaderboard to which the coin score is reported.
    /// </summary>
    private const string LEADERBOARD_ID = "leaderboard_most_coins_id";

    private const string ACHIEVEMENT_BUILD_BIGHOUSE_ID = "achievement_build_bighouse_id";
    private const string ACHIEVEMENT_BUILD_POLICE_ID = "achievement_build_police";
    private const string ACHIEVEMENT_BUILD_COFFEESHOP_ID = "achievement_build_coffeeshop_id";
    private const string ACHIEVEMENT_BUILD_OFFICE_ID = "achievement_build_office_id";
    private const string ACHIEVEMENT_BUILD_GYM_ID = "achievement_build_gym_id";
    private const string ACHIEVEMENT_BUILD_MALL_ID = "achievement_build_mall_id";
    private const string ACHIEVEMENT_BUILD_OILSTATION_ID = "achievement_build_oilstation_id";
    private const string ACHIEVEMENT_BUILD_CARREPAIR_ID = "achievement_build_carrepair_id";
    private const string ACHIEVEMENT_BUILD_CINEMA_ID = "achievement_build_cinema_id";
    private const string ACHIEVEMENT_BUILD_BARBERSHOP_ID = "achievement_build_barbershop_id";
    private const string ACHIEVEMENT_BUILD_FIRESTATION_ID = "achievement_build_firestation_id";
    private const string ACHIEVEMENT_BUILD_TOWNHALL_ID = "achievement_build_townhall_id";

    private const string ACHIEVEMENT_EARN_1K_ID = "achievement_earn_1k_id";
    private const string ACHIEVEMENT_EARN_10K_ID = "achievement_earn_10k_id";
    private const string ACHIEVEMENT_EARN_100K_ID = "achievement_earn_100k_id";
    private const string ACHIEVEMENT_EARN_1M_ID = "achievement_earn_1m_id";
    private const string ACHIEVEMENT_EARN_10M_ID = "achievement_earn_10m_id";
    private const string ACHIEVEMENT_EARN_100M_ID = "achievement_earn_100m_id";
    private const string ACHIEVEMENT_EARN_1B_ID = "achievement_earn_1b_id";
    private const string ACHIEVEMENT_EARN_10B_ID = "achievement_earn_10b_id";
    private const string ACHIEVEMENT_EARN_100B_ID = "achievement_earn_100b_id";
    private const string ACHIEVEMENT_EARN_1T_ID = "achievement_earn_1t_id";
    private const string ACHIEVEMENT_EARN_10T_ID = "achievement_earn_10t_id";
    private const string ACHIEVEMENT_EARN_100T_ID = "achievement_earn_100t_id";

    private const string ACHIEVEMENT_PRESTIGE_LVL2_ID = "achievement_prestige_lvl2_id";
    private const string ACHIEVEMENT_PRESTIGE_LVL3_ID = "achievement_prestige_lvl3_id";
    private const string ACHIEVEMENT_PRESTIGE_LVL4_ID = "achievement_prestige_lvl4_id";
    private const string ACHIEVEMENT_PRESTIGE_LVL5_ID = "achievement_prestige_lvl5_id";
    private const string ACHIEVEMENT_PRESTIGE_LVL6_ID = "achievement_prestige_lvl6_id";
    private const string ACHIEVEMENT_PRESTIGE_LVL7_ID = "achievement_prestige_lvl7_id";
    private const string ACHIEVEMENT_PRESTIGE_LVL8_ID = "achievement_prestige_lvl8_id";
    private const string ACHIEVEMENT_PRESTIGE_LVL9_ID = "achievement_prestige_lvl9_id";
    private const string ACHIEVEMENT_PRESTIGE_LVL10_ID = "achievement_prestige_lvl10_id";

    private const string ACHIEVEMENT_COMPASS_ID = "achievement_compass_id";
    #endregion

    /// <summary>
    /// Keys are building IDs 2 to 13, matching the IDs given in StorageHelper.CreateBuildings. Each
    /// value is the identifier unlocked once that building is built.
    /// </summary>
    private static Dictionary<int, string> buildAchievements = new Dictionary<int, string>()
    {
      { 2, ACHIEVEMENT_BUILD_BIGHOUSE_ID },
      { 3, ACHIEVEMENT_BUILD_POLICE_ID },
      { 4, ACHIEVEMENT_BUILD_COFFEESHOP_ID },
      { 5, ACHIEVEMENT_BUILD_OFFICE_ID },
      { 6, ACHIEVEMENT_BUILD_GYM_ID },
      { 7, ACHIEVEMENT_BUILD_MALL_ID },
      { 8, ACHIEVEMENT_BUILD_OILSTATION_ID },
      { 9, ACHIEVEMENT_BUILD_CARREPAIR_ID },
      { 10, ACHIEVEMENT_BUILD_CINEMA_ID },
      { 11, ACHIEVEMENT_BUILD_BARBERSHOP_ID },
      { 12, ACHIEVEMENT_BUILD_FIRESTATION_ID },
      { 13, ACHIEVEMENT_BUILD_TOWNHALL_ID }
    };

    /// <summary>
    /// Coin thresholds, each ten times the previous one, from 1000 to 10^14. They are inserted in
    /// ascending order, and CheckEarnAchievements stops at the first threshold it does not reach.
    /// </summary>
    private static Dictionary<long, string> earnAchievements = new Dictionary<long, string>()
    {
      { 1000L, ACHIEVEMENT_EARN_1K_ID },
      { 10000L, ACHIEVEMENT_EARN_10K_ID },
      { 100000L, ACHIEVEMENT_EARN_100K_ID },
      { 1000000L, ACHIEVEMENT_EARN_1M_ID },
      { 10000000L, ACHIEVEMENT_EARN_10M_ID },
      { 100000000L, ACHIEVEMENT_EARN_100M_ID },
      { 1000000000L, ACHIEVEMENT_EARN_1B_ID },
      { 10000000000L, ACHIEVEMENT_EARN_10B_ID },
      { 100000000000L, ACHIEVEMENT_EARN_100B_ID },
      { 1000000000000L, ACHIEVEMENT_EARN_1T_ID },
      { 10000000000000L, ACHIEVEMENT_EARN_10T_ID },
      { 100000000000000L, ACHIEVEMENT_EARN_100T_ID }
    };

    /// <summary>
    /// Keys are prestige levels 2 to 10. Levels above 10 unlock nothing more.
    /// </summary>
    private static Dictionary<int, string> prestigeAchievements = new Dictionary<int, string>()
    {
      { 2, ACHIEVEMENT_PRESTIGE_LVL2_ID },
      { 3, ACHIEVEMENT_PRESTIGE_LVL3_ID },
      { 4, ACHIEVEMENT_PRESTIGE_LVL4_ID },
      { 5, ACHIEVEMENT_PRESTIGE_LVL5_ID },
      { 6, ACHIEVEMENT_PRESTIGE_LVL6_ID },
      { 7, ACHIEVEMENT_PRESTIGE_LVL7_ID },
      { 8, ACHIEVEMENT_PRESTIGE_LVL8_ID },
      { 9, ACHIEVEMENT_PRESTIGE_LVL9_ID },
      { 10, ACHIEVEMENT_PRESTIGE_LVL10_ID }
    };

    /// <summary>
    /// Visszaadja, hogy a jatek szolgaltatasok inicializalva vannak-e
    /// </summary>
    /// <returns></returns>
    public static bool Authenticated()
    {
      // Uses the initialization state as the sign that the player is signed in, and every unlock
      // and report path checks it first.
      return GameServices.IsInitialized();
    }

    #region Achievement Unlocking
    /// <summary>
    /// Sikeresen felvett épület esetén a megkapott acievementeket feloldja
    /// </summary>
    /// <param name="buildingID">Felvett épület ID-ja</param>
    public static void UnlockBuildAchievements(int buildingID)
    {
      if (!Authenticated())
        return;
      // Filled by TryGetValue on each pass of the loop, so its starting value is overwritten
      // before use.
      string achievementID = string.Empty;
      // Unlocks every tier from 2 up to the given ID, not only the newest one. For example,
      // buildingID 5 unlocks the entries for 2, 3, 4 and 5. Unlocking the same entry again on
      // later calls goes straight to GameServices.UnlockAchievement.
      for (int i = SocialHelper.minimumBuilding; i <= buildingID; i++)
      {
        buildAchievements.TryGetValue(i, out achievementID);
        UnlockAchievement(achievementID);
      }

      // When the building is the one named by BlessedBuildingController.BlessedBuildingID, the
      // town hall achievement is also unlocked, even if the loop did not reach key 13.
      if (buildingID == BlessedBuildingController.BlessedBuildingID)
      {
        UnlockTownHallAchievement();
      }
    }

    /// <summary>
    /// Megvizsgálja hozzá tartozo achievement-eket, hogy az aeknt mennyi coi-n volt
    /// </summary>
    /// <param name="gold"></param>
    private static void CheckEarnAchievements(long gold)
    {
      if (!Authenticated())
        return;
      // Walks the thresholds from smallest to largest. Example: gold 25000 unlocks 1k and 10k,
      // then returns at 100k because 100000 > 25000.
      foreach (KeyValuePair<long, string> earnAchievement in earnAchievements)
      {
        if(earnAchievement.Key <= gold)
        {
          UnlockAchievement(earnAchievement.Value);
        }
        else
        {
          return;
        }
      }
    }

    /// <summary>
    /// Amennyiben sikeres prestigetem() híváskor feloldja az elore meghatározott achievement-eket
    /// </summary>
    /// <param name="prestigeLevel">Vizsgált prestige szint</param>
    public static void UnlockPrestigeAchievement(int prestigeLevel)
    {
      if (!Authenticated())
        return;
      string achievementID = string.Empty;
      // Same cumulative pattern as the build loop. For example, prestigeLevel 4 unlocks the
      // entries for levels 2, 3 and 4. A level of 1 or below skips the loop.
      for (int i = SocialHelper.minimumPrestige; i <= prestigeLevel; i++)
      {
        prestigeAchievements.TryGetValue(i, out achievementID);
        UnlockAchievement(achievementID);
      }
    }

    /// <summary>
    /// Compass achievement feloldása
    /// </summary>
    public static void UnlockCompassAchievement()
    {
      if (!Authenticated())
        return;

      UnlockAchievement(ACHIEVEMENT_COMPASS_ID);
    }

    /// <summary>
    /// Townhall achievement feloldása
    /// </summary>
    private static void UnlockTownHallAchievement()
    {
      if (!Authenticated())
        return;

      UnlockAchievement(ACHIEVEMENT_BUILD_TOWNHALL_ID);
    }
    #endregion
    #region Leaderboards
    /// <summary>
    /// Highest coin total seen since startup. It is shared by all callers and is not saved between
    /// sessions.
    /// </summary>
    private static long currentScore = 0;
    /// <summary>
    /// Ellenorzi hogy tavod van e leaderboardot tartva, amennyiben leaderboardos flow aktiv, callolja a score reportolását
    /// </summary>
    public static void CheckLeaderboards(long gold)
    {
      if (!Authenticated())
        return;
      // Zero means no score is known yet, so it is reloaded from GetScore. Because GetScore
      // returns 0, the cache stays at 0 until a positive gold value arrives.
      if (currentScore == 0)
      {
        currentScore = GetScore();
      }
      // Only a new high value goes further. For example, with a cached 5000, gold 4000 or 5000
      // returns here, while gold 12000 passes.
      if(currentScore >= gold)
      {
        return;
      }
      // The cache is updated before reporting, so a later call with the same gold returns early
      // and nothing is reported twice.
      currentScore = gold;
      ReportScore(currentScore);
      // Achievements are checked against the new best total, so coin achievements only advance
      // when a new high score is set.
      CheckEarnAchievements(currentScore);
    }

    /// <summary>
    /// Megnyitajda leaderboard popupit
    /// </summary>
    public static void ShowLeaderBoards()
    {
      // Opens the leaderboard screen directly through GameServices.
      GameServices.ShowLeaderboardUI();
    }
    #endregion

    /// <summary>
    /// Megnyitja az Achievements menut
    /// </summary>
    public static void ShowAchievements()
    {
      // Opens the achievements screen directly through GameServices.
      GameServices.ShowAchievementsUI();
    }

    /// <summary>
    /// Kezdo score erteke
    /// </summary>
    /// <returns></returns>
    private static long GetScore()
    {
      // Returns a fixed 0, so CheckLeaderboards always starts from zero.
      return 0;
    }

    /// <summary>
    /// Amennyiben uj score hatarozottja elo, reportolja az erteket
    /// </summary>
    /// <param name="score">Reportolando score erteke</param>
    private static void ReportScore(long score)
    {
      if (!Authenticated())
        return;

      // Sends the score to the one leaderboard in LEADERBOARD_ID.
      GameServices.ReportScore( score, LEADERBOARD_ID );
    }

    /// <summary>
    /// Signalja az achievement feloldasat
    /// </summary>
    /// <param name="achievementID">Feloldasra szedett achievement ID-ja, megadasa ilyen formaban "achievement_xyz_id"</param>
    private static void UnlockAchievement(string achievementID)
    {
      // Repeats the initialization check because it is reached both from public methods and from
      // the loops above.
      if (!Authenticated())
        return;

      GameServices.UnlockAchievement(achievementID);
    }
  }
}
