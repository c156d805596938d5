using AnalyticsSdk;
using AppStoreSdk;
using CIG;
using CIG.Translation;
using NativePlugin;
using UnityEngine;
using UnityEngine.UI;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on an empty scene, empty storage and no events; frames run through the engine
/// stand-in.
/// </summary>
public abstract class SceneTest
{
	protected SceneTest()
	{
		Host.Reset();
		StorageController.GameRoot.InternalDictionary.Clear();
		StorageController.ForeverRoot.InternalDictionary.Clear();
		AnalyticsService.Events.Clear();
		NativeBindings.ScheduledNotifications.Clear();
		AppStore.AnswerPaidForTest(false);
	}

	protected static T Add<T>(params object[] data) where T : Component
	{
		return DemoScene.Add<T>(data);
	}

	/// <summary>
	/// Builds the example's scene and runs the first frame, in which CIGApp starts the game.
	/// </summary>
	protected static void StartGame()
	{
		DemoScene.Build();
		Frames(1);
	}

	/// <summary>
	/// Starts the game again on the storage kept so far.
	/// </summary>
	protected static void Restart()
	{
		Host.Reset();
		StartGame();
	}

	protected static string DialogText => Host.Get<LocalizedText>(CIGTutorialManager.Instance.Dialog, "_text").Text;

	protected static void ContinueTutorial()
	{
		Host.Get<Button>(CIGTutorialManager.Instance.Dialog, "_continueButton").onClick.Invoke();
	}

	protected static void Frames(int count, float step = 0.1f)
	{
		for (var i = 0; i < count; i++)
			Host.Frame(step);
	}
}
