/*
 * Single persistent purchase manager built on EasyMobile's InAppPurchasing. Each public Buy method
 * starts a purchase for one SoomlaAssets product id. A completed purchase is checked against its
 * Google Play receipt and then rewarded through Economy: one coin doubler item, or 6, 15, 40 or
 * 100 gems.
 */
using UnityEngine;
using System;
using EasyMobile;
using UnityEngine.Purchasing.Security;

public class IAPManager : MonoBehaviour {
    public static IAPManager instance;

    void Awake() {

        // A previous instance's component is destroyed and this one takes its place, and the
        // object is kept across scene loads.
        if(instance != null) {
            Destroy(instance);
        }
        instance = this;

        DontDestroyOnLoad(gameObject);

        InAppPurchasing.PurchaseCompleted += (product) => {
            // A null receipt skips the check, so the product is granted as usual.
            var googlePlayReceipt = InAppPurchasing.GetGooglePlayReceipt(product.Id);
            // Consumable purchases always have the same order ID format
            if(googlePlayReceipt != null && !googlePlayReceipt.transactionID.StartsWith("GPA.", StringComparison.Ordinal)) {
                // This is a renewed purchase because the transation ID doesn't have the right format
                // Let's not consume the purchase, therefore it will be restored in the next restore process
                return;
            }
            OnPurchaseCompleted(product.Id);
        };

        InAppPurchasing.PurchaseFailed += (product) => {
        };
    }

    public void BuySixGemPack() {
        BuyItem(SoomlaAssets.SIX_GEMS_PACK_ID);
    }

    public void BuyFifteenGemPack() {
        BuyItem(SoomlaAssets.FIFTEEN_GEMS_PACK_ID);
    }

    public void BuyFourtyGemPack() {
        BuyItem(SoomlaAssets.FOURTY_GEMS_PACK_ID);
    }

    public void BuyHundredGemPack() {
        BuyItem(SoomlaAssets.HUNDRED_GEMS_PACK_ID);
    }

    public void BuyCoinDoubler() {
        BuyItem(SoomlaAssets.COIN_DOUBLER_ID);
    }

    void BuyItem(string productID) {
        InAppPurchasing.Purchase(productID);
    }

    /// <summary>
    /// Product ids not listed here fall through with no reward; for example, FOURTY_GEMS_PACK_ID
    /// grants 40 gems.
    /// </summary>
    void OnPurchaseCompleted(string productID) {
        switch (productID) {
            case SoomlaAssets.COIN_DOUBLER_ID:
                Economy.GiveItem(SoomlaAssets.COIN_DOUBLER_ID,1);
                break;
            case SoomlaAssets.SIX_GEMS_PACK_ID:
                Economy.GiveCurrency(6);
                break;
            case SoomlaAssets.FIFTEEN_GEMS_PACK_ID:
                Economy.GiveCurrency(15);
                break;
            case SoomlaAssets.FOURTY_GEMS_PACK_ID:
                Economy.GiveCurrency(40);
                break;
            case SoomlaAssets.HUNDRED_GEMS_PACK_ID:
                Economy.GiveCurrency(100);
                break;
        }
    }
}
