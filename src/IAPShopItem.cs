/*
 * Sets up one currency-pack tile in the in-app purchase shop from a store product. It works out
 * the pack amount, sprites and labels, passes the click handler and price to the ShopItem base
 * Init, and toggles the sale, discount and badge visuals. The product is kept so that clicks pass
 * it back and each time the tile becomes visible it is reported to analytics.
 */
using IXBERO.Core;
using LanvoRix;
using UnityEngine;
using UnityEngine.UI;
using CIG;
using CIG.Translation;

public class IAPShopItem : ShopItem
{
	#region Inspector Fields

	[SerializeField] private Image _image = null;
	[SerializeField] private Image _frame = null;

	[Header("Sale")]
	[SerializeField] private GameObject _noSaleContainer = null;
	[SerializeField] private GameObject _saleContainer = null;
	[SerializeField] private LocalizedText _originalAmountLabel = null;
	[SerializeField] private LocalizedText _saleAmountLabel = null;
	[SerializeField] private LocalizedText _discountLabel = null;
	[SerializeField] private GameObject _discountContainer = null;
	[SerializeField] private Tweening.Tweener _saleAnimation = null;

	[SerializeField] private GameObject _extraLabel = null;
	[SerializeField] private LocalizedText _extraLabelText = null;

	[SerializeField] private LocalizedText _percentageLabelText = null;

	#endregion

	private TOCIStoreProduct _storeProduct = null;

	public void Init(TOCIStoreProduct product, CIGEnums.ShopType type, int index, float discountPercentage, System.Action<TOCIStoreProduct> onClick, bool saleItem)
	{
		_storeProduct = product;

		Currencies costs = _storeProduct.Currencies;

		// The amount is the product's Cash value if it has one, else its Gold value, else 0.
		decimal currency = 0;
		if (costs.ContainsApproximate("Cash"))
			currency = costs.GetValue("Cash");
		else if (costs.ContainsApproximate("Gold"))
			currency = costs.GetValue("Gold");

		string spriteName;
		string frameName;

		// Index is zero-based but sprite names start at 1: index 2 in a cash shop uses cash3 and
		// frame_cash. Unknown shop types fall through to the gold sprites.
		switch (type)
		{
			case CIGEnums.ShopType.Shop_cash:
			case CIGEnums.ShopType.Shop_cashSale:
				spriteName = "cash" + (index + 1);
				frameName = "frame_cash";
				break;
			default:
			case CIGEnums.ShopType.Shop_gold:
			case CIGEnums.ShopType.Shop_goldSale:
				spriteName = "gold" + (index + 1);
				frameName = "frame_gold";
				break;
		}

		_image.sprite = CurrencyPackSpriteAssetCollection.Instance.GetAsset(spriteName);
		_frame.sprite = CurrencyPackSpriteAssetCollection.Instance.GetAsset(frameName);

		// The delegate reads the field at click time, so it passes the product stored by the
		// latest Init.
		Init(delegate() { onClick(_storeProduct); }, Localization.Integer(currency), Localization.Literal(_storeProduct.FormattedPrice));

		// The original label shows half the amount. An amount of 1000 shows 500 as original and
		// 1000 as sale, which matches the fixed 200% label set at the end.
		_originalAmountLabel.LocalizedString = Localization.Integer(currency / 2.0m);
		_saleAmountLabel.LocalizedString = Localization.Integer(currency);

		_noSaleContainer.SetActive(!saleItem);
		_saleContainer.SetActive(saleItem);

		if (saleItem)
			_saleAnimation.Play();

		// The discount badge is hidden when the percentage is approximately zero; its text is a
		// minus sign followed by the percentage.
		_discountContainer.SetActive(!Mathf.Approximately(discountPercentage, 0.0f));
		_discountLabel.LocalizedString = Localization.Concat(
		                                                     Localization.Literal("-"),
		                                                     Localization.Percentage(discountPercentage)
		                                                    );

		// Only indexes 2 and 3 get badge text; every other index hides the badge.
		switch (index)
		{
			case 2:
				_extraLabelText.LocalizedString = Localization.Key("iap.popular_choice");
				break;
			case 3:
				_extraLabelText.LocalizedString = Localization.Key("iap.best_value");
				break;
			default:
				_extraLabel.SetActive(false);
				break;
		}

		_percentageLabelText.LocalizedString = Localization.Percentage(200);
	}

	public override void SetVisible(bool visible)
	{
		base.SetVisible(visible);

		if (visible)
			Analytics.IAPViewed(_storeProduct.Identifier);
	}
}
