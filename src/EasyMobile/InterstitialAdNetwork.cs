/*
 * Interstitial ad networks; numbering matches the same names in AdNetwork.
 */
namespace EasyMobile
{
	public enum InterstitialAdNetwork
	{
		None = 0,
		AdColony = 1,
		AdMob = 2,
		AudienceNetwork = 3,
		Chartboost = 4,
		Heyzap = 5,
		IronSource = 6,
		MoPub = 7,
		TapJoy = 8,
		UnityAds = 9
	}
}
