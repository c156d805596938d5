/*
 * Base for shop tiles. A subclass calls Init to set the amount and price labels and the click
 * callback. The button listener, added once in Awake, runs whichever callback Init stored last, or
 * nothing before Init.
 */
using System;
using CIG.Translation;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A shop tile: an amount, a price, and a button.
/// </summary>
public class ShopItem : MonoBehaviour
{
	[SerializeField] private Button _button;
	[SerializeField] private LocalizedText _amountLabel;
	[SerializeField] private LocalizedText _priceLabel;

	private Action _onClick;

	private void Awake()
	{
		_button.onClick.AddListener(() => _onClick?.Invoke());
	}

	protected void Init(Action onClick, ILocalizedString amount, ILocalizedString price)
	{
		_onClick = onClick;
		_amountLabel.LocalizedString = amount;
		_priceLabel.LocalizedString = price;
	}

	public virtual void SetVisible(bool visible)
	{
		gameObject.SetActive(visible);
	}
}
