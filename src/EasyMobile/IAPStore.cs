/*
 * Store platforms that an in-app purchase can be made through.
 */
namespace EasyMobile
{
	public enum IAPStore
	{
		GooglePlay,
		AmazonAppStore,
		CloudMoolah,
		SamsungApps,
		XiaomiMiPay,
		MacAppStore,
		AppleAppStore,
		WinRT,
		TizenStore,
		FacebookStore
	}
}
