/*
 * Walks the initial tutorial through CIGTutorialManager's dialog, comparing its text with
 * translated localization keys. Three continues finish the tutorial, raise TutorialFinishedEvent
 * once with Initial, and keep it finished after Restart. The dialog hides while a popup is open,
 * and a fresh InitialTutorial starts again at the first text.
 */
using System.Collections.Generic;
using CIG;
using CIG.Translation;
using UnityEngine;
using Xunit;

public class TutorialTests : SceneTest
{
	public TutorialTests()
	{
		StartGame();
	}

	private static TutorialDialog Dialog => CIGTutorialManager.Instance.Dialog;

	[Fact]
	public void InitialTutorialShowsItsDialogsInTurnThenFinishes()
	{
		var finished = new List<CIGEnums.TutorialType>();
		// The method group adds each finished tutorial type to the list.
		CIGTutorialManager.Instance.TutorialFinishedEvent += finished.Add;

		Assert.Equal(Localization.Key("tutorial.initial.1").Translate(), DialogText);
		ContinueTutorial();
		Assert.Equal(Localization.Key("tutorial.initial.2").Translate(), DialogText);
		ContinueTutorial();
		ContinueTutorial();

		Assert.False(Dialog.gameObject.activeSelf);
		Assert.True(CIGTutorialManager.Instance.InitialTutorialFinished);
		Assert.Equal(new[] { CIGEnums.TutorialType.Initial }, finished);

		Restart();
		Assert.True(CIGTutorialManager.Instance.InitialTutorialFinished);
		Assert.False(Dialog.gameObject.activeSelf);
	}

	[Fact]
	public void DialogWaitsWhileAPopupIsOpen()
	{
		ContinueTutorial();
		PopupManager.Instance.RequestPopup(new SettingsPopupRequest());
		// The open popup hides the dialog; closing it without running frames shows the dialog
		// again at the second text, so progress is kept.
		Assert.False(Dialog.gameObject.activeSelf);

		PopupManager.Instance.TopPopup.OnCloseClicked();
		Assert.True(Dialog.gameObject.activeSelf);
		Assert.Equal(Localization.Key("tutorial.initial.2").Translate(), DialogText);
	}

	[Fact]
	public void BeginAgainStartsAtTheFirstDialog()
	{
		// A separate tutorial with a new StorageDictionary and null arguments; calling Begin again
		// after a continue goes back to the first text.
		var tutorial = new InitialTutorial(new StorageDictionary(), CIGTutorialManager.Instance, null, null, PopupManager.Instance);
		tutorial.Begin();
		ContinueTutorial();
		tutorial.Begin();

		Assert.Equal(Localization.Key("tutorial.initial.1").Translate(), DialogText);
	}
}
