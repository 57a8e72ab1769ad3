/*
 * Android store choices for in-app purchases, plus a NotSpecified value.
 */
namespace EasyMobile
{
	public enum IAPAndroidStore
	{
		GooglePlay,
		AmazonAppStore,
		CloudMoolah,
		SamsungApps,
		XiaomiMiPay,
		NotSpecified
	}
}
