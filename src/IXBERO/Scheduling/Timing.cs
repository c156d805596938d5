using System;
using UnityEngine;

namespace IXBERO.Scheduling
{
	public static class Timing
	{
		private static readonly double StartSeconds = (DateTime.UtcNow - DateTime.UnixEpoch).TotalSeconds - Time.realtimeSinceStartupAsDouble;

		/// <summary>
		/// Seconds since 1970 UTC: the system clock is read once, then the engine's realtime clock
		/// moves it on, so a changed device clock does not make it jump.
		/// </summary>
		public static double UtcNow => StartSeconds + Time.realtimeSinceStartupAsDouble;
	}
}
