using System;
using UnityEngine;

namespace CIG
{
	/// <summary>
	/// Currency icons, stored under the currency's name followed by the size, e.g. "GoldMedium".
	/// </summary>
	public sealed class CurrencySpriteAssetCollection : DictionaryAssetCollection<CurrencySpriteAssetCollection.CurrencySprites, string, Sprite, CurrencySpriteAssetCollection>
	{
		[Serializable] public class CurrencySprites : SerializableDictionary {}

		public Sprite GetCurrencySprite(string currency, CIGEnums.CurrencySpriteSize size)
		{
			return GetAsset(currency + size);
		}
	}
}
