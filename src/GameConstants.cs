/*
 * Static game state shared by every script, with a helper that turns ads off and keeps that
 * setting, and one that clears per-run state.
 */
using UnityEngine;

public static class GameConstants {
	public static bool isGameOver;
	public static bool isGamePaused;
	public static bool isMissionFailed;
	public static bool isCrashed;
	public static bool isShowingObjective;
	public static bool isAdsEnabled = true;
	public static GameMode CurrentGameMode = GameMode.CareerMode;

	public static int totalCoins;
	public static int mm;
	public static int totalCash;
	public static int levelNo;
	public static bool purchasingWeapon;
	public static int ss = 20;

	public static int totalLevels = 12;

	/// <summary>
	/// Saves the "removeads" flag right away so it persists across launches, then turns ads off for
	/// this session.
	/// </summary>
	public static void DisableAds(){
		PlayerPrefs.SetInt("removeads",1);
		PlayerPrefs.Save();
		GameConstants.isAdsEnabled = false;
		MoPubAds.hideBanner();
	}

	/// <summary>
	/// Clears only the run flags and coins; cash, level and mode keep their values.
	/// </summary>
	public static void Reset(){
		isGameOver = false;
		isCrashed = false;
		isGamePaused = false;
		isMissionFailed = false;
		totalCoins = 0;
	}
}
