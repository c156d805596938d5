/*
 * Holds one island's settings: its Island key, surface types and two unlock prices in
 * LanvoRix.Currencies. They are filled by the constructor or by Unity serialization and exposed
 * through read-only getters. IslandDataAssetCollection stores one per Island.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace CIG {
	[Serializable]
    public class IslandData {
		#region vars
		[SerializeField] private Island _island;
		[SerializeField] private List<SurfaceTypeInfo> _surfaceTypes;
		[SerializeField] private LanvoRix.Currencies _unlockCostCash;
		[SerializeField] private LanvoRix.Currencies _unlockCostGold;
		#endregion

		#region Constructor
		public IslandData(Island island, List<SurfaceTypeInfo> surfaceTypes, LanvoRix.Currencies unlockCostCash, LanvoRix.Currencies unlockCostGold) {
            _island = island;
			// The list is stored as passed, not copied, so later changes by the caller show
			// through SurfaceTypes.
			_surfaceTypes = surfaceTypes;
			_unlockCostCash = unlockCostCash;
			_unlockCostGold = unlockCostGold;
		}
		#endregion

		#region properties
		public Island Island {
			get { return _island; }
		}
		public List<SurfaceTypeInfo> SurfaceTypes
		{
			get { return _surfaceTypes; }
		}
		public LanvoRix.Currencies UnlockCostCash {
			get { return _unlockCostCash; }
		}
		public LanvoRix.Currencies UnlockCostGold
		{
			get { return _unlockCostGold; }
		}
		#endregion

		#region methods

		#endregion
	}
}
