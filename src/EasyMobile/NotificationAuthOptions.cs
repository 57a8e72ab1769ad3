using System;

namespace EasyMobile
{
	/// <summary>
	/// Notification permission flags; powers of two combine, e.g. Alert|Sound = 5.
	/// </summary>
	[Flags]
	public enum NotificationAuthOptions
	{
		Alert = 1,
		Badge = 2,
		Sound = 4
	}
}
