using System.Collections.Generic;
using AnalyticsSdk;

/// <summary>
/// The game's analytics events, sent to the analytics service.
/// </summary>
public static class Analytics
{
	/// <summary>
	/// Session lengths in minutes, each reported once when a session reaches it.
	/// </summary>
	public static readonly List<int> SessionLengthsInMinutes = new List<int> { 1, 5, 10, 15, 30, 60 };

	/// <summary>
	/// Minutes into the first session, each with the event sent when they are passed.
	/// </summary>
	public static readonly Dictionary<int, string> ConversionEventSession1SessionLength = new Dictionary<int, string>
	{
		{ 1, "session1_1min" }, { 5, "session1_5min" }, { 10, "session1_10min" }
	};

	public static readonly Dictionary<int, string> ConversionEventSession2SessionLength = new Dictionary<int, string>
	{
		{ 1, "session2_1min" }, { 5, "session2_5min" }, { 10, "session2_10min" }
	};

	public static void IAPViewed(string identifier)
	{
		AnalyticsService.LogEvent("iap_viewed", identifier);
	}

	public static void ScreenView(string screen)
	{
		AnalyticsService.LogEvent("screen_view", screen);
	}

	public static void SessionLength(int minutes)
	{
		AnalyticsService.LogEvent("session_length", minutes.ToString());
	}

	/// <summary>
	/// Sends the event of each threshold passed: oldValue &lt; threshold &lt;= newValue.
	/// </summary>
	public static void LogEventsWhenPassingThreshold(Dictionary<int, string> events, int oldValue, int newValue)
	{
		foreach (var threshold in events)
			if (oldValue < threshold.Key && threshold.Key <= newValue)
				AnalyticsService.LogEvent(threshold.Value);
	}
}
