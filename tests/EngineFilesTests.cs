/*
 * Tests small engine helpers: string hashing, enabling and disabling by platform, long press, and
 * the FPS counter. Add sets the named private fields, and the expectations show the scene running
 * as Android.
 */
using System.Reflection;
using CIG.Extensions;
using IXBERO.Core;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using Xunit;

public class EngineFilesTests : SceneTest
{
	[Fact]
	public void HashesAsciiAndTurnsOtherCharactersIntoQuestionMarks()
	{
		Assert.Equal("A9993E364706816ABA3E25717850C26C9CD0D89D", "abc".ToHashedString());
		// Non-ASCII characters hash as '?', so "éb" and "?b" give the same hash.
		Assert.Equal("?b".ToHashedString(), "éb".ToHashedString());
	}

	[Fact]
	public void EnableOnPlatformFollowsTheAndroidMatch()
	{
		Assert.True(Add<EnableOnPlatform>("_enableOn", PlatformActive.Platform.Android).gameObject.activeSelf);
		Assert.False(Add<EnableOnPlatform>("_enableOn", PlatformActive.Platform.IOS).gameObject.activeSelf);
	}

	[Fact]
	public void DisableOnPlatformDeactivatesOrDestroysOnAMatchOnly()
	{
		Assert.False(Add<DisableOnPlatform>("DisableOn", PlatformActive.Platform.Android).gameObject.activeSelf);
		Assert.True(Add<DisableOnPlatform>("DisableOn", PlatformActive.Platform.IOS, "_destroy", true).gameObject.activeSelf);
		var destroyed = Add<DisableOnPlatform>("DisableOn", PlatformActive.Platform.Android, "_destroy", true);
		// The stub's == makes a destroyed GameObject equal null.
		Assert.True(destroyed.gameObject == null);
	}

	[Fact]
	public void LongPressFiresOnceWhenHeldPastTheThreshold()
	{
		var press = Add<LongPress>();
		var fired = 0;
		Host.Get<UnityEvent>(press, "_onPress").AddListener(() => fired++);

		((IPointerDownHandler)press).OnPointerDown(new PointerEventData());
		// Holding for 25 frames fires once; releasing after 5 frames fires nothing.
		Frames(25);
		Assert.Equal(1, fired);

		((IPointerDownHandler)press).OnPointerDown(new PointerEventData());
		Frames(5);
		((IPointerUpHandler)press).OnPointerUp(new PointerEventData());
		Frames(10);
		Assert.Equal(1, fired);
	}

	[Fact]
	public void FpsCounterMeasuresTheFrameRateAndIsCreatedOnce()
	{
		FPSCounter.Create();
		var instance = typeof(FPSCounter).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static);
		var counter = (FPSCounter)instance.GetValue(null);
		// A second Create must keep the first instance.
		FPSCounter.Create();
		Assert.Same(counter, instance.GetValue(null));

		// Ten frames of 0.02 s must measure 50 fps, checked to one decimal place.
		Frames(10, 0.02f);
		Assert.Equal(50f, Host.Get<float>(counter, "_fps"), 1);
	}
}
