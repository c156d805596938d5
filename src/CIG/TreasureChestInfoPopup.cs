/*
 * Shows what a treasure chest type holds and offers two ways to buy it: with keys through the
 * chest manager, or as a store product. Open takes the chest type and product from the request and
 * fills in the header, key cost and price. It then rebuilds two lists of rows, guaranteed contents
 * and possible contents, from the chest's data. The rows spawned in one Open are kept in lists so
 * that the next Open can destroy them first. Every close asks the popup manager for the shop on
 * its chests tab.
 */
using UnityEngine;
using UnityEngine.UI;
using LanvoRix;
using CIG.Translation;
using System.Collections.Generic;

namespace CIG
{
	public class TreasureChestInfoPopup : Popup
	{
		#region Inspector Fields

		[SerializeField] private Image _headerImage = null;
		[SerializeField] private LocalizedText _headerTitle = null;
		[SerializeField] private InteractableButton _keyButton = null;
		[SerializeField] private CurrencyView _keyCostView = null;
		[SerializeField] private LocalizedText _premiumPriceText = null;
		[SerializeField] private Transform _guaranteedContainer = null;
		[SerializeField] private TreasureChestInfoPopupGuaranteedItem _guaranteedItemPrefab = null;
		[SerializeField] private Transform _mayContainContainer = null;
		[SerializeField] private TreasureChestInfoPopupMayContainItem _mayContainItemPrefab = null;

		#endregion

		private CIGEnums.TreasureChestType _chestType;
		private TOCIStoreProduct _product = null;

		private readonly List<TreasureChestInfoPopupGuaranteedItem> _guaranteedItems = new List<TreasureChestInfoPopupGuaranteedItem>();
		private readonly List<TreasureChestInfoPopupMayContainItem> _mayContainItems = new List<TreasureChestInfoPopupMayContainItem>();

		public override void Open(PopupRequest request)
		{
			base.Open(request);

			var infoRequest = GetRequest<TreasureChestInfoPopupRequest>();
			_chestType = infoRequest.ChestType;
			_product = infoRequest.Product;

			_headerImage.sprite = UISpriteAssetCollection.Instance.GetChestSprite(_chestType);
			_headerTitle.LocalizedString = TreasureChestManager.Instance.GetChestName(_chestType);

			// The key button is only clickable when the manager reports that the chest can be
			// opened; OnKeyBuyClicked does not check this again.
			_keyButton.interactable = TreasureChestManager.Instance.CanOpenChest(_chestType);

			// Shows the currency at index 0 of the chest's cost after WithoutEmpty has removed the
			// empty entries.
			_keyCostView.Initialize(TreasureChestManager.Instance.GetChestTypeCost(_chestType).WithoutEmpty().GetCurrency(0));

			_premiumPriceText.LocalizedString = Localization.Literal(_product.FormattedPrice);

			var data = TreasureChestManager.Instance.GetChestData(_chestType);

			// Rows from an earlier Open are destroyed and removed from the list, so reopening the
			// same popup instance does not stack duplicate rows.
			for (int i = 0, count = _guaranteedItems.Count; i < count; i++)
				Destroy(_guaranteedItems[i].gameObject);
			_guaranteedItems.Clear();

			for (int i = 0, count = _mayContainItems.Count; i < count; i++)
				Destroy(_mayContainItems[i].gameObject);
			_mayContainItems.Clear();

			// Each guaranteed category adds at most one row, whatever its count. Only gold and
			// gold keys show their amount: GuaranteedGold 50 gives one gold row labelled 50.
			if (data.GuaranteedLandmarks > 0)
				InstantiateGuaranteedItem().InitializeLandmark();
			if (data.GuaranteedGoldBuildings > 0)
				InstantiateGuaranteedItem().InitializeGoldBuilding();
			if (data.GuaranteedCashBuildings > 0)
				InstantiateGuaranteedItem().InitializeBuilding();
			if (data.GuaranteedGold > 0)
				InstantiateGuaranteedItem().InitializeImage(CurrencyPackSpriteAssetCollection.Instance.GetAsset("gold4"), Localization.Integer(data.GuaranteedGold));
			if (data.GuaranteedGoldKeys > 0)
				InstantiateGuaranteedItem().InitializeImage(CurrencyPackSpriteAssetCollection.Instance.GetAsset("goldkey"), Localization.Integer(data.GuaranteedGoldKeys));

			// Possible landmarks and gold are skipped when they are already guaranteed, so the
			// same reward is not listed twice. Cranes, level-ups, XP and cash are listed whenever
			// their chance or flag is set.
			if (data.GuaranteedLandmarks == 0 && data.ChanceLandmark > 0.0f)
				InstantiateMayContainItem().InitializeLandmark();
			if (data.ChanceCrane > 0.0f)
				InstantiateMayContainItem().InitializeImage(CurrencySpriteAssetCollection.Instance.GetCurrencySprite("Crane", CIGEnums.CurrencySpriteSize.Medium));
			if (data.ChanceLevelUp > 0.0f)
				InstantiateMayContainItem().InitializeImage(UISpriteAssetCollection.Instance.GetAsset(CIGEnums.UISpriteType.LevelUpSmall));
			if (data.ContainGold && data.GuaranteedGold == 0)
				InstantiateMayContainItem().InitializeImage(CurrencySpriteAssetCollection.Instance.GetCurrencySprite("Gold", CIGEnums.CurrencySpriteSize.Medium));
			if (data.ContainXp)
				InstantiateMayContainItem().InitializeImage(UISpriteAssetCollection.Instance.GetAsset(CIGEnums.UISpriteType.XPPackSmall));
			if (data.ContainCash)
				InstantiateMayContainItem().InitializeImage(CurrencySpriteAssetCollection.Instance.GetCurrencySprite("Cash", CIGEnums.CurrencySpriteSize.Medium));
		}

		public override void Close(bool instant)
		{
			base.Close(instant);

			// Requested after base.Close, on every close, instant or not.
			PopupManager.Instance.RequestPopup(new ShopPopupRequest(CIGEnums.ShopMenuTabs.Chests, true, false));
		}

		public void OnPremiumBuyClicked()
		{
			CIGStoreManager.Instance.PurchaseHandler.InitiatePurchase(_product, null);
		}

		public void OnKeyBuyClicked()
		{
			TreasureChestManager.Instance.BuyChestWithKeys(_chestType);
		}

		/// <summary>
		/// Spawns a row under the guaranteed container and records it so that the next Open
		/// destroys it.
		/// </summary>
		private TreasureChestInfoPopupGuaranteedItem InstantiateGuaranteedItem()
		{
			var item = Instantiate(_guaranteedItemPrefab, _guaranteedContainer);
			_guaranteedItems.Add(item);
			return item;
		}

		private TreasureChestInfoPopupMayContainItem InstantiateMayContainItem()
		{
			var item = Instantiate(_mayContainItemPrefab, _mayContainContainer);
			_mayContainItems.Add(item);
			return item;
		}
	}
}
