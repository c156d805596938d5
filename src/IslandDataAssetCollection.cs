using System;
using UnityEngine;

/// <summary>
/// Maps each Island to its IslandData; the nested IslandDatas type gives the Inspector a concrete
/// dictionary to serialize.
/// </summary>
[Serializable]
public sealed class IslandDataAssetCollection : CIG.DictionaryAssetCollection<
    IslandDataAssetCollection.IslandDatas,
    Island,
    CIG.IslandData,
    IslandDataAssetCollection>
{
    /// <summary>
    /// The derived constructor is an inner class for ease use from Inspector
    /// </summary>
    [Serializable] public class IslandDatas : SerializableDictionary {}
}
