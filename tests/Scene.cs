using System;
using System.IO;
using AnalyticsSdk;
using AppStoreSdk;
using CIG;
using CIG.Translation;
using NativePlugin;
using UnityEngine;
using UnityEngine.UI;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on an empty scene, an empty data folder of its own and no events; frames run
/// through the engine stand-in.
/// </summary>
public abstract class SceneTest
{
	protected SceneTest()
	{
		Host.Reset();
		var data = Path.Combine(AppContext.BaseDirectory, "data");
		Environment.SetEnvironmentVariable(Host.DataPathSetting, data);
		if (Directory.Exists(data))
			Directory.Delete(data, true);
		StorageController.Load();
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
	/// Quits the app, which saves the game, and starts it again on the saved file, as a new run would.
	/// </summary>
	protected static void Restart()
	{
		Application.Quit();
		Host.Reset();
		StorageController.Load();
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
