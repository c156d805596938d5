/*
 * Tests the wheel of fortune minigame and the island overlays and container in a started game,
 * each test getting a fresh one from the constructor. Private fields are read by name through
 * Host.Get.
 */
using System.Collections.Generic;
using CIG;
using CIG.Translation;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MinigameAndIslandTests : SceneTest
{
	public MinigameAndIslandTests()
	{
		StartGame();
	}

	[Fact]
	public void WheelIsBuiltInItsOwnStorageAndPlayableWhenTheCostIsAffordable()
	{
		Assert.True(StorageController.GameRoot.GetStorageDict("MinigamesManager").Contains("WheelOfFortune"));
		// The wheel becomes playable only once 10 gold is given.
		Assert.False(MinigamesManager.Instance.CanPlay);
		CIGGameState.Instance.GiveCurrencies(DemoScene.Gold(10));
		Assert.True(MinigamesManager.Instance.CanPlay);
	}

	[Fact]
	public void CollectButtonFollowsInteractabilityAndShowsTheRewardIcon()
	{
		var button = Add<WheelOfFortuneCollectButton>();
		var tweener = Host.Get<Tweening.Tweener>(button, "_iconTweener");
		// SetInteractable must switch the button, the rays and the icon tweener together.
		button.SetInteractable(true);
		Assert.True(Host.Get<Button>(button, "_button").interactable);
		Assert.True(Host.Get<GameObject>(button, "_rays").activeSelf);
		Assert.True(tweener.IsPlaying);
		button.SetInteractable(false);
		Assert.False(Host.Get<GameObject>(button, "_rays").activeSelf);
		Assert.False(tweener.IsPlaying);

		Sprite Icon(LanvoRix.Currencies reward)
		{
			button.SetReward(reward);
			return Host.Get<Image>(button, "_icon").sprite;
		}
		// A null reward shows a question mark, an empty one a red cross, and gold the medium gold
		// sprite.
		Assert.Same(UISpriteAssetCollection.Instance.GetAsset(CIGEnums.UISpriteType.QuestionMark), Icon(null));
		Assert.Same(UISpriteAssetCollection.Instance.GetAsset(CIGEnums.UISpriteType.RedCross), Icon(new LanvoRix.Currencies()));
		Assert.Same(CurrencySpriteAssetCollection.Instance.GetCurrencySprite("Gold", CIGEnums.CurrencySpriteSize.Medium), Icon(DemoScene.Gold(5)));
	}

	[Fact]
	public void IslandButtonsTakeTheirEnabledAndActiveFlagsAndCallTheirActions()
	{
		var overlay = Add<IslandButtonsOverlay>();
		var called = new List<string>();
		// The flags expected are info enabled and shown, open disabled and hidden, unlock disabled
		// but shown, and move enabled but hidden.
		overlay.Initialize(true, () => called.Add("info"), false, () => called.Add("open"), false, true, () => called.Add("unlock"), true, false, () => called.Add("move"));
		Button Button(string field) => Host.Get<Button>(Host.Get<OverlayButton>(overlay, field), "_button");
		bool Active(string field) => Host.Get<OverlayButton>(overlay, field).gameObject.activeSelf;

		Assert.Equal(new[] { true, false, false, true }, new[] { Button("_infoButton").interactable, Button("_openButton").interactable, Button("_unlockButton").interactable, Button("_moveButton").interactable });
		Assert.Equal(new[] { true, false, true, false }, new[] { Active("_infoButton"), Active("_openButton"), Active("_unlockButton"), Active("_moveButton") });
		Button("_infoButton").onClick.Invoke();
		// onClick is invoked directly, so the unlock action runs even though its button is not
		// interactable.
		Button("_unlockButton").onClick.Invoke();
		Assert.Equal(new[] { "info", "unlock" }, called);
	}

	[Fact]
	public void IslandInfoAddsOneViewPerSurfaceEachCall()
	{
		var overlay = Add<IslandInfoOverlay>();
		var surfaces = new List<SurfaceTypeInfo>
		{
			DemoScene.Data<SurfaceTypeInfo>("_surfaceType", (SurfaceType)1, "_percentage", 40f),
			DemoScene.Data<SurfaceTypeInfo>("_surfaceType", (SurfaceType)2, "_percentage", 60f)
		};
		var parent = Host.Get<RectTransform>(overlay, "_surfaceTypeInfoParent");

		// Surface type 2 is expected as the label "2" and its 60 as "60%".
		overlay.Initialize(surfaces);
		var view = parent.GetChild(1).gameObject.GetComponent<SurfaceTypeInfoView>();
		Assert.Equal("2", Host.Get<LocalizedText>(view, "_surfaceTypeLabel").Text);
		Assert.Equal("60%", Host.Get<LocalizedText>(view, "_percentageLabel").Text);
		// A second call adds two more views without clearing the first two, giving 4.
		overlay.Initialize(surfaces);
		Assert.Equal(4, parent.childCount);
	}

	[Fact]
	public void IslandContainerBuildsTheCurrentIslandUnderItself()
	{
		var container = Add<IslandContainer>();

		// Adding the container must build only Island0 under it.
		Assert.Equal(1, container.transform.childCount);
		Assert.Equal("Island0", container.transform.GetChild(0).gameObject.name);
	}
}
