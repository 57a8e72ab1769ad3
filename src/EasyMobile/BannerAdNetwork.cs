/*
 * Banner-capable networks; numbers match the same names in AdNetwork.
 */
namespace EasyMobile
{
	public enum BannerAdNetwork
	{
		None = 0,
		AdMob = 2,
		AudienceNetwork = 3,
		Heyzap = 5,
		IronSource = 6,
		MoPub = 7
	}
}
