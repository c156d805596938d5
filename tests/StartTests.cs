using CIG;
using Xunit;

public class StartTests : SceneTest
{
	[Fact]
	public void StartedGameShowsTheFirstTutorialDialogAndOpensARequestedPopup()
	{
		DemoScene.Build();
		Frames(1);

		Assert.Equal(1, CIGGameStats.Instance.NumberOfTimesPlayed);
		Assert.Equal("Welcome, mayor! This island is yours to build on.", DialogText);
		PopupManager.Instance.RequestPopup(new SettingsPopupRequest());
		Assert.True(PopupManager.Instance.IsShowingPopupOfType<SettingsPopup>());
	}
}
