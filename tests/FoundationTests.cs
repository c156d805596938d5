/*
 * Tests colorized translation, island state setup and change events, play-time counting with
 * session analytics, and asset collection lookup. CountingIslandState counts its new-game setups
 * and stores one house in each.
 */
using System.Collections.Generic;
using System.Globalization;
using AnalyticsSdk;
using CIG;
using CIG.Translation;
using LanvoRix;
using UnityEngine;
using Xunit;

public class FoundationTests : SceneTest
{
	private class CountingIslandState : IslandState
	{
		public int NewGames;

		protected override void OnNewGameState()
		{
			NewGames++;
			SetValue("houses", 1);
		}
	}

	[Fact]
	public void ColorizedStringWrapsTheTranslationInAColorTag()
	{
		var red = new ColorizedString(Localization.Key("building"), new Color(1f, 0f, 0f));
		Assert.Equal("<color=#FF0000>Building</color>", red.Translate());

		var culture = CultureInfo.CurrentUICulture;
		// Under Arabic UI culture the expected text is the mirrored tag; the culture is restored
		// in finally so later tests run in the old one.
		CultureInfo.CurrentUICulture = new CultureInfo("ar");
		try
		{
			Assert.Equal(">/color< Building >color=#FF0000<", red.Translate());
		}
		finally
		{
			CultureInfo.CurrentUICulture = culture;
		}
	}

	[Fact]
	public void IslandStateStartsANewGameOnceAndReportsOldThenNewValues()
	{
		var state = Add<CountingIslandState>();
		var storage = new StorageDictionary();
		var changes = new List<object>();
		state.ValueChanged += (key, oldValue, newValue) => changes.Add(oldValue + ">" + newValue);

		state.Initialize(storage);
		// The second Initialize with the same storage must not start a new game again.
		state.Initialize(storage);
		state.SetValue("houses", 2);

		Assert.Equal(1, state.NewGames);
		// The first change reads as ">1" because its old value is null, which concatenates as
		// empty.
		Assert.Equal(new object[] { ">1", "1>2" }, changes);
	}

	[Fact]
	public void GameStateCountsPlayTimeAndSendsSessionEvents()
	{
		Add<CIGGameStats>().Initialize();
		var state = Add<CIGGameState>();
		state.Initialize();
		var ticks = 0;
		state.SecondsPlayedChangedEvent += () => ticks++;

		Frames(12, 1f);
		Assert.Equal(1, ticks);
		// After 62 seconds one minute is counted and the first session's one-minute events are
		// sent.
		Frames(50, 1f);
		Assert.Equal(1L, state.TotalMinutesPlayed);
		Assert.Equal(new[] { "session_length:1", "session1_1min" }, AnalyticsService.Events);

		// At 302 seconds one five-minute session is counted.
		Frames(240, 1f);
		Assert.Equal(1L, state.TotalFiveMinuteSessions);
		Assert.Contains("session_length:5", AnalyticsService.Events);
		Assert.Contains("session1_5min", AnalyticsService.Events);
	}

	[Fact]
	public void SecondSessionSendsItsOwnThresholdEvents()
	{
		var stats = Add<CIGGameStats>();
		stats.Initialize();
		// Initializing the stats twice makes this count as session 2.
		stats.Initialize();
		Add<CIGGameState>().Initialize();

		Frames(61, 1f);
		Assert.Equal(new[] { "session_length:1", "session2_1min" }, AnalyticsService.Events);
	}

	[Fact]
	public void AssetCollectionGivesEachAssetAndAllOfThem()
	{
		var collection = Add<WalkerBalloonAssetCollection>();
		var first = new WalkerBalloonData();
		var second = new WalkerBalloonData();
		var assets = Host.Get<WalkerBalloonAssetCollection.WalkerBalloons>(collection, "_assets");
		assets.Add((CIGEnums.WalkerBalloonType)0, first);
		assets.Add((CIGEnums.WalkerBalloonType)1, second);

		Assert.Same(second, WalkerBalloonAssetCollection.Instance.GetAsset((CIGEnums.WalkerBalloonType)1));
		// GetAllAssets is expected in the order the assets were added.
		Assert.Equal(new[] { first, second }, collection.GetAllAssets());
	}
}
