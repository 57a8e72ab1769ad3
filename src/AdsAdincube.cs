using System;
using System.Collections;
using UnityEngine;
using Random = UnityEngine.Random;

public class AdsAdincube : AdsBase
{
	// Callbacks
	private Action _interstitialCallback;

	private Action<bool> _rewardedCallback;

	// Flags
	private bool _rewardedCompleted;

	public override void Init()
	{
		// Plugin setup
		AdinCube.SetAndroidAppKey("YOUR_ANDROID_APP_KEY");
		AdinCube.SetIOSAppKey("YOUR_IOS_APP_KEY");

		// Pass the user's ad consent over to the AdinCube ad SDK
		AdinCube.UserConsent.SetAccepted();

		// Plugin initialization
		Invoke(nameof(StartLoad), 2);

		// Start waiting for the ad next request delay timer
		StartCoroutine(RequestInterstitialCoroutine());
		StartCoroutine(RequestRewardedCoroutine());
	}

	private void StartLoad()
	{
		RequestRewarded();
		AdinCube.Interstitial.Init();
	}

	private void Start()
	{
		AdinCubeInterstitialEventManager.OnAdHidden += delegate
		{
			if (_interstitialCallback != null)
			{
				_interstitialCallback();
				// Cleared after running so a later hide without a new ShowInterstitial calls
				// nothing.
				_interstitialCallback = null;
			}
		};
		AdinCubeRewardedEventManager.OnAdCompleted += delegate
		{
			Debug.Log("Rewarded Completed");
			_rewardedCompleted = true;
		};
		// Reported through a coroutine rather than directly; see the frame wait below.
		AdinCubeRewardedEventManager.OnAdHidden += delegate { StartCoroutine(WaitForRewardedCompleteCoroutine()); };
	}

	public override void ShowBanner()
	{
		AdinCube.Banner.Show(AdinCube.Banner.Size.BANNER, AdinCube.Banner.Position.BOTTOM);
	}

	public override void HideBanner()
	{
		AdinCube.Banner.Hide();
	}

	public override bool IsInterstitialReady()
	{
		return AdinCube.Interstitial.IsReady();
	}

	public override void ShowInterstitial(Action callback)
	{
		// Only one callback is kept; a second call before the ad hides replaces the first.
		_interstitialCallback = callback;
		AdinCube.Interstitial.Show();
	}

	/// <summary>
	/// Left empty, so the periodic interstitial request started in Init has no effect here.
	/// </summary>
	public override void RequestInterstitial()
	{
	}

	public override bool IsRewardedReady()
	{
		return AdinCube.Rewarded.IsReady();
	}

	public override void ShowRewarded(Action<bool> callback)
	{
		Debug.Log("Show rewarded");

		_rewardedCallback = callback;
		AdinCube.Rewarded.Show();
	}

	public override void RequestRewarded()
	{
		// Fetches only when no ad is ready, so repeated periodic calls do not refetch.
		if (AdinCube.Rewarded.IsReady() == false)
        {
			Debug.Log("Fetch rewarded");
            AdinCube.Rewarded.Fetch();
        }
	}

	private IEnumerator WaitForRewardedCompleteCoroutine()
	{
		// "OnAdHidden" is invoked earlier than "OnAdCompleted", but we want to have "completed" flag already assigned
		// So we wait here for 2 frames and then report the result and request ad
		yield return null;
		yield return null;
		Debug.Log("Rewarded Hidden");

		if (_rewardedCallback != null)
		{
			_rewardedCallback(_rewardedCompleted);
			_rewardedCallback = null;
			// The flag is reset only together with a pending callback, so the next rewarded ad
			// starts from false.
			_rewardedCompleted = false;
		}

		// Queues the next rewarded ad after every hide.
		RequestRewarded();
	}
}
