using System;
using UnityEngine;

namespace IXBERO.Core
{
	/// <summary>
	/// Keeps a coroutine waiting until AntiCheatDateTime.UtcNow reaches the given time.
	/// </summary>
	public class WaitUntilUTCDateTime : CustomYieldInstruction
	{
		private readonly DateTime _endDateTime;

		public WaitUntilUTCDateTime(DateTime endDateTime)
		{
			_endDateTime = endDateTime;
		}

		public override bool keepWaiting => AntiCheatDateTime.UtcNow < _endDateTime;
	}
}
