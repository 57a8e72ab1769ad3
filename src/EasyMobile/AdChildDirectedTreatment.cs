/*
 * Child-directed ad setting: unspecified, yes or no.
 */
namespace EasyMobile
{
	public enum AdChildDirectedTreatment
	{
		Unspecified,
		Yes,
		No
	}
}
