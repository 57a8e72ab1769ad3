/*
 * How often a notification repeats, from never up to weekly.
 */
namespace EasyMobile
{
	public enum NotificationRepeat
	{
		None,
		EveryMinute,
		EveryHour,
		EveryDay,
		EveryWeek
	}
}
