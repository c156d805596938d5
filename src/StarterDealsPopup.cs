/*
 * Shows the cash and gold starter deals with a countdown of their remaining time. Open records
 * both products as viewed, fills the two items and then subscribes to the manager's availability
 * event. Each event refills the items and restarts the countdown. The popup closes itself once the
 * deals are no longer active and available. Close and OnDestroy both unsubscribe, but OnDestroy
 * does so only while the manager is available.
 */
using CIG;
using IXBERO.Core;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using CIG.Translation;

public class StarterDealsPopup : Popup
{
	#region Inspector Fields

	[SerializeField] private LocalizedText _timerLabel = null;

	[SerializeField] private StarterDealItem _cashItem = null;
	[SerializeField] private StarterDealItem _goldItem = null;

	#endregion

	private IEnumerator _timerRoutine = null;

	protected override void OnDestroy()
	{
		// Checks IsAvailable first, so destroying the popup only reaches for Instance when the
		// manager is available.
		if (StarterDealsManager.IsAvailable)
			StarterDealsManager.Instance.StarterDealsAvailableChangedEvent -= OnStarterDealsAvailableChanged;

		base.OnDestroy();
	}

	public override void Open(PopupRequest request)
	{
		base.Open(request);

		Analytics.IAPViewed(StarterDealsManager.Instance.CashProduct.Identifier);
		Analytics.IAPViewed(StarterDealsManager.Instance.GoldProduct.Identifier);

		UpdateData();

		StarterDealsManager.Instance.StarterDealsAvailableChangedEvent += OnStarterDealsAvailableChanged;
	}

	public override void Close(bool instant)
	{
		StarterDealsManager.Instance.StarterDealsAvailableChangedEvent -= OnStarterDealsAvailableChanged;

		base.Close(instant);
	}

	public void OnCashIAPClicked()
	{
		StarterDealsManager.Instance.BuyCashProduct();
	}

	public void OnGoldIAPClicked()
	{
		StarterDealsManager.Instance.BuyGoldProduct();
	}

	private void UpdateData()
	{
		// Returns before the countdown starts, so this call leaves no timer running.
		if (!StarterDealsManager.Instance.IsActiveAndAvailable)
		{
			OnCloseClicked();
			return;
		}

		var cashProduct = StarterDealsManager.Instance.CashProduct;
		_cashItem.gameObject.SetActive(cashProduct != null);
		if (cashProduct != null)
		{
			var currency = cashProduct.Currencies.GetValue("Cash");

			_cashItem.Init(
			               Localization.Integer(currency),
			               Localization.EmptyLocalizedString, // not needed
			               Localization.EmptyLocalizedString, // not needed
			               Localization.Literal(cashProduct.FormattedPrice),
			               StarterDealsManager.Instance.HasBoughtCashProduct
			              );
		}

		var goldProduct = StarterDealsManager.Instance.GoldProduct;
		_goldItem.gameObject.SetActive(goldProduct != null);
		if (goldProduct != null)
		{
			var currency = goldProduct.Currencies.GetValue("Gold");
			var levelCount = (decimal) goldProduct.LevelCount;

			// The level label uses the singular key only for exactly one level: 1 uses
			// iap.title.levels$1 and 3 uses iap.title.levels$n.
			_goldItem.Init(
			               Localization.Integer(currency),
			               Localization.Format(Localization.Key("plus"), Localization.Integer(levelCount)),
			               Localization.Format(Localization.Key(levelCount == 1.0m ? "iap.title.levels$1" : "iap.title.levels$n"), Localization.Integer(levelCount)),
			               Localization.Literal(goldProduct.FormattedPrice),
			               StarterDealsManager.Instance.HasBoughtGoldProduct
			              );
		}

		// Stops the previous countdown before starting a new one. This method runs again on every
		// availability change, and two routines would otherwise both write the label.
		if (_timerRoutine != null)
			StopCoroutine(_timerRoutine);

		StartCoroutine(_timerRoutine = TimerRoutine());
	}

	private void OnStarterDealsAvailableChanged(bool available)
	{
		UpdateData();
	}

	/// <summary>
	/// Loops forever, refreshing the label about once a second. It ends only when stopped above or
	/// when Unity stops the coroutines on this object.
	/// </summary>
	private IEnumerator TimerRoutine()
	{
		while (true)
		{
			var timeSpan = System.TimeSpan.FromSeconds(StarterDealsManager.Instance.TimeRemainingSeconds);
			_timerLabel.LocalizedString = Localization.FullTimeSpan(timeSpan, true);

			yield return new WaitForSeconds(1.0f);
		}
	}
}
