/*
 * Push notification service choice: none, OneSignal or Firebase.
 */
namespace EasyMobile
{
	public enum PushNotificationProvider
	{
		None,
		OneSignal,
		Firebase
	}
}
