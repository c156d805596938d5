using System;
using System.Collections.Generic;
using IXBERO.Core;
using UnityEngine;

namespace CIG
{
	/// <summary>
	/// A scene object holding its assets in a serialized dictionary; TSelf is found through its
	/// singleton Instance.
	/// </summary>
	public abstract class DictionaryAssetCollection<TDict, TKey, TValue, TSelf> : SingletonMonobehaviour<TSelf>
		where TDict : DictionaryAssetCollection<TDict, TKey, TValue, TSelf>.SerializableDictionary
		where TSelf : DictionaryAssetCollection<TDict, TKey, TValue, TSelf>
	{
		[Serializable] public class SerializableDictionary : Dictionary<TKey, TValue> {}

		[SerializeField] protected TDict _assets;

		/// <summary>
		/// The asset stored for the key, or the default (no asset) when there is none.
		/// </summary>
		public TValue GetAsset(TKey key)
		{
			_assets.TryGetValue(key, out var asset);
			return asset;
		}
	}
}
