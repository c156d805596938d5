using System;
using System.Collections;
using System.Collections.Generic;
using CIG;
using LanvoRix;
using UnityEngine;

/// <summary>
/// The scene that Unity would load, made in code: one GameObject a manager, the popups, the HUD, and
/// plain placeholder data. Blank sprites and materials stand in for the art.
/// </summary>
public static class DemoScene
{
	/// <summary>
	/// Builds the scene and adds CIGApp, which starts the game on the first frame. The web-service
	/// domain is pointed at this machine unless it is set already.
	/// </summary>
	public static CIGApp Build()
	{
		if (Environment.GetEnvironmentVariable(CIGWebService.DomainSetting) == null)
			Environment.SetEnvironmentVariable(CIGWebService.DomainSetting, "http://127.0.0.1:8080/");

		Add<ExceptionReporter>();
		Add<CIGWebService>();
		Add<CIGGameStats>();
		Add<CIGGameState>("_levelXp", new List<long> { 0, 100, 300, 600, 1000 });
		Add<CIGStoreManager>("_products", new List<TOCIStoreProduct>
		{
			Product("starter_cash", "$0.99", CIGEnums.StarterDealType.CashPackDeal, "Cash", 5000, 0),
			Product("starter_gold", "$1.99", CIGEnums.StarterDealType.GoldPackDeal, "Gold", 50, 2)
		});
		Add<CIGIslandsManager>();
		Add<CIGTutorialManager>();
		Add<StarterDealsManager>();
		Add<MinigamesManager>("_wheelOfFortuneData", Data<WheelOfFortuneData>("_normalCost", Gold(10)));
		var chests = new List<TreasureChestData>
		{
			Data<TreasureChestData>("_type", (CIGEnums.TreasureChestType)0, "_costSilverKeys", 1, "_chanceCrane", 0.5f, "_containCash", true),
			Data<TreasureChestData>("_type", (CIGEnums.TreasureChestType)1, "_costGoldKeys", 2, "_guaranteedGold", 20, "_chanceLevelUp", 0.2f, "_containXp", true)
		};
		Add<TreasureChestManager>("_chests", chests);

		var chestSprites = Host.Get<IDictionary>(Assets<UISpriteAssetCollection>(Enum.GetValues(typeof(CIGEnums.UISpriteType)), () => new Sprite()), "_chestSprites");
		foreach (var chest in chests)
			chestSprites[chest.Type] = new Sprite();
		Assets<CurrencySpriteAssetCollection>(new[] { "CashMedium", "GoldMedium", "CraneMedium", "SilverKeysMedium", "GoldKeysMedium" }, () => new Sprite());
		Assets<CurrencyPackSpriteAssetCollection>(new[] { "cash1", "cash2", "cash3", "cash4", "gold1", "gold2", "gold3", "gold4", "frame_cash", "frame_gold", "goldkey" }, () => new Sprite());
		Assets<MaterialAssetCollection>(Enum.GetValues(typeof(CIGEnums.MaterialType)), () => new Material());
		var islandPrefab = new GameObject("Island0");
		Add<IslandsAssetCollection>("_assets", new IslandsAssetCollection.IslandAssets { { (Island)0, Data<IslandAsset>("_readOnlyPrefab", islandPrefab) } });

		var popups = new List<Popup>
		{
			Add<SettingsPopup>(), Add<LeaderboardsPopup>(), Add<PromoPopup>(), Add<BuildingWarehousePopup>(), Add<RoadSelectionPopup>(),
			Add<ReceiveRewardPopup>(), Add<ShopPopup>(), Add<StarterDealsPopup>(), Add<TreasureChestInfoPopup>()
		};
		var regions = new GameObject[15];
		for (var i = 0; i < regions.Length; i++)
			regions[i] = new GameObject(((CIGEnums.HUDRegionType)(1 << i)).ToString());
		Add<PopupManager>("_popups", popups, "_hudRegionUpdater", Add<HUDRegionUpdater>("_regions", regions));

		return Add<CIGApp>();
	}

	/// <summary>
	/// A component on its own GameObject, its scene data (field, value pairs) set before it wakes.
	/// </summary>
	public static T Add<T>(params object[] data) where T : Component
	{
		var gameObject = new GameObject(typeof(T).Name);
		gameObject.SetActive(false);
		var component = Data(gameObject.AddComponent<T>(), data);
		gameObject.SetActive(true);
		return component;
	}

	/// <summary>
	/// Serialized data: a new T with the given (field, value) pairs.
	/// </summary>
	public static T Data<T>(params object[] data) where T : new()
	{
		return Data(new T(), data);
	}

	public static Currencies Gold(decimal amount)
	{
		return new Currencies(new CurrencyValue("Gold", amount));
	}

	public static TOCIStoreProduct Product(string identifier, string price, CIGEnums.StarterDealType type, string currency, decimal amount, int levels)
	{
		return Data<TOCIStoreProduct>("_identifier", identifier, "_formattedPrice", price, "_category", CIGEnums.StoreProductCategory.StarterDeal,
		                              "_currencies", new Currencies(new CurrencyValue(currency, amount)), "_levelCount", levels, "_starterDealType", type);
	}

	private static T Data<T>(T target, object[] data)
	{
		for (var i = 0; i < data.Length; i += 2)
			Host.Set(target, (string)data[i], data[i + 1]);
		return target;
	}

	/// <summary>
	/// A collection holding a blank asset, made by blank, for each key.
	/// </summary>
	private static T Assets<T>(IEnumerable keys, Func<object> blank) where T : Component
	{
		var collection = Add<T>();
		var assets = Host.Get<IDictionary>(collection, "_assets");
		foreach (var key in keys)
			assets[key] = blank();
		return collection;
	}
}
