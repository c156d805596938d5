/*
 * Maps each Island to an IslandAsset holding that island's prefab.
 */
using System;
using UnityEngine;

namespace CIG
{
	/// <summary>
	/// The prefab an island is built from.
	/// </summary>
	[Serializable]
	public class IslandAsset
	{
		[SerializeField] private GameObject _readOnlyPrefab;

		public GameObject ReadOnlyPrefab => _readOnlyPrefab;
	}

	/// <summary>
	/// GetAsset returns null for an island without an entry.
	/// </summary>
	public sealed class IslandsAssetCollection : DictionaryAssetCollection<IslandsAssetCollection.IslandAssets, Island, IslandAsset, IslandsAssetCollection>
	{
		[Serializable] public class IslandAssets : SerializableDictionary {}
	}
}
