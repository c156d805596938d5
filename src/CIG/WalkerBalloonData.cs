/*
 * Describes one walker balloon type: its group, how long it shows, and two cooldowns. It has no
 * constructor, so its values come only from Unity serialization, such as the Inspector entries
 * WalkerBalloonAssetCollection keys by balloon type.
 */
using System;
using UnityEngine;

namespace CIG {
	[Serializable]
    public class WalkerBalloonData {
		#region vars
		[SerializeField] CIGEnums.WalkerBalloonType _balloonType;
        [SerializeField] CIGEnums.WalkerBalloonType _groupType;
		/// <summary>
		/// Show time is in seconds, while both cooldowns below are in whole minutes.
		/// </summary>
		[SerializeField] float _showDurationSeconds;
		[SerializeField] int _coolDownAfterClickMinutes;
		[SerializeField] int _coolDownAfterShowMinutes;
		#endregion

		#region Constructor
		#endregion

		#region properties
		public CIGEnums.WalkerBalloonType BalloonType {
			get { return _balloonType; }
		}
		public CIGEnums.WalkerBalloonType GroupType {
			get { return _groupType; }
		}
		public float ShowDurationSeconds {
			get { return _showDurationSeconds; }
		}
		public int CoolDownAfterClickMinutes {
			get { return _coolDownAfterClickMinutes; }
		}
		public int CoolDownAfterShowMinutes {
			get { return _coolDownAfterShowMinutes; }
		}
		#endregion

		#region methods
		#endregion
	}
}
