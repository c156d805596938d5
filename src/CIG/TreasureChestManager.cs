using System.Collections.Generic;
using CIG.Translation;
using IXBERO.Core;
using LanvoRix;
using UnityEngine;

namespace CIG
{
	/// <summary>
	/// The chests' data, and opening a chest with keys.
	/// </summary>
	public class TreasureChestManager : SingletonMonobehaviour<TreasureChestManager>
	{
		public const string SilverKeys = "SilverKeys";
		public const string GoldKeys = "GoldKeys";

		[SerializeField] private List<TreasureChestData> _chests;

		public TreasureChestData GetChestData(CIGEnums.TreasureChestType type)
		{
			return _chests.Find(c => c.Type == type);
		}

		public ILocalizedString GetChestName(CIGEnums.TreasureChestType type)
		{
			return Localization.Key("treasure_chest." + (int)type);
		}

		public Currencies GetChestTypeCost(CIGEnums.TreasureChestType type)
		{
			var data = GetChestData(type);
			return new Currencies(new CurrencyValue(SilverKeys, data.CostSilverKeys), new CurrencyValue(GoldKeys, data.CostGoldKeys));
		}

		public bool CanOpenChest(CIGEnums.TreasureChestType type)
		{
			return CIGGameState.Instance.CanAfford(GetChestTypeCost(type));
		}

		/// <summary>
		/// When the keys are affordable, spends them and gives the chest's guaranteed gold and gold keys.
		/// </summary>
		public void BuyChestWithKeys(CIGEnums.TreasureChestType type)
		{
			if (!CanOpenChest(type))
				return;

			var data = GetChestData(type);
			CIGGameState.Instance.SpendCurrencies(GetChestTypeCost(type));
			CIGGameState.Instance.GiveCurrencies(new Currencies(new CurrencyValue("Gold", data.GuaranteedGold), new CurrencyValue(GoldKeys, data.GuaranteedGoldKeys)));
		}
	}
}
