// Stand-in for the device's native side (the platform plug-in): this machine's id and OS version,
// no install referrer, and local notifications that are printed and kept instead of shown.
using System;
using System.Collections.Generic;

namespace NativePlugin
{
	public class NativeBindings
	{
		public static readonly List<string> ScheduledNotifications = new List<string>();

		public string UniqueID => Environment.MachineName;

		public string DeviceOSVersion => Environment.OSVersion.VersionString;

		public string Referrer => string.Empty;

		public void ScheduleLocalNotification(int delaySeconds, string title, string body, bool repeating)
		{
			var text = title + ": " + body + " (in " + delaySeconds + " s" + (repeating ? ", repeating" : string.Empty) + ")";
			Console.WriteLine("Notification scheduled: " + text);
			ScheduledNotifications.Add(text);
		}
	}
}
