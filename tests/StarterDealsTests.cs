/*
 * Drives the starter deals on a started game. The deals open when the three initial tutorial
 * dialogs are continued and last eight hours of game time. A purchase only grants anything once
 * AppStore.AnswerPaidForTest(true) is set, and the deals end when both the gold and cash products
 * are bought. The start time is stored under "startTimeStampTicks", so the countdown continues
 * after Restart.
 */
using AnalyticsSdk;
using AppStoreSdk;
using CIG;
using CIG.Translation;
using IXBERO.Core;
using UnityEngine;
using Xunit;

public class StarterDealsTests : SceneTest
{
	/// <summary>
	/// 8 × 60 × 60 = 28800 seconds.
	/// </summary>
	private const float EightHours = 8f * 60f * 60f;

	public StarterDealsTests()
	{
		StartGame();
	}

	private static StarterDealsManager Deals => StarterDealsManager.Instance;

	private static void FinishTutorial()
	{
		for (var i = 0; i < 3; i++)
			ContinueTutorial();
	}

	[Fact]
	public void DealsStartWhenTheInitialTutorialFinishesAndEndAfterEightHours()
	{
		Assert.False(Deals.IsActiveAndAvailable);
		Assert.False(new StarterDealsPopupRequest().IsValid);

		FinishTutorial();
		Assert.True(Deals.IsActiveAndAvailable);
		// Precision 0 compares the remaining seconds rounded to whole numbers.
		Assert.Equal(EightHours, Deals.TimeRemainingSeconds, 0);

		// One frame with a step of 28801 seconds moves past the end of the deal.
		Frames(1, EightHours + 1f);
		Assert.False(Deals.IsActiveAndAvailable);
	}

	[Fact]
	public void OnlyAPaidPurchaseGivesTheDealAndBothMustBeBought()
	{
		FinishTutorial();
		var state = CIGGameState.Instance;
		Deals.BuyGoldProduct();
		// SceneTest sets unpaid answers, so this purchase grants nothing.
		Assert.Equal(0m, state.GetValue("Gold", 0m));
		Assert.False(Deals.HasBoughtGoldProduct);

		AppStore.AnswerPaidForTest(true);
		Deals.BuyGoldProduct();
		// The gold product gives 50 gold and 300 XP, which brings the level to 3.
		Assert.Equal(50m, state.GetValue("Gold", 0m));
		Assert.Equal(300m, state.GetValue("XP", 0m));
		Assert.Equal(3, state.Level);
		Assert.True(Deals.IsActiveAndAvailable);

		Deals.BuyCashProduct();
		Assert.False(Deals.IsActiveAndAvailable);
	}

	[Fact]
	public void CountdownResumesAfterARestartAndEndsForGoodOnceOver()
	{
		FinishTutorial();
		// After one hour and a restart, 28800 − 3600 = 25200 seconds remain.
		Frames(1, 3600f);
		Restart();
		Assert.True(Deals.IsActiveAndAvailable);
		Assert.Equal(EightHours - 3600f, Deals.TimeRemainingSeconds, 0);

		var storage = StorageController.GameRoot.GetStorageDict("StarterDealsManager");
		// Moving the start time nine hours back puts it past the eight-hour window; after the
		// restart one frame runs before the deal reports ended, and a further restart keeps it
		// ended.
		storage.Set("startTimeStampTicks", AntiCheatDateTime.UtcNow.AddHours(-9).Ticks);
		Restart();
		Frames(1);
		Assert.False(Deals.IsActiveAndAvailable);
		Restart();
		Assert.False(Deals.IsActiveAndAvailable);
	}

	[Fact]
	public void PopupFillsBothCardsAndClosesWhenTheDealsEnd()
	{
		FinishTutorial();
		PopupManager.Instance.RequestPopup(new StarterDealsPopupRequest());
		var popup = PopupManager.Instance.TopPopup;
		var gold = Host.Get<StarterDealItem>(popup, "_goldItem");
		string Label(object owner, string field) => Host.Get<LocalizedText>(owner, field).Text;

		// Opening the popup logs the cash view before the gold view.
		Assert.Equal(new[] { "iap_viewed:starter_cash", "iap_viewed:starter_gold" }, AnalyticsService.Events);
		Assert.Equal("5000", Label(Host.Get<StarterDealItem>(popup, "_cashItem"), "_amountLabel"));
		Assert.Equal(new[] { "50", "+2", "2 levels", "$1.99" }, new[] { Label(gold, "_amountLabel"), Label(gold, "_bonusAmountLabel"), Label(gold, "_bonusTextLabel"), Label(gold, "_priceLabel") });
		// No time has passed, so the timer shows the full eight hours.
		Assert.Equal("8:00:00", Label(popup, "_timerLabel"));

		AppStore.AnswerPaidForTest(true);
		((StarterDealsPopup)popup).OnGoldIAPClicked();
		// After the gold purchase, its buy button is hidden and its background button is disabled.
		Assert.False(Host.Get<GameObject>(gold, "_button").activeSelf);
		Assert.False(Host.Get<UnityEngine.UI.Button>(gold, "_backgroundButton").interactable);

		Deals.BuyCashProduct();
		// Buying the cash product ends the deals, and the popup is gone after two frames.
		Frames(2);
		Assert.False(PopupManager.Instance.IsShowingPopup);
	}
}
