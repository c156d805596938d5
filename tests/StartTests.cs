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
}
