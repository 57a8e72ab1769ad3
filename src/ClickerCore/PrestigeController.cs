/*
 * Holds prestige as static state. The constructor loads the saved Prestige, runs a one-time
 * migration of the level table, and caches the current level number and its MaxGold, so it must
 * run before any static member is read. Gems are the Economy currency. Once the balance reaches
 * the current level's MaxGems, buying stops and upgrading is allowed. An upgrade spends
 * GemsToUpgrade, saves, caches the new values again and unlocks an achievement.
 */
using System.Linq;
using ClickerCore.Model;
using UnityEngine;

namespace ClickerCore
{
    public class PrestigeController
    {
        public const int MAX_PRESTIGE_LEVEL = 16;
        private static Prestige prestige;
        private static int currentPrestigeLevelNumber;
        private static long maxCoins;
        public PrestigeController()
        {
            prestige = StorageHelper.LoadPrestige();
            SetUpPrestige();
        }

        public static Prestige Prestige { get { return prestige; } }
        public static int CurrentPrestigeLevelNumber { get { return currentPrestigeLevelNumber; } }
        public PrestigeLevel CurrentPrestigeLevel { get { return GetCurrentPrestigeLevel(); } }
        public static float PrestigeMultiplier { get { return GetCurrentPrestigeLevel().Multiplier; } }
        public static float NextPrestigeMultiplier { get { return GetNextPrestigeLevel().Multiplier; } }
        public static long MaxCoins { get { return maxCoins; } }

        /// <summary>
        /// Checks only MAX_PRESTIGE_LEVEL, not the gem balance; CanUpgradePrestige holds that
        /// check.
        /// </summary>
        public void UpgradePrestige()
        {
            if (prestige.CurrentLevel == MAX_PRESTIGE_LEVEL) return;
            TakeGem(GetUpgradeGemCost());
            Prestige.CurrentLevel++;
            StorageHelper.SavePrestige(prestige);
            SetUpPrestige();
            SocialHelper.UnlockPrestigeAchievement(prestige.CurrentLevel);
        }

        public bool CanBuyGems()
        {
            if (GetGemsBalance() >= GetCurrentPrestigeLevel().MaxGems)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// This is the exact complement of CanBuyGems: it is true once the balance is at or above
        /// MaxGems.
        /// </summary>
        public bool CanUpgradePrestige()
        {
           if (GetGemsBalance() < GetCurrentPrestigeLevel().MaxGems)
            {
                return false;
            }

            return true;
        }

        public static int GetUpgradeGemCost()
        {
          return GetCurrentPrestigeLevel().GemsToUpgrade;
        }

        /// <summary>
        /// The coin price of a gem is the current level's MaxGold, as cached by SetUpPrestige.
        /// </summary>
        public long GetGemCost()
        {
            return maxCoins;
        }

        public void BuyGem()
        {
            GiveGem(1);
            StorageHelper.SavePrestige(prestige);
        }

        public static int GetGemsBalance()
        {
            return Economy.GetCurrencyBalance();
        }

        public void GiveGem(int amount)
        {
            Economy.GiveCurrency(amount);
        }

        public void TakeGem(int amount)
        {
            Economy.TakeCurrency(amount);
        }

        private static PrestigeLevel GetCurrentPrestigeLevel()
        {
            return prestige.Levels.FirstOrDefault(l => l.LevelID == prestige.CurrentLevel);
        }

        /// <summary>
        /// Returns null when no level has the ID CurrentLevel + 1.
        /// </summary>
        public static PrestigeLevel GetNextPrestigeLevel()
        {
            var nextLevel = prestige.CurrentLevel + 1;
            return prestige.Levels.FirstOrDefault(l => l.LevelID == nextLevel);
        }

        private void SetUpPrestige()
        {
            // Runs once per device, marked by prestige_ver 3. Players still at level 1 get the
            // fresh level table from CreatePrestige, and everyone else keeps theirs. The marker is
            // set in either case.
            if (PlayerPrefs.GetInt("prestige_ver") != 3)
            {
                if (prestige.CurrentLevel == 1)
                {
                    prestige.UpdatePrestige(StorageHelper.CreatePrestige().Levels);
                    StorageHelper.SavePrestige(prestige);
                }
                PlayerPrefs.SetInt("prestige_ver", 3);
            }
            currentPrestigeLevelNumber = prestige.CurrentLevel;
            maxCoins = GetCurrentPrestigeLevel().MaxGold;
        }
    }
}
