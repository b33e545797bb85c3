using UnityEngine;

/// <summary>
/// Store and mail links, built from the bundle identifier (com.publisher.game).
/// </summary>
public static class AGameUtils {

	public static void moreAppsLink() {
		Application.OpenURL("market://search?q=pub:" + Application.bundleIdentifier.Split('.')[1]);
	}

	public static void rateUsLink() {
		Application.OpenURL("market://details?id=" + Application.bundleIdentifier);
	}

	public static void SendFeedbackMail() {
		string[] parts = Application.bundleIdentifier.Split('.');
		Application.OpenURL("mailto:support@" + parts[1] + "." + parts[0] + "?subject=Feedback%20" + Application.bundleIdentifier);
	}
}
