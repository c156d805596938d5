using System;
using UnityEngine;

namespace CIG
{
	[Serializable]
	public class WheelOfFortuneData
	{
		[SerializeField] private LanvoRix.Currencies _normalCost;

		/// <summary>
		/// What one normal spin costs.
		/// </summary>
		public LanvoRix.Currencies NormalCost => _normalCost;
	}
}
