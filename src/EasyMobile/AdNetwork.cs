/*
 * Ad networks, each pinned to a fixed number; None is zero.
 */
namespace EasyMobile
{
	public enum AdNetwork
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
