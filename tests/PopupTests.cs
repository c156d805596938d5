/*
 * Tests the popup queue on a fully started game: each test builds the scene in its constructor,
 * sends popup requests, and checks which popup is on top, which HUD regions and modal background
 * are active, and which analytics events were logged. CloseTop clicks close on the top popup and
 * then runs two frames, because the next queued popup only appears once those frames have run.
 */
using System.Collections.Generic;
using System.Linq;
using AnalyticsSdk;
using CIG;
using UnityEngine;
using Xunit;

public class PopupTests : SceneTest
{
	private readonly PopupManager _popups;

	public PopupTests()
	{
		StartGame();
		_popups = PopupManager.Instance;
	}

	private void CloseTop()
	{
		_popups.TopPopup.OnCloseClicked();
		// Two frames let the close finish, so the next queued popup can take the top.
		Frames(2);
	}

	[Fact]
	public void SettingsRequestHidesItsHudRegionsBehindTheModalBackgroundUntilClosed()
	{
		// Private fields are read by name through Host.Get, so renaming _hudRegionUpdater,
		// _regions or _modalBackground breaks these tests.
		var regions = Host.Get<GameObject[]>(Host.Get<HUDRegionUpdater>(_popups, "_hudRegionUpdater"), "_regions");
		var background = Host.Get<ModalBackground>(_popups, "_modalBackground").gameObject;

		_popups.RequestPopup(new SettingsPopupRequest());

		Assert.True(_popups.IsShowingPopupOfType<SettingsPopup>());
		Assert.True(_popups.TopPopup.gameObject.activeSelf);
		// While settings is open only these three regions stay active, listed in the order of the
		// _regions array.
		Assert.Equal(new[] { "Level", "CurrencyBars", "PopulationBars" }, regions.Where(r => r.activeSelf).Select(r => r.name));
		Assert.True(background.activeSelf);

		var popup = _popups.TopPopup;
		CloseTop();
		Assert.False(popup.gameObject.activeSelf);
		Assert.All(regions, r => Assert.True(r.activeSelf));
		Assert.False(background.activeSelf);
		// Assert.Single with a value checks that exactly one "screen_view:none" event was logged.
		Assert.Single(AnalyticsService.Events, "screen_view:none");
	}

	[Fact]
	public void QueuedRequestsWaitForTheCloseTweenAndFirstInQueueGoesAhead()
	{
		_popups.RequestPopup(new SettingsPopupRequest());
		_popups.RequestPopup(new PromoPopupRequest());
		// The asserts below give the order: reward on top at once, settings after the reward
		// closes, nothing until two frames pass, then shop, then promo.
		_popups.RequestPopup(new ReceiveRewardPopupRequest(new Reward(), false));
		Assert.IsType<ReceiveRewardPopup>(_popups.TopPopup);
		_popups.RequestPopup(new ShopPopupRequest(CIGEnums.ShopMenuTabs.Chests, true, true));

		CloseTop();
		Assert.IsType<SettingsPopup>(_popups.TopPopup);
		_popups.TopPopup.OnCloseClicked();
		// IsShowingPopup turns false right after the close click, and the shop only appears after
		// the frames.
		Assert.False(_popups.IsShowingPopup);
		Frames(2);
		Assert.IsType<ShopPopup>(_popups.TopPopup);
		CloseTop();
		Assert.IsType<PromoPopup>(_popups.TopPopup);
	}

	[Fact]
	public void InvalidRequestIsSkippedAndCloseAllEmptiesTheQueue()
	{
		_popups.RequestPopup(new SettingsPopupRequest());
		// This request is not valid before the initial tutorial finishes, so it is skipped and
		// promo follows settings.
		_popups.RequestPopup(new StarterDealsPopupRequest());
		_popups.RequestPopup(new PromoPopupRequest());
		CloseTop();
		Assert.IsType<PromoPopup>(_popups.TopPopup);

		_popups.RequestPopup(new LeaderboardsPopupRequest());
		// Closing all also drops the queued leaderboards request, so after two frames nothing is
		// shown and TopPopup is null.
		_popups.CloseAllPopups(true);
		Frames(2);
		Assert.False(_popups.IsShowingPopup);
		Assert.Null(_popups.TopPopup);
	}

	[Fact]
	public void RequestForAnUnregisteredPopupLogsAnError()
	{
		var errors = new List<string>();
		// Each log line is stored as "type message", so an error reads "Error ...".
		Application.logMessageReceived += (message, trace, type) => errors.Add(type + " " + message);

		_popups.RequestPopup(new PopupRequest(typeof(Popup), true, true, true, false, CIGEnums.HUDRegionType.None));

		Assert.Contains("Error Can't find popup of type Popup", errors);
		Assert.False(_popups.IsShowingPopup);
	}
}
