/*
 * Keeps one AdsManager alive across scene loads and passes ad calls to the AdsBase component on
 * the same object. Start initialises that component and shows the banner two seconds later.
 * Banners and interstitials are gated on SoomlaStart.DisplayAds, while rewarded ads are not. The
 * outcome of a rewarded ad goes to MerchantController.AdCompleted.
 */
using System.Collections;
using System.Collections.Generic;
using ClickerCore;
using UnityEngine;

public class AdsManager : MonoBehaviour {

	public static AdsManager Instance;
	private AdsBase _ads;

	private void Awake()
	{
		if (Instance != null)
		{
			// A later copy destroys itself and returns, so _ads is only fetched on the kept
			// instance.
			Destroy(gameObject);
			return;
		}
		DontDestroyOnLoad(gameObject);
		Instance = this;
		_ads = GetComponent<AdsBase>();
	}
	// Use this for initialization
	void Start () {
		_ads.Init();
		StartCoroutine(StartBanner());
	}

	public bool ShouldShowAds
	{
		get { return SoomlaStart.DisplayAds();}
	}

	IEnumerator StartBanner()
	{
		yield return new WaitForSeconds(2);
		ShowBanner();
	}

	public void ShowBanner()
	{
		if(!ShouldShowAds)
		{
			HideBanner();
			return;
		}
		
		_ads.ShowBanner();
	}

	public void HideBanner()
	{
		_ads.HideBanner();
	}

	public bool CanShowRewarded()
	{
		return _ads.IsRewardedReady();
	}

	public void ShowRewardedAd()
	{
		if(CanShowRewarded())
			_ads.ShowRewarded(RewardedClosed);
	}

	private void RewardedClosed(bool finished)
	{
		FindObjectOfType<MerchantController>().AdCompleted(finished);
	}

	public void ShowInterstitial()
	{
		if(ShouldShowAds && _ads.IsInterstitialReady())
			_ads.ShowInterstitial(null);
	}
}
