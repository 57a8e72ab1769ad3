/*
 * Clip player scaling choices: none, automatic height, or automatic width.
 */
namespace EasyMobile
{
	public enum ClipPlayerScaleMode
	{
		None,
		AutoHeight,
		AutoWidth
	}
}
