/*
 * Keeps UI sprites keyed by UISpriteType in its base collection, and chest sprites keyed by
 * TreasureChestType in a separate serialized table.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace CIG
{
	public sealed class UISpriteAssetCollection : DictionaryAssetCollection<UISpriteAssetCollection.UISprites, CIGEnums.UISpriteType, Sprite, UISpriteAssetCollection>
	{
		[Serializable] public class UISprites : SerializableDictionary {}
		[Serializable] public class ChestSprites : Dictionary<CIGEnums.TreasureChestType, Sprite> {}

		[SerializeField] private ChestSprites _chestSprites;

		public Sprite GetChestSprite(CIGEnums.TreasureChestType type)
		{
			// A chest type with no entry returns null rather than throwing.
			_chestSprites.TryGetValue(type, out var sprite);
			return sprite;
		}
	}
}
