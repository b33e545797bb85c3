/*
 * Plays the Game scene through the player loop to check career levels from briefing to result, the
 * countdown, crashes, pausing, moving on to the next level, the rating dialog, cameras, radar,
 * free flight and a few public calls. The tests rely on Play's helpers: Fly loads a career level
 * and presses Fly, Pass and Enter send trigger collisions to the player, and Complete finishes a
 * level and waits for the result. Times come from whole 0.1 s frames, so Run(2) is twenty frames
 * and two seconds at time scale 1. PlayerPrefs start empty for each test, so stored totals count
 * only that test's completions.
 */
using System;
using System.Reflection;
using UnityEngine;
using Xunit;

public class GameTests : Play
{
	/// <summary>
	/// Looked up on every use, so after a Load or Fly it comes from the newly built scene.
	/// </summary>
	static AirCraftHandler Aircraft { get { return Player.GetComponent<AirCraftHandler>(); } }

	[Fact]
	public void Briefing_LevelComesUpAtItsPath_CaptionTypesOut_FlyStartsTheClock()
	{
		// Loaded without Fly, so the briefing is still up; levelNo is zero-based, so 2 shows as
		// "Level 3" and the aircraft starts at paths[2].
		GameConstants.CurrentGameMode = GameMode.CareerMode;
		GameConstants.levelNo = 2;
		Load("Game");
		Assert.Equal(Aircraft.paths[2].position.x, Player.transform.position.x);
		Assert.Equal("Level 3", Text("Objective"));
		Assert.True(Shown("Mission3"));
		// Eight seconds let the objective caption type out; until Fly is pressed the pause button
		// stays hidden and the rigidbody stays kinematic.
		PlayerLoop.Run(8);
		Assert.StartsWith(" Fly through the rings", Text("ObjectiveText"));
		Assert.False(Shown("PauseButton"));
		Assert.True(Player.rigidbody.isKinematic);

		Click("FlyButton");
		Assert.False(Shown("ObjectiveBackGround"));
		Assert.False(Shown("Objective"));
		Assert.True(Shown("PauseButton"));
		Assert.False(Player.rigidbody.isKinematic);
		// The clock starts only when Fly is pressed and reads 4:60, not 5:00; two seconds of
		// frames bring it to 4:58.
		Assert.Equal("4:60", Text("Text_Time"));
		PlayerLoop.Run(2);
		Assert.Equal("4:58", Text("Text_Time"));
	}

	[Fact]
	public void Hurdles_InOrderScore_FreeAndLandingZonesDoNotFail_OutOfOrderFails()
	{
		// Passing the tag -3 and 5 hurdles on level 6 does not end the game, and the ordered 1, 2,
		// 3 run then completes it for 95 coins.
		Fly(6);
		Pass(-3, 5);
		Assert.False(GameConstants.isGameOver);
		Complete(1, 2, 3);
		Assert.Equal("95", Text("Over_Text_Coins"));

		Fly(0);
		// Clears the log, so the next read holds only this failure's output and its single
		// interstitial line.
		Log();
		Pass(1, 3);
		PlayerLoop.Run(3);
		Assert.Equal("Level Failed", Text("Text_Caption"));
		Assert.Single(Log().Split('\n'), line => line.Contains("show interstitial"));
		Assert.False(Shown("Over_NextButton"));
	}

	[Fact]
	public void RingCollection_DropPointAfterTheLastHurdle_CompletesTheLevel()
	{
		// On level 0 the drop point shows only after the first tag 2 hurdle; the second Pass(2)
		// comes after that, and the level still completes.
		Fly(0);
		Assert.False(Shown("DropPoint"));
		Pass(2);
		Assert.True(Shown("DropPoint"));
		Pass(2);
		Enter("DropPoint");
		// With empty PlayerPrefs the 65 coins are the whole stored total, and unlockedlevels goes
		// from its default 0 to 1.
		PlayerLoop.Run(4.5f);
		Assert.Equal("Level Completed", Text("MissionStatsDisplayMessage"));
		PlayerLoop.Run(2);
		Assert.Equal("Level Complete", Text("Text_Caption"));
		Assert.Equal("65", Text("Over_Text_Coins"));
		Assert.Equal("65", Text("Over_Text_Total_Earning"));
		Assert.Equal(1, PlayerPrefs.GetInt("unlockedlevels"));
		Assert.Equal(65, PlayerPrefs.GetInt("totalcoins"));
		Assert.True(Shown("Over_NextButton"));
	}

	[Fact]
	public void JustMove_TheDropPointIsOpenFromTheStart()
	{
		// Level 1 has no hurdles, so Complete() goes straight to the drop point; completing index
		// 1 stores unlockedlevels as 2.
		Fly(1);
		Complete();
		Assert.Equal("Level Complete", Text("Text_Caption"));
		Assert.Equal("50", Text("Over_Text_Coins"));
		Assert.Equal(2, PlayerPrefs.GetInt("unlockedlevels"));
	}

	[Fact]
	public void PickAndDrop_PickPointPicksTheCargo_DropPointCompletes()
	{
		Fly(3);
		Assert.False(Shown("DropPoint"));
		// Entering the pick point shows the rope, turns on the pick camera, moves the aircraft to
		// the pick position's z and reveals the drop point.
		Enter("PickPoint");
		Assert.True(Shown("Rope"));
		Assert.True(GameObject.Find("PickCamera").GetComponent<Camera>().enabled);
		Assert.Equal(GameObject.Find("HelicopterPickPosition").transform.position.z, Player.transform.position.z);
		Assert.True(Shown("DropPoint"));
		Enter("DropPoint");
		// The end dialog is not up after eight seconds but is after nine, the wait Complete uses.
		PlayerLoop.Run(8);
		Assert.False(Shown("Over_NextButton"));
		PlayerLoop.Run(1);
		Assert.Equal("Level Complete", Text("Text_Caption"));
		Assert.Equal("50", Text("Over_Text_Coins"));
	}

	[Fact]
	public void Countdown_FiveMinutes_SixFromLevelFive_TimesUpFails()
	{
		// Level 5 starts at 5:60 and level 0 at 4:60; Fly(0) reloads the scene, so the countdown
		// starts over.
		Fly(5);
		Assert.Equal("5:60", Text("Text_Time"));
		Fly(0);
		// After 299 s the game is still on; the last second ends it with Time's Up, and the
		// failure dialog follows three seconds later.
		PlayerLoop.Run(299);
		Assert.False(GameConstants.isGameOver);
		PlayerLoop.Run(1);
		Assert.Equal("Time's Up", Text("MissionStatsDisplayMessage"));
		PlayerLoop.Run(3);
		Assert.Equal("Level Failed", Text("Text_Caption"));
	}

	[Fact]
	public void Crash_ExplodesAndFails_WithoutNext()
	{
		Fly(0);
		// The explosion, the crash camera and the drag of 50 all appear within the frame Collide
		// runs; after three seconds the crash camera is off, and after three more the explosion
		// clone is gone.
		PlayerLoop.Collide(GameObject.Find("Ground"));
		Assert.True(Shown("Detonator(Clone)"));
		Assert.True(GameObject.Find("CrashCamera").GetComponent<Camera>().enabled);
		Assert.Equal("Crashed", Text("MissionStatsDisplayMessage"));
		Assert.Equal(50, Player.rigidbody.drag);
		PlayerLoop.Run(3);
		Assert.Equal("Level Failed", Text("Text_Caption"));
		Assert.False(Shown("Over_NextButton"));
		Assert.False(GameObject.Find("CrashCamera").GetComponent<Camera>().enabled);
		PlayerLoop.Run(3);
		Assert.False(Shown("Detonator(Clone)"));
	}

	[Fact]
	public void Pause_FreezesTheGame_ResumeRestartAndMenu()
	{
		Fly(0);
		// Frame advances Time.now by FrameLength times timeScale, so at timeScale 0 five seconds
		// of frames leave the clock at 4:60 and bring no scheduled action due.
		Click("PauseButton");
		Assert.Equal(0, Time.timeScale);
		PlayerLoop.Run(5);
		Assert.Equal("4:60", Text("Text_Time"));
		Click("Pause_ResumeButton");
		Assert.False(Shown("GamePauseDialog"));
		PlayerLoop.Run(1);
		Assert.Equal("4:59", Text("Text_Time"));

		Pass(2);
		Enter("DropPoint");
		// Restarting from the pause dialog, even after entering the drop point, sets timeScale
		// back to 1 and returns to the briefing with the tag 2 hurdle back and the game not over.
		Click("PauseButton", "Pause_RestartButton");
		Assert.Equal(1, Time.timeScale);
		Assert.True(Shown("FlyButton"));
		Assert.False(Shown("DropPoint"));
		PlayerLoop.Run(4);
		Assert.False(GameConstants.isGameOver);
		Assert.NotNull(Scenes.NextHurdle(2));
		Log();
		// Going to the menu shows the end-of-gameplay interstitial; MainMenu is in place one frame
		// later.
		Click("FlyButton", "PauseButton", "Pause_MenuButton");
		Assert.Contains("MoPubAds show interstitial-on-gameplay-end", Log());
		PlayerLoop.Frame();
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void Next_SetsUpTheFollowingLevel_TheLastReplays()
	{
		Fly(0);
		Complete(2);
		Click("Over_NextButton");
		Assert.Equal(1, GameConstants.levelNo);
		Assert.True(Shown("FlyButton"));
		Assert.Equal(Aircraft.paths[1].position.x, Player.transform.position.x);
		Assert.True(Shown("Mission2"));

		// Click throws when no active object has the name, so button_notnow being clicked means
		// this test's second completion brings up the rating dialog; Next on the last level, 11,
		// replays it.
		Fly(11);
		Complete(2, 2, 2, 1, 1, 1, 1);
		Click("button_notnow", "Over_NextButton");
		Assert.Equal(11, GameConstants.levelNo);
		Assert.True(Shown("PickPoint"));
	}

	[Fact]
	public void RatingDialog_EverySecondCompletion_LikeItAndNotNow()
	{
		// While the dialog shown after the second completion is up, Next leaves levelNo at 1; only
		// after "like it" does Next move on to 2.
		Application.platform = RuntimePlatform.Android;
		Fly(1);
		Complete();
		Assert.False(Shown("RatingDialog"));
		Fly(1);
		Complete();
		Assert.True(Shown("RatingDialog"));
		Click("Over_NextButton");
		Assert.Equal(1, GameConstants.levelNo);
		Log();
		Click("button_likeit");
		Assert.Contains("OpenURL market://details", Log());
		Assert.False(Shown("RatingDialog"));
		Assert.Equal(-1, PlayerPrefs.GetInt("rateus"));
		Click("Over_NextButton");
		Assert.Equal(2, GameConstants.levelNo);

		PlayerPrefs.SetInt("rateus", 1);
		Fly(1);
		Complete();
		// Escape after this completion leaves no dialog and stores rateus as 0.
		PlayerLoop.Key(KeyCode.Escape);
		Assert.False(Shown("RatingDialog"));
		Assert.Equal(0, PlayerPrefs.GetInt("rateus"));
	}

	[Fact]
	public void CameraButton_SwitchesThroughTheCameras()
	{
		// Each press switches between cameras[0] and cameras[1], starting with cameras[0].
		Fly(0);
		Click("CameraButton");
		Assert.True(Aircraft.cameras[0].enabled);
		Assert.False(Aircraft.cameras[1].enabled);
		Click("CameraButton");
		Assert.False(Aircraft.cameras[0].enabled);
		Assert.True(Aircraft.cameras[1].enabled);
		Click("CameraButton");
		Assert.True(Aircraft.cameras[0].enabled);
	}

	[Fact]
	public void Radar_MarkerFollowsTheAircraft()
	{
		Fly(0);
		Player.transform.position = new Vector3(5, 1, 7);
		Player.transform.eulerAngles = new Vector3(0, 90, 0);
		// One frame is enough for the planeId marker to copy x and z and take the 90 degree yaw as
		// its local z angle.
		PlayerLoop.Frame();
		Transform marker = GameObject.Find("planeId").transform;
		Assert.Equal(5, marker.position.x);
		Assert.Equal(7, marker.position.z);
		Assert.Equal(90, marker.localEulerAngles.z);
	}

	/// <summary>
	/// True when the player's x matches one of the first `paths` paths; Array.IndexOf gives the
	/// first index when a path appears twice.
	/// </summary>
	static bool AtPath(int paths)
	{
		return Array.Exists(Aircraft.paths, p => Array.IndexOf(Aircraft.paths, p) < paths && p.position.x == Player.transform.position.x);
	}

	[Fact]
	public void FreeFlight_RandomSpawn_NoMissionsOrClock_CrashFails_RestartRespawns()
	{
		// Free mode spawns within the first ten paths with no missions, clock or briefing; after a
		// crash and restart the aircraft respawns within the first seven.
		GameConstants.CurrentGameMode = GameMode.FreeMode;
		Load("Game");
		Assert.True(AtPath(10));
		Assert.Empty(Array.FindAll(Aircraft.MissionsArr, m => m.activeSelf));
		Assert.False(Shown("Text_Time"));
		Assert.False(Shown("FlyButton"));
		PlayerLoop.Collide(GameObject.Find("Ground"));
		PlayerLoop.Run(3);
		Assert.Equal("Level Failed", Text("Text_Caption"));
		Assert.False(Shown("Over_NextButton"));
		Click("Over_RestartButton");
		Assert.False(GameConstants.isGameOver);
		Assert.True(AtPath(7));
	}

	[Fact]
	public void Hud_FindsItsCamera_LoadsBothBrakeSprites_TakesThePlayer()
	{
		Fly(0);
		HudCameraScript hud = GameObject.Find("Hud Camera").GetComponent<HudCameraScript>();
		Assert.Same(Player, hud.PlaneModel);
		// Private fields are read by reflection, since none of them has a public accessor.
		foreach (string field in new[] { "brakeNormalSprite", "brakePressedSprite", "cam" })
			Assert.NotNull(typeof(HudCameraScript).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(hud));
	}

	[Fact]
	public void PublicCalls_HelicopterInputs_LevelValues_DisableAdsAndReset()
	{
		Fly(0);
		Aircraft.SetHeliRotation(0.5f);
		Aircraft.SetMovement(1);
		BBHelicopterScript heli = Player.GetComponent<BBHelicopterScript>();
		Assert.Equal(new[] { 0.5f, 0.5f, 1f }, new[] { heli.h, heli.h_2, heli.v });

		// A new MissionLevels answers -1 for index 0; once values are set they are read by index,
		// and one past the end throws.
		MissionLevels levels = new MissionLevels();
		Assert.Equal(-1, levels.GetLevelValue(0));
		levels.levelValues = new[] { 3, 1 };
		Assert.Equal(1, levels.GetLevelValue(1));
		Assert.Throws<IndexOutOfRangeException>(() => levels.GetLevelValue(2));

		GameConstants.DisableAds();
		Assert.Equal(1, PlayerPrefs.GetInt("removeads"));
		Assert.False(GameConstants.isAdsEnabled);
		GameConstants.isGameOver = GameConstants.isCrashed = true;
		GameConstants.Reset();
		Assert.False(GameConstants.isGameOver || GameConstants.isCrashed);
		Assert.Equal(0, GameConstants.totalCoins);
	}

	[Fact]
	public void NextFromJustMoveToRingCollection_DropPointHidden_CompletedOnce()
	{
		// The stored total of 130 is level 1's 50 plus level 2's 80.
		Fly(1);
		Complete();
		Click("Over_NextButton", "FlyButton");
		Assert.Equal(2, GameConstants.levelNo);
		Assert.False(Shown("DropPoint"));
		Complete(2, 2);
		Assert.Equal("80", Text("Over_Text_Coins"));
		Assert.Equal(130, PlayerPrefs.GetInt("totalcoins"));
	}

	[Fact]
	public void TotalEarningKeepsGrowing_AfterNextAndRestart()
	{
		// 65 for level 0 plus 50 for level 1 gives 115; replaying level 1 after restart adds
		// another 50, for 165.
		Fly(0);
		Complete(2);
		Click("Over_NextButton", "FlyButton");
		Complete();
		Assert.Equal("115", Text("Over_Text_Total_Earning"));
		Click("button_notnow", "Over_RestartButton", "FlyButton");
		Complete();
		Assert.Equal(165, PlayerPrefs.GetInt("totalcoins"));
	}

	[Fact]
	public void RatingDialog_StaysAwayOnceLiked()
	{
		// With rateus already -1, three completions never bring up the dialog or change the value.
		PlayerPrefs.SetInt("rateus", -1);
		for (int i = 0; i < 3; i++)
		{
			Fly(1);
			Complete();
			Assert.False(Shown("RatingDialog"));
		}
		Assert.Equal(-1, PlayerPrefs.GetInt("rateus"));
	}
}
