/*
 * Displays one starter-deal offer: Init fills the amount, bonus and price labels, then switches
 * the look between available and bought.
 */
using CIG;
using IXBERO.Core;
using UnityEngine.UI;
using UnityEngine;
using CIG.Translation;

public class StarterDealItem : MonoBehaviour
{
	#region Inspector Fields

	[SerializeField] private LocalizedText _amountLabel = null;
	[SerializeField] private LocalizedText _bonusAmountLabel = null;
	[SerializeField] private LocalizedText _bonusTextLabel = null;
	[SerializeField] private LocalizedText _priceLabel = null;

	[SerializeField] private Button _backgroundButton = null;
	[SerializeField] private GameObject _button = null;

	[SerializeField] private Graphic[] _renderers = null;

	#endregion

	public void Init(ILocalizedString amount, ILocalizedString bonusAmount, ILocalizedString bonusText, ILocalizedString price, bool bought)
	{
		_amountLabel.LocalizedString = amount;
		_bonusAmountLabel.LocalizedString = bonusAmount;
		_bonusTextLabel.LocalizedString = bonusText;
		_priceLabel.LocalizedString = price;

		UpdateLook(bought);
	}

	/// <summary>
	/// When bought, the offer cannot be clicked, its buy button is hidden and every listed graphic
	/// gets the grey material. Otherwise they all get the asset for MaterialType.None.
	/// </summary>
	private void UpdateLook(bool bought)
	{
		_backgroundButton.interactable = !bought;
		_button.SetActive(!bought);

		var material = MaterialAssetCollection.Instance.GetAsset(bought ? CIGEnums.MaterialType.UIBuildingProducedGrey : CIGEnums.MaterialType.None);
		for (int i = 0, count = _renderers.Length; i < count; i++)
			_renderers[i].material = material;
	}
}
