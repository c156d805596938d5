/*
 * Fills one currency's icon and amount text from a CurrencyValue.
 */
using CIG.Translation;
using LanvoRix;
using UnityEngine;
using UnityEngine.UI;

namespace CIG
{
	/// <summary>
	/// Shows one currency: its icon and amount.
	/// </summary>
	public class CurrencyView : MonoBehaviour
	{
		[SerializeField] private Image _icon;
		[SerializeField] private LocalizedText _amount;

		public void Initialize(CurrencyValue currency)
		{
			// The key is the currency name plus "Medium", so "Gold" looks up "GoldMedium"; a
			// missing key leaves the sprite null.
			_icon.sprite = CurrencySpriteAssetCollection.Instance.GetCurrencySprite(currency.Currency, CIGEnums.CurrencySpriteSize.Medium);
			_amount.LocalizedString = Localization.Integer(currency.Value);
		}
	}
}
