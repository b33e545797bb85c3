/*
 * Wires three mode buttons after Start finds the shared SceneSwitcher. Career shows the start
 * interstitial unless ads were removed and opens level selection. Free hides the banner unless ads
 * were removed and loads Game directly. Back returns to the main menu. Every button plays the
 * shared click sound.
 */
using UnityEngine;

public class ModeSelection : MonoBehaviour
{
	public GameObject CareerModeButton;

	public GameObject FreeModeButton;

	public GameObject BackButton;

	private AudioSource audio_button;

	private AudioSource sound_buttonClick;

	GameObject ButtonSoundObject;

	public SceneSwitcher SceneSwitcher ;

	private void Start()
	{
		SceneSwitcher = GameObject.Find ("SceneSwitcher").GetComponent<SceneSwitcher> ();
		CareerModeButton.GetComponent<DialogButton>().TouchDown_Click_Event += CareerModeButton_OnClick;
		FreeModeButton.GetComponent<DialogButton>().TouchDown_Click_Event += FreeModeButton_OnClick;
		BackButton.GetComponent<DialogButton>().TouchDown_Click_Event += BackButton_OnClick;
		ButtonSoundObject = GameObject.Find("ButtonSoundObject");
	}

	public void CareerModeButton_OnClick(GameObject sender)
	{
		Debug.Log("to Level Selection");
		if (PlayerPrefs.GetInt(MoPubAds._RemoveAdPrefs) == 0)
		{
			MoPubAds.showAd(MoPubAds._interstitialOnStartId);
		}
		ButtonSoundObject.audio.Play();
		// The mode is set before switching scenes so that later scenes can read it.
		GameConstants.CurrentGameMode = GameMode.CareerMode;
		SceneSwitcher.LoadLevelSelectionScene ( gameObject );
	}

	public void FreeModeButton_OnClick(GameObject sender)
	{
		if (PlayerPrefs.GetInt(MoPubAds._RemoveAdPrefs) == 0)
		{
			MoPubAds.hideBanner();
		}
		ButtonSoundObject.audio.Play();
		// Free mode skips level selection, so GameConstants.levelNo keeps whatever value it
		// already had.
		GameConstants.CurrentGameMode = GameMode.FreeMode;
		Application.LoadLevel("Game");
	}

	public void BackButton_OnClick(GameObject sender)
	{
		ButtonSoundObject.audio.Play();
		SceneSwitcher.LoadMainMenuScene ( gameObject );
	}
}
