// Stand-in for the EasyMobile package's billing (InAppPurchasing), sign-in (GameServices), start-up
// (RuntimeManager) and saved games (SavedGame). Billing answers unpaid: Purchase raises PurchaseFailed and
// there is no product metadata; only a test hands in a store that is paid. RuntimeManager.Init signs in a
// local player; reported scores and revealed achievements are kept, and the two screens print them.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Security;

namespace EasyMobile
{
    public class IAPProduct
    {
        public string Id;
    }

    public static class InAppPurchasing
    {
        public static event Action<IAPProduct> PurchaseCompleted;
        public static event Action<IAPProduct> PurchaseFailed;

        /// <summary>Whether the store takes payment for a product: never, unless a test says so.</summary>
        static Func<string, bool> Store = productName => false;

        public static void Purchase(string productName)
        {
            var product = new IAPProduct { Id = productName };
            if (Store(productName))
            {
                Debug.Log("Purchase completed: " + productName);
                PurchaseCompleted?.Invoke(product);
            }
            else
            {
                Debug.Log("Purchase failed, not paid: " + productName);
                PurchaseFailed?.Invoke(product);
            }
        }

        public static GooglePlayReceipt GetGooglePlayReceipt(string productName) => null;

        public static ProductMetadata GetProductLocalizedData(string productName) => null;
    }

    public static class RuntimeManager
    {
        static bool initialized;

        public static bool IsInitialized() => initialized;

        public static void Init()
        {
            initialized = true;
            GameServices.SignIn();
        }
    }

    public static class GameServices
    {
        static bool signedIn;
        static readonly Dictionary<string, long> scores = new Dictionary<string, long>();
        static readonly List<string> achievements = new List<string>();

        internal static void SignIn()
        {
            signedIn = true;
            Debug.Log("Signed in as the local player");
        }

        public static bool IsInitialized() => signedIn;

        public static void ReportScore(long score, string leaderboardName) => scores[leaderboardName] = score;

        public static void UnlockAchievement(string achievementName)
        {
            if (!achievements.Contains(achievementName)) achievements.Add(achievementName);
        }

        public static void ShowLeaderboardUI() =>
            Debug.Log("Leaderboards: " + string.Join(", ", scores.Select(s => s.Key + " " + s.Value)));

        public static void ShowAchievementsUI() => Debug.Log("Achievements: " + string.Join(", ", achievements));
    }

    public class SavedGame { }
}
