/*
 * Automatic ad loading modes: none, default ads, or all defined placements.
 */
namespace EasyMobile
{
	public enum AutoAdLoadingMode
	{
		None,
		LoadDefaultAds,
		LoadAllDefinedPlacements
	}
}
