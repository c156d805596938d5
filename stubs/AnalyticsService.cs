// Stand-in for the analytics service: it prints each event and keeps it for a test to read.
using System;
using System.Collections.Generic;

namespace AnalyticsSdk
{
	public static class AnalyticsService
	{
		public static readonly List<string> Events = new List<string>();

		/// <summary>Sends an event, kept as "name" or "name:value".</summary>
		public static void LogEvent(string name, string value = null)
		{
			var text = value == null ? name : name + ":" + value;
			Console.WriteLine("Analytics: " + text);
			Events.Add(text);
		}
	}
}
