/*
 * Sprites for currency packs under string keys, such as "cash1" or "frame_gold" in the demo scene.
 */
using System;
using UnityEngine;

namespace CIG
{
	public sealed class CurrencyPackSpriteAssetCollection : DictionaryAssetCollection<CurrencyPackSpriteAssetCollection.PackSprites, string, Sprite, CurrencyPackSpriteAssetCollection>
	{
		[Serializable] public class PackSprites : SerializableDictionary {}
	}
}
