/*
 * Checks the treasure chest info popup and a cash pack shop tile inside a started game, reading
 * their private fields by name through Host.Get, so renaming such a field breaks these tests.
 * xUnit makes a new instance per test, so the constructor's StartGame gives each test a fresh
 * game. Chest popups are requested through PopupManager and read back as its top popup, and one
 * store product feeds both the popup's premium price and the tile.
 */
using System.Collections.Generic;
using CIG;
using CIG.Translation;
using LanvoRix;
using UnityEngine;
using UnityEngine.UI;
using AnalyticsSdk;
using Xunit;

public class ChestAndShopTests : SceneTest
{
	/// <summary>
	/// Built by private field names; the identifier reappears in the expected analytics event, and
	/// the 1000 Cash and price in the expected labels.
	/// </summary>
	private readonly TOCIStoreProduct _product = DemoScene.Data<TOCIStoreProduct>("_identifier", "cash_pack", "_formattedPrice", "$4.99",
	                                                                              "_currencies", new Currencies(new CurrencyValue("Cash", 1000)));

	public ChestAndShopTests()
	{
		StartGame();
	}

	private static Sprite Currency(string name) => CurrencySpriteAssetCollection.Instance.GetCurrencySprite(name, CIGEnums.CurrencySpriteSize.Medium);

	/// <summary>
	/// The cast assumes the request opens at once and leaves the chest popup on top.
	/// </summary>
	private TreasureChestInfoPopup OpenChest(int type)
	{
		PopupManager.Instance.RequestPopup(new TreasureChestInfoPopupRequest((CIGEnums.TreasureChestType)type, _product));
		return (TreasureChestInfoPopup)PopupManager.Instance.TopPopup;
	}

	private static void CloseAll()
	{
		PopupManager.Instance.CloseAllOpenPopups(true);
		PopupManager.Instance.CloseAllOpenPopups(true);
	}

	[Fact]
	public void InfoPopupShowsTheChestsRowsNameAndKeyCost()
	{
		// Adds a type 2 chest to the manager's private list; the test then expects its name, a key
		// cost of 2, guaranteed rows for the landmark and the 20 gold, and may-contain icons for
		// crane, level-up and XP only, in that order.
		Host.Get<List<TreasureChestData>>(TreasureChestManager.Instance, "_chests").Add(DemoScene.Data<TreasureChestData>(
			"_type", (CIGEnums.TreasureChestType)2, "_costGoldKeys", 2, "_guaranteedLandmarks", 1, "_guaranteedGold", 20, "_chanceCrane", 0.5f,
			"_chanceLevelUp", 0.1f, "_containXp", true, "_chanceLandmark", 0.3f, "_containGold", true));
		var popup = OpenChest(2);

		Assert.Equal("Gold chest", Host.Get<LocalizedText>(popup, "_headerTitle").Text);
		Assert.Equal("$4.99", Host.Get<LocalizedText>(popup, "_premiumPriceText").Text);
		var keyCost = Host.Get<CurrencyView>(popup, "_keyCostView");
		Assert.Equal("2", Host.Get<LocalizedText>(keyCost, "_amount").Text);
		Assert.Same(Currency("GoldKeys"), Host.Get<Image>(keyCost, "_icon").sprite);

		var guaranteed = Host.Get<Transform>(popup, "_guaranteedContainer");
		Assert.Equal(2, guaranteed.childCount);
		Assert.Equal("Landmark", Host.Get<LocalizedText>(guaranteed.GetChild(0).gameObject.GetComponent<TreasureChestInfoPopupGuaranteedItem>(), "_text").Text);
		Assert.Equal("20", Host.Get<LocalizedText>(guaranteed.GetChild(1).gameObject.GetComponent<TreasureChestInfoPopupGuaranteedItem>(), "_text").Text);
		var mayContain = Host.Get<Transform>(popup, "_mayContainContainer");
		var icons = new List<Sprite>();
		for (var i = 0; i < mayContain.childCount; i++)
			icons.Add(Host.Get<Image>(mayContain.GetChild(i).gameObject.GetComponent<TreasureChestInfoPopupMayContainItem>(), "_image").sprite);
		Assert.Equal(new[] { Currency("Crane"), UISpriteAssetCollection.Instance.GetAsset(CIGEnums.UISpriteType.LevelUpSmall),
		                     UISpriteAssetCollection.Instance.GetAsset(CIGEnums.UISpriteType.XPPackSmall) }, icons);

		// The containers held above come from the first popup, so these counts expect that popup
		// to be reused for type 1 with its rows replaced, not appended.
		CloseAll();
		OpenChest(1);
		Assert.Equal(1, guaranteed.childCount);
		Assert.Equal(2, mayContain.childCount);
	}

	[Fact]
	public void KeysBuyTheChestOnlyWhenAffordableAndThePremiumBuyGoesToTheStore()
	{
		var state = CIGGameState.Instance;
		// With no gold keys the key button is not interactable; after 2 keys are given it is.
		Assert.False(Host.Get<InteractableButton>(OpenChest(1), "_keyButton").interactable);
		CloseAll();
		state.GiveCurrencies(new Currencies(new CurrencyValue(TreasureChestManager.GoldKeys, 2)));
		var popup = OpenChest(1);
		Assert.True(Host.Get<InteractableButton>(popup, "_keyButton").interactable);
		Assert.NotNull(Host.Get<Image>(popup, "_headerImage").sprite);

		// The premium buy spends no keys; the first key buy takes both keys for 20 gold, and the
		// second, with none left, changes nothing.
		popup.OnPremiumBuyClicked();
		Assert.Equal(2m, state.GetValue(TreasureChestManager.GoldKeys, 0m));
		popup.OnKeyBuyClicked();
		Assert.Equal(0m, state.GetValue(TreasureChestManager.GoldKeys, 0m));
		Assert.Equal(20m, state.GetValue("Gold", 0m));
		popup.OnKeyBuyClicked();
		Assert.Equal(20m, state.GetValue("Gold", 0m));

		// The shop request is looked for only after closing and two frames, as the first opened
		// request, on the Chests tab.
		popup.OnCloseClicked();
		Frames(2);
		var shop = Assert.IsType<ShopPopupRequest>(Host.Get<List<PopupRequest>>(PopupManager.Instance, "_openedPopupRequests")[0]);
		Assert.Equal(CIGEnums.ShopMenuTabs.Chests, shop.Tab);
	}

	[Fact]
	public void CashPackTileOnSaleShowsItsPackAmountsAndBadges()
	{
		var tile = Add<IAPShopItem>();
		TOCIStoreProduct clicked = null;
		// These arguments are expected to give the cash3 art, 500 as the original amount of the
		// 1000 Cash, -50% and 200%, with the discount and sale containers shown.
		tile.Init(_product, CIGEnums.ShopType.Shop_cashSale, 2, 50f, p => clicked = p, true);
		string Label(string field) => Host.Get<LocalizedText>(tile, field).Text;

		Assert.Same(CurrencyPackSpriteAssetCollection.Instance.GetAsset("cash3"), Host.Get<Image>(tile, "_image").sprite);
		Assert.Same(CurrencyPackSpriteAssetCollection.Instance.GetAsset("frame_cash"), Host.Get<Image>(tile, "_frame").sprite);
		Assert.Equal(new[] { "1000", "$4.99", "500", "1000", "-50%", "Popular choice", "200%" },
		             new[] { Label("_amountLabel"), Label("_priceLabel"), Label("_originalAmountLabel"), Label("_saleAmountLabel"), Label("_discountLabel"), Label("_extraLabelText"), Label("_percentageLabelText") });
		Assert.True(Host.Get<GameObject>(tile, "_discountContainer").activeSelf);
		Assert.True(Host.Get<GameObject>(tile, "_saleContainer").activeSelf);

		// The click must hand the callback the very product given to Init, and SetVisible(true)
		// must log its view event.
		Host.Get<Button>(tile, "_button").onClick.Invoke();
		Assert.Same(_product, clicked);
		tile.SetVisible(true);
		Assert.Contains("iap_viewed:cash_pack", AnalyticsService.Events);

		// A second Init on the same tile must hide the extra label and discount left from the sale
		// setup.
		tile.Init(_product, CIGEnums.ShopType.Shop_gold, 0, 0f, p => { }, false);
		Assert.False(Host.Get<GameObject>(tile, "_extraLabel").activeSelf);
		Assert.False(Host.Get<GameObject>(tile, "_discountContainer").activeSelf);
	}
}
