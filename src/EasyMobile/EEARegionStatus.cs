/*
 * Whether the device is known to be inside the EEA.
 */
namespace EasyMobile
{
	public enum EEARegionStatus
	{
		Unknown,
		InEEA,
		NotInEEA
	}
}
