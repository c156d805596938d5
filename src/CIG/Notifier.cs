/*
 * Holds the four settings of a local notification and passes them, in constructor order, to the
 * native bindings of the MultiplatformManager singleton for scheduling.
 */
using IXBERO.Core;

namespace CIG
{
	/// <summary>
	/// A local notification: shown after a delay, even when the app is closed.
	/// </summary>
	public class NativeNotification
	{
		public NativeNotification(int delaySeconds, string title, string body, bool repeating)
		{
			DelaySeconds = delaySeconds;
			Title = title;
			Body = body;
			Repeating = repeating;
		}

		public int DelaySeconds { get; private set; }
		public string Title { get; private set; }
		public string Body { get; private set; }
		public bool Repeating { get; private set; }
	}

	public static class Notifier
	{
		public static void ScheduleNotification(NativeNotification notification)
		{
			// Each call hands one notification over; nothing here keeps or cancels those already
			// scheduled.
			Singleton<MultiplatformManager>.Instance.NativeBindings.ScheduleLocalNotification(notification.DelaySeconds, notification.Title, notification.Body, notification.Repeating);
		}
	}
}
