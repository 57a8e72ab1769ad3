/*
 * Screen positions where a banner can be placed, including four corners.
 */
namespace EasyMobile
{
	public enum BannerAdPosition
	{
		Top,
		Bottom,
		TopLeft,
		TopRight,
		BottomLeft,
		BottomRight
	}
}
