// Stand-in for the MoPub ad SDK: no ad network here, so each call logs what it would show. The ad-unit
// ids are placeholders.
using UnityEngine;

public enum MoPubAdPosition { TOP_CENTER }

public static class MoPubAds
{
	/// <summary>The preference GameConstants.DisableAds and MainMenuScript.Awake use.</summary>
	public const string _RemoveAdPrefs = "removeads";
	public const string _bannerAdUnitId = "banner-ad-unit";
	public const string _interstitialOnStartId = "interstitial-on-start";
	public const string _interstitialOnGpEndId = "interstitial-on-gameplay-end";

	public static void initBanner(string adUnitId, MoPubAdPosition position) { Debug.Log("MoPubAds init banner " + adUnitId + " " + position); }
	public static void loadAd(string adUnitId) { Debug.Log("MoPubAds load " + adUnitId); }
	public static void showAd(string adUnitId) { Debug.Log("MoPubAds show " + adUnitId); }
	public static void showBanner() { Debug.Log("MoPubAds show banner"); }
	public static void hideBanner() { Debug.Log("MoPubAds hide banner"); }
}
