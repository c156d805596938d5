using System;
using IXBERO.Scheduling;

namespace IXBERO.Core
{
	/// <summary>
	/// The UTC time from Timing, which moving the device clock does not change.
	/// </summary>
	public static class AntiCheatDateTime
	{
		public static DateTime UtcNow => DateTime.UnixEpoch.AddSeconds(Timing.UtcNow);
	}
}
