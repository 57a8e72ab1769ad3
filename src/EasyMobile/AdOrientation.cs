/*
 * Ad orientation choices: portrait, landscape, or all orientations.
 */
namespace EasyMobile
{
	public enum AdOrientation
	{
		AdOrientationPortrait,
		AdOrientationLandscape,
		AdOrientationAll
	}
}
