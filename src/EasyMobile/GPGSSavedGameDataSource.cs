/*
 * Saved-game read source: cache or network, or network only.
 */
namespace EasyMobile
{
	public enum GPGSSavedGameDataSource
	{
		ReadCacheOrNetwork,
		ReadNetworkOnly
	}
}
