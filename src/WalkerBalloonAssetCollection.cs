using System;
using System.Collections.Generic;
using SparkLinq;
using UnityEngine;

[Serializable]
public sealed class WalkerBalloonAssetCollection : CIG.DictionaryAssetCollection<
	WalkerBalloonAssetCollection.WalkerBalloons,
	CIGEnums.WalkerBalloonType,
	CIG.WalkerBalloonData,
	WalkerBalloonAssetCollection> {
	/// <summary>
	/// The derived constructor is an inner class for ease use from Inspector
	/// </summary>
	[Serializable] public class WalkerBalloons : SerializableDictionary {}
	
	/// <summary>
	/// Returns only the values of the stored pairs, so the balloon type keys are dropped.
	/// </summary>
	public List<CIG.WalkerBalloonData> GetAllAssets() {
		return this._assets.Select(a => a.Value);
	}
}
