/*
 * Pays idle income for time away. StartOfflineIncome saves the current time and sets a started
 * flag. GetOfflineIncome later turns the elapsed minutes into gold and clears the flag, so each
 * start pays once. Without the flag or a saved time it returns 0.
 */
using UnityEngine;
using System;
using System.Text;
using ClickerCore.Model;
using SecPlayerPrefs;

public class OfflineIncomeHelper 
{
    private const string startTimeKey = "income_start";
    private const string incomeStartedKey = "income_started";
    /// <summary>
    /// The cap is 1200 minutes (20 hours); CalculateOfflineIncome pays no more than that.
    /// </summary>
    public const int maxOfflineIncomeMinutes = 20*60;
    private const int minOfflineIncomeMinutes = 1;

    private const string localnotifkey = "notif_key";

    public static long GetOfflineIncome()
    {
        string incomeStarted = SecurePlayerPrefs.GetString(incomeStartedKey);
        if (string.IsNullOrEmpty(incomeStarted))
            return 0L;

        if (!incomeStarted.Equals (bool.TrueString)) {
			return 0L;
		}

		string startTimeString = SecurePlayerPrefs.GetString (startTimeKey);

        if (string.IsNullOrEmpty(startTimeString))
            return 0L;

        DateTime startTime = DateTime.Parse(startTimeString);
        // Counts whole minutes, truncated. A clock moved backwards gives a negative count, which
        // CalculateOfflineIncome turns into 0.
        int minutes = (int)(DateTime.Now.Subtract(startTime).TotalMinutes);
        long offlineIncome = CalculateOfflineIncome(minutes);

        SecurePlayerPrefs.SetString(incomeStartedKey, bool.FalseString);

        return offlineIncome;
    }

    public static void StartOfflineIncome()
    {
        SecurePlayerPrefs.SetString(startTimeKey, DateTime.Now.ToString());
        SecurePlayerPrefs.SetString(incomeStartedKey, bool.TrueString);
    }

    /// <summary>
    /// Example: 90 minutes at 50 gold per second gives 90 × 60 × 50 × 0.1 = 27000. One minute or
    /// less pays 0, and 1500 minutes count as 1200.
    /// </summary>
    public static long CalculateOfflineIncome(int minutes)
    {
        if (minutes <= minOfflineIncomeMinutes)
        {
            return 0L;
        }
        minutes = Math.Min(minutes, maxOfflineIncomeMinutes);
        return (long)(minutes * 60 * GameController.IdlePerSecwBonus * 0.1f);
    }

    public static bool LocalNotificationEnabled()
    {
        return true;
    }

    public static void EnableLocalNotification()
    {
        PlayerPrefs.SetInt(localnotifkey, 1);
    }

    public static void SetUpNotification()
    {
    }
}
