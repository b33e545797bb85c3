/*
 * Plays the MainMenu scene through the player loop to check ad setup and the remove-ads purchase,
 * mode selection, the store, mail and rating links, the exit dialog and the career level strip.
 * Android-only behaviour is reached by setting Application.platform, since Play starts each test
 * on LinuxPlayer with empty PlayerPrefs. Log() returns only what was written since its last call.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
	[Fact]
	public void MainMenuSetsUpAdsUnlessRemoved_AndHidesRemoveAdsOnceStored()
	{
		Load("MainMenu");
		Assert.Contains("MoPubAds init banner", Log());
		Assert.True(GameConstants.isAdsEnabled);
		Assert.True(Shown("RemoveAdsButton"));
		// Storing the flag hides the button on the next frame; the reload then skips the banner
		// and leaves ads off.
		PlayerPrefs.SetInt("removeads", 1);
		PlayerLoop.Frame();
		Assert.False(Shown("RemoveAdsButton"));

		Load("MainMenu");
		Assert.DoesNotContain("MoPubAds init banner", Log());
		Assert.False(GameConstants.isAdsEnabled);
		Assert.False(Shown("RemoveAdsButton"));
	}

	[Fact]
	public void PlayOpensModeSelection_AndBackReturns()
	{
		Load("MainMenu");
		Click("PlayButton");
		Assert.False(Shown("PlayButton"));
		Assert.True(Shown("CareerModeButton"));
		Click("BackButton");
		Assert.True(Shown("PlayButton"));
		Assert.False(Shown("CareerModeButton"));
	}

	[Fact]
	public void MoreAppsAndFeedbackOpenTheStoreAndMail_RateUsOnlyOnAndroid()
	{
		Load("MainMenu");
		Click("MoreButton");
		Assert.Contains("OpenURL market://search?q=pub:example", Log());
		Click("FeedbackButton");
		Assert.Contains("OpenURL mailto:support@example.com", Log());
		// Off Android, rate us opens nothing since the last log read; on Android it opens the
		// store.
		Click("RateUsButton");
		Assert.DoesNotContain("OpenURL", Log());
		Application.platform = RuntimePlatform.Android;
		Click("RateUsButton");
		Assert.Contains("OpenURL market://", Log());
	}

	[Fact]
	public void RemoveAdsAndRestore_UnpaidKeepAds_PaidStoresTheFlagAndHidesTheButton()
	{
		Load("MainMenu");
		Click("RemoveAdsButton", "RestoreAdsButton");
		Assert.Equal(0, PlayerPrefs.GetInt("removeads"));
		Assert.True(GameConstants.isAdsEnabled);
		Assert.True(Shown("RemoveAdsButton"));

		// Once the store answers paid, one press stores removeads and turns ads off, and the
		// button goes on the next frame.
		PurchaseHandler.storeAnswersPaid = true;
		Click("RemoveAdsButton");
		Assert.Equal(1, PlayerPrefs.GetInt("removeads"));
		Assert.False(GameConstants.isAdsEnabled);
		PlayerLoop.Frame();
		Assert.False(Shown("RemoveAdsButton"));
	}

	[Fact]
	public void EscapeShowsTheExitDialog_NoClosesIt_YesQuits_AndroidCreatesTheNativeDialog()
	{
		Load("MainMenu");
		// The native exit dialog is created on load only on Android; elsewhere Escape shows the
		// scene's dialog with an interstitial.
		Assert.DoesNotContain("CreateExitDialog", Log());
		PlayerLoop.Key(KeyCode.Escape);
		Assert.True(Shown("ExitDialog"));
		Assert.Contains("MoPubAds show interstitial-on-start", Log());
		Click("NoButton");
		Assert.False(Shown("ExitDialog"));
		PlayerLoop.Key(KeyCode.Escape);
		Click("YesButton");
		Assert.True(Application.quitRequested);

		Application.platform = RuntimePlatform.Android;
		Load("MainMenu");
		Assert.Contains("CreateExitDialog", Log());
	}

	[Fact]
	public void CareerOpensLevelSelectionWithAnInterstitial_FreeStartsTheGameInFreeMode()
	{
		Load("MainMenu");
		Click("PlayButton");
		Log();
		Click("CareerModeButton");
		Assert.True(Shown("LevelStrip"));
		Assert.Contains("MoPubAds show interstitial-on-start", Log());
		Assert.Equal(GameMode.CareerMode, GameConstants.CurrentGameMode);

		Load("MainMenu");
		// The Game scene is in place only after one more frame.
		Click("PlayButton", "FreeModeButton");
		PlayerLoop.Frame();
		Assert.Equal("Game", Application.loadedLevelName);
		Assert.Equal(GameMode.FreeMode, GameConstants.CurrentGameMode);
		Assert.Contains("MoPubAds hide banner", Log());
	}

	static void OpenLevelSelection()
	{
		Load("MainMenu");
		Click("PlayButton", "CareerModeButton");
	}

	[Fact]
	public void LevelSelection_OpenLevelsSelect_LockedOnesShowTheDialog_FlyAndBack()
	{
		// With unlockedlevels 1, a tap at x 20 selects index 1; a tap at x 30 hits a locked level,
		// keeps levelNo at 1, and Fly then stays on the menu.
		PlayerPrefs.SetInt("unlockedlevels", 1);
		OpenLevelSelection();
		PlayerLoop.Tap(20, 0);
		Assert.Equal(1, GameConstants.levelNo);
		Assert.Equal("Level2", GameObject.Find("Hover").transform.parent.name);
		Assert.Equal("2", GameObject.Find("Level_Image").GetComponent<SpriteRenderer>().sprite.name);

		PlayerLoop.Tap(30, 0);
		Assert.True(Shown("LockedDialog"));
		Assert.Equal(1, GameConstants.levelNo);
		Click("FlyButton");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Click("LockedDialogOkButton");
		Assert.False(Shown("LockedDialog"));

		Click("BackButton");
		Assert.True(Shown("CareerModeButton"));
		Click("CareerModeButton", "FlyButton");
		PlayerLoop.Frame();
		Assert.Equal("Game", Application.loadedLevelName);
	}

	[Fact]
	public void DragScrollsTheStripWithinItsBounds_AndSelectsNothing()
	{
		OpenLevelSelection();
		Transform strip = GameObject.Find("LevelStrip").transform;
		// A drag scrolls the strip without selecting; the asserts put its ends at -178 and -100,
		// where longer drags stop.
		PlayerLoop.Drag(100, 60, 0);
		Assert.Equal(-140, strip.position.x, 3);
		Assert.Equal(0, GameConstants.levelNo);
		Assert.Null(GameObject.Find("Hover").transform.parent.GetComponent<Level>());
		PlayerLoop.Drag(100, 0, 0);
		Assert.Equal(-178, strip.position.x, 3);
		PlayerLoop.Drag(0, 200, 0);
		Assert.Equal(-100, strip.position.x, 3);
	}
}
