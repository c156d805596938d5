/*
 * Materials keyed by CIGEnums.MaterialType; GetAsset gives null for a type without one.
 */
using System;
using UnityEngine;

namespace CIG
{
	public sealed class MaterialAssetCollection : DictionaryAssetCollection<MaterialAssetCollection.Materials, CIGEnums.MaterialType, Material, MaterialAssetCollection>
	{
		[Serializable] public class Materials : SerializableDictionary {}
	}
}
