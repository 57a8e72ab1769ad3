/*
 * Receives application focus, pause and quit notifications, with their flags.
 */
namespace EasyMobile.Internal
{
	public interface IAppLifecycleHandler
	{
		void OnApplicationFocus(bool isFocus);

		void OnApplicationPause(bool isPaused);

		void OnApplicationQuit();
	}
}
