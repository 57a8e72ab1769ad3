/*
 * Data-privacy consent state: unknown, granted or revoked.
 */
namespace EasyMobile
{
	public enum ConsentStatus
	{
		Unknown,
		Granted,
		Revoked
	}
}
