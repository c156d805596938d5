/*
 * Checks a first start and a restart. The first run counts one play and shows the opening tutorial
 * dialog. After three continues and a gold grant, Restart reloads from the save, and the play
 * count, the finished tutorial, the starter-deal start ticks, the decimal gold and the user key
 * all come back.
 */
using CIG;
using Xunit;

public class StartTests : SceneTest
{
	[Fact]
	public void StartedGameShowsTheFirstTutorialDialogAndOpensARequestedPopup()
	{
		StartGame();

		Assert.Equal(1, CIGGameStats.Instance.NumberOfTimesPlayed);
		Assert.Equal("Welcome, mayor! This island is yours to build on.", DialogText);
		PopupManager.Instance.RequestPopup(new SettingsPopupRequest());
		Assert.True(PopupManager.Instance.IsShowingPopupOfType<SettingsPopup>());
	}

	[Fact]
	public void QuitGameStartsAgainFromItsSaveWithEachValueOfItsStoredType()
	{
		StartGame();
		for (var i = 0; i < 3; i++)
			ContinueTutorial();
		// A fractional amount, 12.5, checks that decimal values survive the save.
		CIGGameState.Instance.GiveCurrencies(DemoScene.Gold(12.5m));
		var userKey = Device.UserKey;
		var deals = StorageController.GameRoot.GetStorageDict("StarterDealsManager");
		var startTicks = deals.Get("startTimeStampTicks", 0L);

		Restart();
		// NotSame shows the dictionary was loaded again from the file, not kept in memory.
		Assert.NotSame(deals, StorageController.GameRoot.GetStorageDict("StarterDealsManager"));
		Assert.Equal(2, CIGGameStats.Instance.NumberOfTimesPlayed);
		Assert.False(CIGTutorialManager.Instance.Dialog.gameObject.activeSelf);
		Assert.True(StarterDealsManager.Instance.IsActiveAndAvailable);
		Assert.Equal(startTicks, StorageController.GameRoot.GetStorageDict("StarterDealsManager").Get("startTimeStampTicks", 0L));
		Assert.Equal(12.5m, CIGGameState.Instance.GetValue("Gold", 0m));
		Assert.Equal(userKey, Device.UserKey);
	}
}
