/*
 * Persistent purchase and ad helper: it survives scene loads, keeps a static instance, initializes
 * the mobile runtime once, and reacts to a coin-doubler balance change by setting the coin
 * multiplier to 2, refreshing the GameController, unlocking the compass achievement and hiding the
 * banner. Static helpers report localized prices, whether ads should show, and days since first
 * launch; the gem and doubler purchase buttons forward to IAPManager.
 */
using UnityEngine;
using EasyMobile;
using ClickerCore;
using UnityEngine.Purchasing;
using System;
using SecPlayerPrefs;

public class SoomlaStart : MonoBehaviour
{
	static SoomlaStart soomlaStart;

	public static string GetAmountForItem(string itemID)
	{
		ProductMetadata pm = InAppPurchasing.GetProductLocalizedData (itemID);
		
		return pm != null? pm.localizedPriceString : "$";

	}

	protected void Awake ()
	{
		DontDestroyOnLoad (this.gameObject);
		
		// A second instance only logs an error; it still replaces the static reference and
		// subscribes its own handler.
		if (soomlaStart != null) {
			Debug.LogError ("You created multiple instances of SoomlaStart");
		}

		SoomlaStart.soomlaStart = this;

		Economy.OnItemBalanceChanged += onGoodBalanceChanged;

		if( !RuntimeManager.IsInitialized() )
			RuntimeManager.Init ();
	}
		
	void Start ()
	{
		
		
	}

	private void onGoodBalanceChanged(string itemID, int amount)
	{
		if (itemID == EM_IAPConstants.Product_coin_doubler_id) 
		{
			CheckCoinDoubler ();
			HideBanner ();
		}
	}
	
	protected void OnDestroy ()
	{
		Economy.OnItemBalanceChanged -= onGoodBalanceChanged;
	}

	public static bool DisplayAds()
	{
		// Ads show only while the coin-doubler balance is zero or less.
		return Economy.GetItemBalance(EM_IAPConstants.Product_coin_doubler_id) <= 0;
	}

	void HideBanner()
	{
		AdsManager.Instance.HideBanner ();
	}

	public static void CheckCoinDoubler()
	{
		if (Economy.GetItemBalance(EM_IAPConstants.Product_coin_doubler_id) > 0) 
		{
			BonusesController.coinDoublerMultiplier = 2;
			GameObject.FindObjectOfType<GameController> ().SetUpPowersAndMultipliers ();
			SocialHelper.UnlockCompassAchievement ();

		}

	}
		
	public void BuySixGemPack()
	{
		IAPManager.instance.BuySixGemPack ();
	}

	public void BuyFifteenGemPack()
	{
		IAPManager.instance.BuyFifteenGemPack ();
	}

	public void BuyFourtyGemPack()
	{
		IAPManager.instance.BuyFourtyGemPack ();
	}

	public void BuyHundredGemPack()
	{
		IAPManager.instance.BuyHundredGemPack ();
	}

	public void BuyCoinDoubler()
	{
		IAPManager.instance.BuyCoinDoubler ();
	}

	/// <summary>
	/// The first call, or one with an unparseable stored value, saves the current time and returns
	/// 0; later calls return whole elapsed days, so 2.9 days gives 2.
	/// </summary>
	public static int DaysOfPlay()
	{
		const string startDateKey = "startdate";
		var startDateString = SecurePlayerPrefs.GetString(startDateKey);
		
		if(!string.IsNullOrEmpty(startDateString))
		{
			try
			{
				var startDateData = DateTime.Parse(startDateString);
				var timeElapsed = DateTime.Now - startDateData;
				return timeElapsed.Days;
			}
			catch(Exception)
			{
			}
		}
		
		SecurePlayerPrefs.SetString(startDateKey, DateTime.Now.ToString());
		return 0;
	}
	
	public static bool Rated()
	{
		const string ratedKey = "startdate";
		return PlayerPrefs.GetInt (ratedKey) > 0;
	}

	public static void SetRatedTrue()
	{
		const string ratedKey = "startdate";
		PlayerPrefs.SetInt (ratedKey, 1);
	}

}
