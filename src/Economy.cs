/*
 * Keeps the currency and per-item counts in SecurePlayerPrefs, with the item ID itself as the key.
 * Each write raises a change event with the new balance. ITEMs is the price list. Buy checks
 * CanBuy, deducts the cost by giving a negative amount, which raises the currency event, then adds
 * one item, which raises the item event.
 */
using System.Collections.Generic;
using System.Linq;
using SecPlayerPrefs;

public class Economy
{
    public delegate void CurrencyBalanceChanged(int amount);

    public delegate void ItemBalanceChanged(string itemID, int amount);

    public static List<string> ITEM_IDs = new List<string>();

    public static List<Item> ITEMs = new List<Item>();

    public static event ItemBalanceChanged OnItemBalanceChanged;

    public static event CurrencyBalanceChanged OnCurrencyBalanceChanged;

    public static int GetCurrencyBalance()
    {
        return SecurePlayerPrefs.GetInt("diamonds_c");
    }

    public static void GiveCurrency(int amount)
    {
        SecurePlayerPrefs.SetInt("diamonds_c", GetCurrencyBalance() + amount);
        if (OnCurrencyBalanceChanged != null)
            OnCurrencyBalanceChanged(GetCurrencyBalance());
    }

    public static void TakeCurrency(int amount)
    {
        SecurePlayerPrefs.SetInt("diamonds_c", GetCurrencyBalance() - amount);
        if (OnCurrencyBalanceChanged != null)
            OnCurrencyBalanceChanged(GetCurrencyBalance());
    }

    public static int GetItemBalance(string itemID)
    {
        return SecurePlayerPrefs.GetInt(itemID);
    }

    public static void GiveItem(string itemID, int amount)
    {
        SecurePlayerPrefs.SetInt(itemID, GetItemBalance(itemID) + amount);
        if (OnItemBalanceChanged != null)
            OnItemBalanceChanged(itemID, GetItemBalance(itemID));
    }

    /// <summary>
    /// An unknown ID reports int.MaxValue, a price that no int balance exceeds.
    /// </summary>
    public static int GetItemCost(string itemID)
    {
        if (GetItemByID(itemID) == null)
            return int.MaxValue;

        return GetItemByID(itemID).cost;
    }

    /// <summary>
    /// True when the balance is at least the cost; an unknown ID is never buyable.
    /// </summary>
    public static bool CanBuy(string itemID)
    {
        if (GetItemByID(itemID) == null)
            return false;

        return GetItemByID(itemID).cost <= GetCurrencyBalance();
    }

    public static void Buy(string itemID)
    {
        if (!CanBuy(itemID))
            return;

        GiveCurrency(-GetItemCost(itemID));
        GiveItem(itemID, 1);
    }

    /// <summary>
    /// Returns the first item with a matching ID, or null if none matches. Later duplicates are
    /// ignored.
    /// </summary>
    private static Item GetItemByID(string itemID)
    {
        return ITEMs.Where(i => i.itemID == itemID).FirstOrDefault();
    }
}
