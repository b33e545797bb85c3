/*
 * Drives the main menu. Awake reads the saved removeads flag into GameConstants.isAdsEnabled, and
 * when ads are on it sets up a top banner and preloads two interstitials. Start wires the Play,
 * More, Feedback, Remove Ads and Restore buttons, shows Remove Ads only while ads are enabled, and
 * on Android has a Java class build its exit dialog. Each frame, Update hides Remove Ads once the
 * flag under MoPubAds._RemoveAdPrefs is 1, and on Escape it opens the exit dialog and shows an
 * interstitial unless that flag is set. While the locked-mission dialog is open, every
 * Button-tagged control is disabled.
 */
using System.Runtime.InteropServices;
using UnityEngine;

public class MainMenuScript : MonoBehaviour
{
	DialogButton button_likeit;

	DialogButton button_notnow;

	AndroidJavaClass exitClass;

	AndroidJavaObject exitClassObject;

	private int index = 1;

	GameObject lockedMissionDialog;

	public PurchaseHandler PH ;

	GameObject selectedMission;

	TextMesh text_cash;

	TextMesh text_rank;

	GameObject ButtonSoundObject;

	int missionIndex = 1;

	public GameObject exitdia;
	SceneSwitcher sceneSwitcher;
	DialogButton removeAdsButton;

	DialogButton restoreAdsButton;
	/// <summary>
	/// Bound to a statically linked native function that takes a subject string.
	/// </summary>
	[DllImport("__Internal")]
	private static extern void sendMail(string subject);

	private void OnApplicationQuit()
	{
		Debug.Log("   *****   Unity3D :     OnApplicationQuit()    called");
	}

	private void Awake()
	{
		// Ads default to on each time this wakes, and only a stored 1 under "removeads" turns them
		// off.
		GameConstants.isAdsEnabled = true ;
		if (PlayerPrefs.GetInt("removeads",0 ) == 1) 
		{
			GameConstants.isAdsEnabled = false ;
		}
		if (GameConstants.isAdsEnabled)
		{
			MoPubAds.initBanner(MoPubAds._bannerAdUnitId, MoPubAdPosition.TOP_CENTER);

			MoPubAds.loadAd(MoPubAds._interstitialOnStartId);
			
			MoPubAds.loadAd(MoPubAds._interstitialOnGpEndId);
			
			Debug.Log("### Ads    Loaded AdNetworks");
		}
	}

	private void Start()
	{
		sceneSwitcher = GameObject.Find ("SceneSwitcher").GetComponent<SceneSwitcher> ();
		GameObject.Find("PlayButton").GetComponent<DialogButton>().TouchDown_Click_Event += playButton_OnClickListener;
		
		
		GameObject.Find("MoreButton").GetComponent<DialogButton>().TouchDown_Click_Event += moreButton_OnClickListener;
		GameObject.Find("FeedbackButton").GetComponent<DialogButton>().TouchDown_Click_Event += feedbackButton_OnClickListener;
		removeAdsButton = GameObject.Find("RemoveAdsButton").GetComponent<DialogButton>();
		removeAdsButton.TouchDown_Click_Event += RemoveAdsButton_OnClick;
		restoreAdsButton = GameObject.Find("RestoreAdsButton").GetComponent<DialogButton>();
		restoreAdsButton.TouchDown_Click_Event += RestoreAdsButton_OnClick;
		
		removeAdsButton.gameObject.SetActive(GameConstants.isAdsEnabled);
		ButtonSoundObject = GameObject.Find("ButtonSoundObject");
		// Writes PlayerPrefs to disk.
		PlayerPrefs.Save();
		if (Application.platform == RuntimePlatform.Android)
		{
			exitClass = new AndroidJavaClass("com.unity.exitdialog.MainActivity");
			// Android only: gets the class's static instance and asks it to build its exit dialog.
			exitClassObject = exitClass.CallStatic<AndroidJavaObject>("instance", new object[0]);
			exitClassObject.Call("CreateExitDialog", new object[0]);
		}
	}

	public void RemoveAdsButton_OnClick( GameObject sender)
	{
		// Starts the purchase of product "removeAds". PH is not looked up in code, so it must be
		// assigned on the component.
		PH.Purchase("removeAds") ;
	}

	public void RestoreAdsButton_OnClick( GameObject sender)
	{
		PH.Restore();
	}

	private void missionSelectionButton_OnClickListener(GameObject sender)
	{
		this.PlayButtonSound();
		// The mission unlock key joins index and tag. Index 1 with tag 2 reads "l1m2", and 1 means
		// unlocked.
		int tagging = sender.GetComponent<DialogButton>().Tagging;
		if (PlayerPrefs.GetInt("l" + this.index + "m" + tagging) == 1)
		{
			// Stores index, not the mission tag, then moves the Selected look from the previous
			// mission button to this one. selectedMission must already refer to a button.
			GameConstants.levelNo = this.index;
			this.selectedMission.GetComponent<DialogButton>().Normal();
			sender.GetComponent<DialogButton>().Selected();
			this.selectedMission = sender;
		}
		else
		{
			sender.GetComponent<DialogButton>().Normal();
			this.lockedMissionDialog.SetActive(true);
			// Every Button-tagged control is disabled so that only the dialog responds, and
			// lockedMissionOkButton_OnClickListener re-enables them.
			GameObject[] array = GameObject.FindGameObjectsWithTag("Button");
			for (int i = 0; i < array.Length; i++)
			{
				array[i].gameObject.GetComponent<DialogButton>().SetActive(false);
			}
		}
	}

	public void lockedMissionOkButton_OnClickListener(GameObject sender)
	{
		this.PlayButtonSound();
		GameObject[] array = GameObject.FindGameObjectsWithTag("Button");
		this.lockedMissionDialog.SetActive(false);
		for (int i = 0; i < array.Length; i++)
		{
			array[i].gameObject.GetComponent<DialogButton>().SetActive(true);
		}
	}

	public void RateusButton_OnClickListener(GameObject sender)
	{
		// On Android this opens the link without a click sound, and on other platforms it only
		// plays the sound.
		if (Application.platform == RuntimePlatform.Android)
		{
			AGameUtils.moreAppsLink();

		}
		else
		{
			this.PlayButtonSound();
		}
	}

	private void Update()
	{
		// Polled every frame, so a purchase that completes while the menu is open hides the button
		// without a reload.
		if (PlayerPrefs.GetInt(MoPubAds._RemoveAdPrefs) == 1)
		{
			if(removeAdsButton.gameObject.activeSelf == true)
			{
				removeAdsButton.gameObject.SetActive(false);
			}
		}
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			// The dialog's yespressed quits the application and nopressed hides the dialog.
			exitdia.SetActive(true);
			if (PlayerPrefs.GetInt(MoPubAds._RemoveAdPrefs) == 0)
			{
				MoPubAds.showAd(MoPubAds._interstitialOnStartId);

			}
		}
	}

	private void playButton_OnClickListener(GameObject obj)
	{
		sceneSwitcher.LoadModeSelectionScene ( sceneSwitcher.GetMainMenuScene () );
		this.PlayButtonSound();
	}

	private void GameStartButton_OnClickListener(GameObject sender)
	{
		this.PlayButtonSound();
		// Saves the level name, such as "Level1" for index 1, before loading the weapon scene.
		PlayerPrefs.SetString("selectedLevel", "Level" + this.index);
		PlayerPrefs.Save();
		Application.LoadLevel("WeaponSelectionScene");
	}

	private void storeButton_OnClickListener(GameObject sender)
	{
		sceneSwitcher.LoadWeaponSelectionScene ( sceneSwitcher.GetMainMenuScene () );
		this.PlayButtonSound();
	}

	private void moreButton_OnClickListener(GameObject obj)
	{
		PlayButtonSound();
		AGameUtils.moreAppsLink();
	}

	private void feedbackButton_OnClickListener(GameObject obj)
	{
		this.PlayButtonSound();
		AGameUtils.SendFeedbackMail();
	}

	private void PlayButtonSound()
	{
		ButtonSoundObject.audio.Play();
	}

	public void yespressed()
	{
		Application.Quit();
	}

	public void nopressed()
	{
		exitdia.SetActive(false);
	}
}
