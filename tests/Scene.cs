using AnalyticsSdk;
using AppStoreSdk;
using CIG;
using NativePlugin;
using UnityEngine;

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

	/// <summary>
	/// A component on its own GameObject, its scene data (field, value pairs) set before it wakes.
	/// </summary>
	protected static T Add<T>(params object[] data) where T : Component
	{
		var gameObject = new GameObject(typeof(T).Name);
		gameObject.SetActive(false);
		var component = gameObject.AddComponent<T>();
		for (var i = 0; i < data.Length; i += 2)
			Host.Set(component, (string)data[i], data[i + 1]);
		gameObject.SetActive(true);
		return component;
	}

	protected static void Frames(int count, float step = 0.1f)
	{
		for (var i = 0; i < count; i++)
			Host.Frame(step);
	}
}
