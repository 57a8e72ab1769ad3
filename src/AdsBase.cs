/*
 * Abstract base that each ad provider derives from, with abstract members for banners,
 * interstitials and rewarded ads. Two protected coroutines loop forever and call the request
 * methods on a fixed interval in seconds. A subclass must start them with StartCoroutine, and they
 * keep running until the component stops them.
 */
using System;
using System.Collections;
using UnityEngine;

public abstract class AdsBase : MonoBehaviour
{
	// Init
	public abstract void Init();

	// Banners
	public abstract void ShowBanner();

	public abstract void HideBanner();

	// Interstitial
	public int InterstitialRequestInterval = 30;

	public abstract bool IsInterstitialReady();

	public abstract void ShowInterstitial(Action callback);

	public abstract void RequestInterstitial();

	// Rewarded
	public int RewardedRequestInterval = 30;

	public abstract bool IsRewardedReady();

	public abstract void ShowRewarded(Action<bool> callback);

	public abstract void RequestRewarded();

	// Interstitial auto request
	protected IEnumerator RequestInterstitialCoroutine()
	{
		while (true)
		{
			// The interval field is read again on each pass, so a change in the Inspector takes
			// effect from the next wait.
			yield return new WaitForSeconds(InterstitialRequestInterval);
			RequestInterstitial();
		}
	}

	// Rewarded auto request
	protected IEnumerator RequestRewardedCoroutine()
	{
		while (true)
		{
			yield return new WaitForSeconds(RewardedRequestInterval);
			RequestRewarded();
		}
	}
}
