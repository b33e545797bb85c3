/*
 * Runs one helicopter level. Start wires the HUD, pause, game-over and rating dialogs, then does
 * one of two things: it sets up a career level (mission markers, an ordered hurdle list, pick and
 * drop objects, typed objective text), or it places the craft at a random spawn for free flight.
 * During play, CheckMissionStat receives hurdle indices and OnTriggerEnter receives pick and drop
 * colliders; both advance the mission, add coins and schedule completion with Invoke. Results go
 * through ShowMissionStatMessage, whose two chained iTween slides end by calling MissionComplete
 * or MissionFailed by name. Restart and Next rebuild state through ResetAirCraft,
 * ResetMissionValue and MoveToNextLevel, using the static GameConstants for level, mode and
 * game-over flags.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class AirCraftHandler : MonoBehaviour {

	public GameObject joyStickController;
	public GameObject GamePauseDialog;
	public GameObject GameOverDialog;
	public GameObject ObjectiveBackGround;
	public AudioClip RingpassAudioClip;
	public AudioClip RangepassAudioClip;
	public AudioClip LevelCompleteAudioClip;
	public bool pause;
	/// <summary>
	/// One root per career level, indexed by GameConstants.levelNo. MoveToNextLevel reads child 0
	/// as the hurdle group and child 1 as the objective display.
	/// </summary>
	public Transform[] levelsArray;
	public Camera[] cameras;
	/// <summary>
	/// Spawn transforms. Career mode uses the entry at the level index; free mode picks one at
	/// random.
	/// </summary>
	public Transform[] paths;
	public bool isPickObject;
	public GameObject MUI_Panel;
	public GameObject removeAds;
	/// <summary>
	/// Per-level mission roots. manageMissions keeps only the one at the current level index
	/// active.
	/// </summary>
	public GameObject[] MissionsArr;

	GameObject PauseButton;
	GameObject CameraButton;
	GameObject ScrollerBg;
	GameObject TransparentBackground;
	/// <summary>
	/// Expected hurdle indices for each career level, in the order they must be passed.
	/// </summary>
	MissionLevels[] missionArray;
	/// <summary>
	/// Position in the current level's hurdle list of the next hurdle expected. It is reset to 0 on
	/// Fly and on ResetAirCraft.
	/// </summary>
	int missionIndex;
	/// <summary>
	/// Coins earned in the current attempt only. They are added to GameConstants.totalCoins in
	/// LevelCompleted.
	/// </summary>
	int currentCoins;
	AudioSource RingpassAudioSource;
	AudioSource RangepassAudioSource;
	AudioSource LevelCompleteAudioSource;
	GameObject ratingDialog;
	DialogButton button_likeit;
	DialogButton button_notnow;
	DialogButton removeAdsButton;
	Camera OuterCamera;
	Camera InsideCamera;
	Camera CrashCamera;
	Camera PickCamera;
	bool camSwitchFlag;
	int camSwitchFlagNum;
	SteerableNosewheel frontWheel;
	DialogButton FlyButton;
	GameObject selectedObjective;
	GameObject selectedObjectiveHurdles;
	GameObject RadarController;
	Sensor sensor;
	GameObject PickObject;
	Vector3 PickObjectPosition;
	GameObject DropPoint;
	GameObject PickPoint;
	GameObject Rope;
	TextMesh Text_Over_Caption,Over_Text_Time,Text_TotalCoins,Text_Coins,Text_Time,MissionStatsDisplayMessage;
	BBHelicopterScript heliScript;
	/// <summary>
	/// Start position of the sliding result message. The two slides in Show/HideMissionStatMessage
	/// move it 18.6 units left, and ResetAirCraft puts it back here.
	/// </summary>
	Vector3 MissionStatsDisplayMessageOldPosition;
	/// <summary>
	/// mm and ss form a minute/second countdown against seconds, the timer's elapsed value.
	/// CalculateTime rolls ss forward by 60 each time a minute is used up.
	/// </summary>
	int ss,mm,seconds;
	Timer gameTimer;
	/// <summary>
	/// Full objective text being typed out by showCaption, one char per step.
	/// </summary>
	char[] charsArray;
	TextMesh caption;
	GameObject objectiveText;
	/// <summary>
	/// Mission type of the active level, set from marker objects in ResetMissionValue. The
	/// DropPoint trigger branches on these flags.
	/// </summary>
	bool isJustMovement,isPicknDrop,isRingCollection;

	void Start() {
		Time.timeScale = 1;
		// Clears the shared game state, then reloads the saved coin total, so the level starts
		// from the stored balance.
		GameConstants.Reset();
		GameConstants.totalCoins = PlayerPrefs.GetInt("totalcoins");
		// Levels from index 5 onward get a six-minute countdown, and earlier ones get five.
		// ResetAirCraft and Next repeat this rule, so change all three together.
		if (GameConstants.levelNo >= 5)  mm = 6; else mm = 5;
		ss = 0;
		
		gameTimer = CreateTimer(4);
		sensor = GameObject.Find("Sensor").GetComponent<Sensor>();
		heliScript = transform.GetComponent<BBHelicopterScript>();
		OuterCamera = GameObject.Find("SharedCameraFollow").GetComponent<Camera>();
		InsideCamera = GameObject.Find("InsideCamera").GetComponent<Camera>();
		Text_Time = GameObject.Find("Text_Time").GetComponent<TextMesh>();
		MissionStatsDisplayMessage = GameObject.Find("MissionStatsDisplayMessage").GetComponent<TextMesh>();
		MissionStatsDisplayMessageOldPosition = MissionStatsDisplayMessage.transform.position;
		GamePauseDialog = GameObject.Find("GamePauseDialog");
		GameOverDialog = GameObject.Find("GameCompleteDialog");

		if (GamePauseDialog != null)
		{
			GamePauseDialog.transform.FindChild("Pause_MenuButton").GetComponent<DialogButton>().TouchDown_Click_Event += MenuButton_OnClick;
			GamePauseDialog.transform.FindChild("Pause_ResumeButton").GetComponent<DialogButton>().TouchDown_Click_Event += ResumeButton_OnClick;
			GamePauseDialog.transform.FindChild("Pause_RestartButton").GetComponent<DialogButton>().TouchDown_Click_Event += RestartButton_OnClick;
			GamePauseDialog.SetActive(false);
		}

		if (GameOverDialog != null) {

			GameOverDialog.transform.FindChild("Over_MenuButton").GetComponent<DialogButton>().TouchDown_Click_Event += MenuButton_OnClick;
			GameOverDialog.transform.FindChild("Over_RestartButton").GetComponent<DialogButton>().TouchDown_Click_Event += RestartButton_OnClick;
			GameOverDialog.transform.FindChild("Over_NextButton").GetComponent<DialogButton>().TouchDown_Click_Event += GameOver_NextButton_OnClick;
			
			Text_TotalCoins = GameObject.Find("Over_Text_Total_Earning").GetComponent<TextMesh>();
			Text_Coins = GameObject.Find("Over_Text_Coins").GetComponent<TextMesh>();
			Over_Text_Time = GameObject.Find("Over_Text_Time").GetComponent<TextMesh>();
			
			Text_Over_Caption = GameObject.Find("Text_Caption").GetComponent<TextMesh>();
			GameOverDialog.SetActive(false);
		}

		ratingDialog = GameObject.Find("RatingDialog");
		if (ratingDialog != null) {
			GameObject.Find("button_likeit").GetComponent<DialogButton>().TouchDown_Click_Event += likeItButton_OnClickListener;
			GameObject.Find("button_notnow").GetComponent<DialogButton>().TouchDown_Click_Event += notNowButton_OnClickListener;
			ratingDialog.SetActive(false);
		}

		CrashCamera = GameObject.Find("CrashCamera").GetComponent<Camera>();
		CrashCamera.enabled = false;

		PauseButton = GameObject.Find("PauseButton");
		PauseButton.GetComponent<DialogButton>().TouchDown_Click_Event += PauseButton_OnClick;
		ScrollerBg = GameObject.Find("ScrollerBg");
		TransparentBackground = GameObject.Find("transparent");
		TransparentBackground.SetActive(false);
		FlyButton = GameObject.Find("FlyButton").GetComponent<DialogButton>();
		FlyButton.TouchDown_Click_Event += FlyButton_OnClick;

		// Loops a horizontal punch on the Fly button before it is hidden. It shows in motion
		// whenever career mode re-enables it.
		iTween.PunchPosition(FlyButton.gameObject, iTween.Hash("x", 0.5f, "time", 1, "delay", 0.4f, "looptype", "loop", "easetype", iTween.EaseType.easeOutQuad));
		FlyButton.gameObject.SetActive(false);
		ObjectiveBackGround.SetActive(false);
		joyStickController = GameObject.Find("JoyStick");
		RadarController = GameObject.Find("RadarCamera");

		if (RingpassAudioClip != null) {
			RingpassAudioSource = CreateAudioSource(RingpassAudioClip);
		}
		if (RangepassAudioClip != null) {
			RangepassAudioSource = CreateAudioSource(RangepassAudioClip);
		}
		if (LevelCompleteAudioClip != null) {
			LevelCompleteAudioSource = CreateAudioSource(LevelCompleteAudioClip);
		}

		PauseButton = GameObject.Find("PauseButton");
		CameraButton = GameObject.Find("CameraButton");
		PauseButton.GetComponent<DialogButton>().TouchDown_Click_Event += PauseButton_OnClick;
		CameraButton.GetComponent<DialogButton>().TouchDown_Click_Event += CameraButton_OnClick;

		// Career mode holds the craft on the objective screen until Fly is pressed. Free mode
		// starts the timer and flight at once.
		if (GameConstants.CurrentGameMode == GameMode.CareerMode) {
			
			FlyButton.gameObject.SetActive(true);
			ObjectiveBackGround.SetActive(true);
			// Entries 0 to 11 are filled below, so totalLevels must be at least 12 for these
			// assignments to stay in range.
			missionArray = new MissionLevels[GameConstants.totalLevels];
			for (int i = 0; i < missionArray.Length; i++) missionArray[i] = new MissionLevels();

			missionArray[0].levelValues = new int[] {2};
			missionArray[1].levelValues = new int[] {2, 2, 2};
			missionArray[2].levelValues = new int[] {2, 2};
			missionArray[3].levelValues = new int[] {1, 1, 1, 1};
			missionArray[4].levelValues = new int[] {2, 2, 2, 2};
			missionArray[5].levelValues = new int[] {1, 2, 2, 2, 2, 1};
			missionArray[6].levelValues = new int[] {1, 2, 3};
			missionArray[7].levelValues = new int[] {1, 1, 3, 3, 2, 2};
			missionArray[8].levelValues = new int[] {3, 3, 3, 3, 3};
			missionArray[9].levelValues = new int[] {3, 3, 2, 1, 1};
			missionArray[10].levelValues = new int[] {3, 3, 3, 3, 3, 3, 3};
			missionArray[11].levelValues = new int[] {2, 2, 2, 1, 1, 1, 1};

			// HUD hidden while the objective caption and Fly button are shown.
			HideControls(false);

			if(GameObject.Find("ObjectiveText")){
				objectiveText = GameObject.Find("ObjectiveText");
				initObjectiveCaption();
			}

			// Must run before the PickPoint/PickObject lookups and MoveToNextLevel, because
			// manageMissions activates this level's mission root. GameObject.Find only returns
			// active objects.
			ResetMissionValue();

			if(GameObject.Find("PickPoint")){
				PickPoint = GameObject.Find("PickPoint");
				PickPoint.SetActive(true);
			}

			if(GameObject.Find("PickObject")){
				PickObject = GameObject.Find("PickObject");
				PickObjectPosition = PickObject.transform.position;
				// Child 1 of the carried object is treated as its rope, hidden until the object is
				// picked up.
				Rope= PickObject.transform.GetChild(1).gameObject;
				Rope.SetActive(false);
			}

			MoveToNextLevel();

		}
		else {

			for(int i=0; i<MissionsArr.Length; i++)
			{
				MissionsArr[i].SetActive(false);
			}

			// Free-mode spawn. Position and rotation come from two separate random draws over
			// indices 0 to 9, so they can come from different entries.
			transform.position = paths[UnityEngine.Random.Range(0, 10)].position;
			transform.rotation = paths[UnityEngine.Random.Range(0, 10)].rotation;
			gameTimer.StartTimer();
			// Free mode has no countdown, so the time text and its parent are hidden.
			Text_Time.gameObject.SetActive(false);
			Text_Time.transform.parent.gameObject.SetActive(false);

		}
	}

	/// <summary>
	/// Prepares the current level's mission. It activates the level's mission root, returns the
	/// pick object to its start with its rope hidden, and disables the pick camera. It then reads
	/// the mission type from marker objects and hides the drop point until the mission reaches it.
	/// </summary>
	void ResetMissionValue()
	{
		manageMissions ();

		isPickObject = false;
		
		if(GameObject.Find("PickCamera")){
			PickCamera = GameObject.Find("PickCamera").GetComponent<Camera>();		
			PickCamera.enabled = false;
		}

		// The carried object goes back to its position recorded at Start and is made kinematic, so
		// it hangs still until picked again.
		if(PickObject){
			PickObject.transform.position = PickObjectPosition;
			PickObject.SetActive(true);
			PickObject.transform.rigidbody.isKinematic = true;
			Rope= PickObject.transform.GetChild(1).gameObject;
			Rope.SetActive(false);
		}

		// The mission type is chosen by which marker object exists in the active mission. The flags
		// are cleared first, so a level never keeps the type of the one before.
		isJustMovement = isPicknDrop = isRingCollection = false;
		if(GameObject.Find("JustMove")){ isJustMovement = true; }
		if(GameObject.Find("PicknDrop")){ isPicknDrop = true; }
		if(GameObject.Find("RingCollect")){ isRingCollection = true; }

		// For JustMove levels the drop point stays visible from the start. For other types it is
		// hidden here and shown by the pick trigger or when the last hurdle is passed.
		if(!isJustMovement && GameObject.Find("DropPoint")){ 
			
			DropPoint = GameObject.Find("DropPoint");
			DropPoint.SetActive(false);
		}
	}

	/// <summary>
	/// Trigger entry for the helicopter. It is ignored after game over, so a late contact can't
	/// restart the pick or drop sequence.
	/// </summary>
	void OnTriggerEnter(Collider collision)
	{
		if(!GameConstants.isGameOver){

			Debug.Log(collision.gameObject.name );
				
			// Pick: hides PickPoint and shows DropPoint and the rope. It freezes the craft at
			// HelicopterPickPosition while PickCamera plays its animation and movement input is
			// set to 0. From then on, Update hangs the object below the craft.
			if(collision.gameObject.name == "PickPoint")
			{
				RangepassAudioSource.Play();
				isPickObject = true;
				collision.gameObject.SetActive(false);

				if(DropPoint){
					DropPoint.SetActive(true);
				}

				if(PickPoint){
					PickPoint.SetActive(false);
				}

				if(Rope){
					Rope.SetActive(true);
				}
				
				transform.rigidbody.isKinematic = true;
				PickCamera.enabled = true;
				PickCamera.animation.Play("PickCameraAnim");
				transform.position = GameObject.Find("HelicopterPickPosition").transform.position ;
				transform.rotation = GameObject.Find("HelicopterPickPosition").transform.rotation;

				SetMovement(0);
			}

			// Drop: finishes the mission according to its type. The 50 coins are added now, but
			// LevelCompleted runs 3 s or more later through Invoke, so they are counted in that
			// total.
			if(collision.gameObject.name == "DropPoint")
			{
				RangepassAudioSource.Play();
				
				collision.gameObject.SetActive(false);

				if(isPicknDrop){
					DropObjectFunction();
				}

				if(isJustMovement){
					RCTraining();
				}

				if(isRingCollection){
					AllRingsCollected();
				}
				
				currentCoins+=50;
			}
		}
	}

	/// <summary>
	/// JustMove finish: parks the craft at HelicopterDropPosition and completes the level 3 s
	/// later.
	/// </summary>
	void RCTraining()
	{
		transform.rigidbody.isKinematic = true;
		transform.position = GameObject.Find("HelicopterDropPosition").transform.position ;
		transform.rotation = GameObject.Find("HelicopterDropPosition").transform.rotation;
		Invoke("DroppingObjectiveComplete",3);
	}

	void AllRingsCollected()
	{
		transform.rigidbody.isKinematic = true;
		transform.position = GameObject.Find("HelicopterDropPosition").transform.position ;
		transform.rotation = GameObject.Find("HelicopterDropPosition").transform.rotation;
		Invoke("DroppingObjectiveComplete",3);
	}

	/// <summary>
	/// Pick-and-drop finish: parks the craft, releases the object after 3.5 s, and completes 3 s
	/// after that, 6.5 s in all.
	/// </summary>
	void DropObjectFunction()
	{
		transform.rigidbody.isKinematic = true;
		transform.position = GameObject.Find("HelicopterDropPosition").transform.position ;
		transform.rotation = GameObject.Find("HelicopterDropPosition").transform.rotation;
		Invoke("DropObjectHundler",3.5f);
	}

	/// <summary>
	/// Releases the carried object: isPickObject stops Update from moving it, and turning off
	/// isKinematic lets it fall. The off/on toggle runs its disable and enable callbacks.
	/// </summary>
	void DropObjectHundler()
	{
		isPickObject = false;
		PickObject.transform.rigidbody.isKinematic = false;
		Rope.SetActive(false);
		PickObject.SetActive(false);
		PickObject.SetActive(true);
		Invoke("DroppingObjectiveComplete",3);
	}

	/// <summary>
	/// Same release as DropObjectHundler, but it ends in the failure message instead of completion.
	/// </summary>
	public void FailDropObjectHundler()
	{
		isPickObject = false;
		PickObject.transform.rigidbody.isKinematic = false;
		Rope.SetActive(false);
		PickObject.SetActive(false);
		PickObject.SetActive(true);
		ShowMissionStatMessage ("Level Failed", "MissionFailed");
	}

	void DroppingObjectiveComplete()
	{
		LevelCompleted();
	}

	/// <summary>
	/// Activates MissionsArr[levelNo] and deactivates every other entry. If levelNo is outside the
	/// array, all entries end up inactive.
	/// </summary>
	void manageMissions()
	{
		for(int i=0; i<MissionsArr.Length; i++)
		{
			MissionsArr[i].SetActive(false);
			if(i == GameConstants.levelNo)
			{
				MissionsArr[i].SetActive(true);
			}
		}
	}

	/// <summary>
	/// Saves the caption's designed text, blanks the caption to a single space and types the saved
	/// text back in with 0.1 s per char.
	/// </summary>
	void initObjectiveCaption() {
		Debug.Log ("initObjectiveCaption");
		caption = objectiveText.GetComponent<TextMesh> ();
		string text = caption.text;
		ResetTextCaption();
		playTextAnimation(text,2, 0.10f);
	}
	
	void playTextAnimation(string text,float finishTime, float textTypeSpeed) {
		caption.gameObject.SetActive (true);
		charsArray = text.ToCharArray ();
		StartCoroutine (showCaption (1, finishTime, textTypeSpeed));
	}

	/// <summary>
	/// Types one char per call and schedules the next call as a new coroutine. The caption starts
	/// as " ", so after each append charsArray[Length - 1] is the next char due. A whitespace next
	/// char is appended at once, and a '.' next char gets a 1 s pause instead of TypeSpeed. Example
	/// with "Fly. Go": " F", " Fl", " Fly", a 1 s pause, then " Fly. " in one step, then " Fly. G"
	/// and " Fly. Go". At Length = chars + 1 it stops.
	/// </summary>
	IEnumerator showCaption(float delay,float time, float TypeSpeed){

		yield return new WaitForSeconds (delay);
		// The activeSelf check ends the chain once ResetTextCaption hides the caption, for example
		// when Fly is pressed.
		if (caption.gameObject.activeSelf && caption.text.Length > 0) {
			caption.text = caption.text + charsArray [caption.text.Length - 1];
			
			if (caption.text.Length < charsArray.Length && char.IsWhiteSpace(charsArray [caption.text.Length - 1])) {
				caption.text = caption.text + charsArray [caption.text.Length - 1];
			}
			
			if (caption.text.Length < (charsArray.Length + 1) && !charsArray [caption.text.Length - 1].Equals ('.')) {
				StartCoroutine (showCaption (TypeSpeed, time, TypeSpeed));
			} else  if (caption.text.Length < (charsArray.Length + 1)){
				StartCoroutine (showCaption (1, time, TypeSpeed));
			}
			if (caption.text.Length >= (charsArray.Length + 1)) {
				Invoke("playTextAnimationEnd",time);
			}
		}
	}

	void ResetTextCaption(){
		if (objectiveText) {
			StopCoroutine ("showCaption");
			caption.gameObject.SetActive (false);
			caption.text = " ";
		}
	}

	void playTextAnimationEnd() {
	}

	/// <summary>
	/// Starts the crash camera at the main camera and aims it at the craft. Translate works in
	/// local axes, so it moves 10 up and 30 toward the craft. It then aims again, because the rise
	/// changed the angle.
	/// </summary>
	public void AdjustCrashCamera() {
		if (CrashCamera != null) {
			CrashCamera.transform.position = Camera.main.transform.position;
			CrashCamera.transform.LookAt (transform);
			CrashCamera.transform.Translate (0, 10, 30);
			CrashCamera.transform.LookAt (transform);
		}
	}

	/// <summary>
	/// Writes the same value to both h_2 and h on the helicopter script.
	/// </summary>
	public void SetHeliRotation(float val) {
		heliScript.h_2 = val;
		heliScript.h = val;
	}

	public void SetMovement(float val) {
		heliScript.v = val;
	}

	void Update() {

		// Hides the remove-ads button as soon as the stored flag says ads are removed.
		if(PlayerPrefs.GetInt(MoPubAds._RemoveAdPrefs) == 1 && removeAds.activeSelf)
			removeAds.SetActive(false);

		// The career countdown runs only while the pause button is visible, which is only during
		// flight. On the objective screen and while paused it is frozen.
		if (!GameConstants.isGameOver && PauseButton.activeSelf && GameConstants.CurrentGameMode == GameMode.CareerMode) {

			Debug.Log("isPickObject "+isPickObject);
			
			// Keeps the carried object 5 units straight below the craft while it is held.
			if(isPickObject) PickObject.transform.position = new Vector3(transform.position.x,transform.position.y-5,transform.position.z);

			
			CalculateTime();
			
			Text_Time.text = mm + ":" + (ss - seconds);

			// Trace for a 5-minute level: at 0 s CalculateTime turns ss 0 into 60 and mm 5 into 4,
			// so the text reads "4:60". After 240 s mm is 0 and ss is 300. At 300 s mm + (ss -
			// seconds) is 0, and time is up.
			if ((mm + (ss - seconds)) <= 0) {
				GameConstants.isGameOver = true;
				ShowMissionStatMessage ("Time's Up", "MissionFailed");
			}
		}

		// On Android, Escape while the rating dialog is open acts as "Not now".
		if (Input.GetKeyUp(KeyCode.Escape) && Application.platform == RuntimePlatform.Android && ratingDialog != null && ratingDialog.activeSelf) {
			notNowButton_OnClickListener(ratingDialog);
		}
	}

	/// <summary>
	/// Rolls the countdown over when the seconds left in the current minute reach 0: it adds 60 to
	/// ss and takes one from mm. Once mm is 0 it leaves the values alone, so Update can see the
	/// total reach 0.
	/// </summary>
	public void CalculateTime()
	{
		seconds = gameTimer.GetElapsedTime ();
		int t = ss - seconds;

		if (t == 0) {
			if (mm != 0) {
				ss = ss + 60;
				mm--;
			}
			else return;
		}
	}
	
	/// <summary>
	/// Passing true shows the HUD, and false hides it. The objective is toggled only in career mode
	/// and only when time isn't frozen. Pause sets timeScale to 0 before calling this and Resume
	/// calls it before restoring timeScale, so pausing leaves the objective as it was.
	/// </summary>
	public void HideControls(bool hideThem) {

		if(selectedObjective != null && GameConstants.CurrentGameMode == GameMode.CareerMode && Time.timeScale > 0)
			selectedObjective.SetActive(hideThem);

		MUI_Panel.SetActive(hideThem);
		joyStickController.SetActive(hideThem);
		RadarController.SetActive(hideThem);
		CameraButton.SetActive(hideThem);
		PauseButton.SetActive(hideThem);
		ScrollerBg.SetActive(hideThem);
	}

	/// <summary>
	/// Places the craft at the level's spawn and activates the level root and its objective. It
	/// reactivates every child of the hurdle group, so hurdles disabled in an earlier attempt come
	/// back. It never deactivates the previous level; MissionComplete does that.
	/// </summary>
	public void MoveToNextLevel(){
		transform.position = paths[GameConstants.levelNo].position;
		transform.rotation = paths[GameConstants.levelNo].rotation;
		levelsArray[GameConstants.levelNo].gameObject.SetActive(true);
		selectedObjective = levelsArray[GameConstants.levelNo].GetChild(1).gameObject;
		selectedObjectiveHurdles = levelsArray[GameConstants.levelNo].GetChild(0).gameObject;
		selectedObjective.SetActive(true);
		int len = selectedObjectiveHurdles.transform.childCount;
		for (int i = 0; i < len; ++i) {
			selectedObjectiveHurdles.transform.GetChild(i).gameObject.SetActive(true);
		}
		sensor.ResetAdjustments();
	}

	/// <summary>
	/// Starts a career run: it hides the caption, objective and Fly button, shows the HUD, restarts
	/// the hurdle order, enables physics and starts the timer.
	/// </summary>
	public void FlyButton_OnClick(GameObject sender) {
		sender.SetActive(false);
		ResetTextCaption();
		missionIndex = 0;
		HideControls(true);
		FlyButton.gameObject.SetActive(false);
		ObjectiveBackGround.SetActive(false);
		selectedObjective.SetActive(false);
		rigidbody.isKinematic = false;
		gameTimer.StartTimer();
		if(PlayerPrefs.GetInt(MoPubAds._RemoveAdPrefs) == 0)
			MoPubAds.hideBanner();
	}
	
	/// <summary>
	/// Judges a hurdle report for the current level. A negative index that appears anywhere in the
	/// list advances missionIndex and scores by its absolute value, with no order check and no
	/// failure. A positive index must match the next expected entry, or the level fails; 5, 6 and 7
	/// only log. Example with level 1's list {2,2,2}: three hurdle-2 reports give 45 coins and show
	/// DropPoint, while a 1 first fails the level.
	/// </summary>
	public void CheckMissionStat(int hurdleIndex) {

		if (!GameConstants.isGameOver && GameConstants.CurrentGameMode == GameMode.CareerMode) {

			if(hurdleIndex<0){
				for (int i=0;i<missionArray[GameConstants.levelNo].levelValues.Length;i++) {
				
					if(missionArray[GameConstants.levelNo].levelValues[i]==hurdleIndex){
						missionIndex++;
						CalculateScore(hurdleIndex);
						break;
					}
				}
			}else if (missionIndex < missionArray[GameConstants.levelNo].levelValues.Length) {
				// Positive hurdles must be hit in exactly the listed order. missionIndex points at
				// the next one expected; once all are passed, further hurdles no longer count.
				if (missionArray[GameConstants.levelNo].levelValues[missionIndex] == hurdleIndex) {
					
					RingpassAudioSource.Play();
					missionIndex++;
					CalculateScore(hurdleIndex);

					// After the last listed hurdle the mission moves to its drop stage: DropPoint
					// is shown and PickPoint hidden.
					if(missionIndex >= missionArray[GameConstants.levelNo].levelValues.Length){

						if(DropPoint){
							DropPoint.SetActive(true);
						}
						if(PickPoint){
							PickPoint.SetActive(false);
						}
					}

				}else { 

					if(hurdleIndex!=5 && hurdleIndex!=6 && hurdleIndex!=7)
					{
						Debug.Log("Mission Failed ");
						GameConstants.isGameOver = true;
						ShowMissionStatMessage ("Level Failed", "MissionFailed");
					}else if(hurdleIndex == 5){
					
						Debug.Log("Landing Completed But Failed ");
					
					} else if(hurdleIndex == 6){

						Debug.Log(" FLight Take Off");

					}else if(hurdleIndex == 7){
					
							Debug.Log(" Landing on Ship But Failed");
					
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Banks the attempt's coins, sets game over and raises the stored unlocked level to at least
	/// levelNo + 1. For example, finishing level 3 stores 4 unless a higher value is already saved.
	/// It saves the preferences before the result message starts, so progress is kept even if the
	/// player leaves during the slide.
	/// </summary>
	void LevelCompleted() 
	{
		LevelCompleteAudioSource.Play();
		GameConstants.totalCoins += currentCoins;
		GameConstants.isGameOver = true;
		if (GameConstants.levelNo + 1 <= GameConstants.totalLevels) {	
			if (PlayerPrefs.GetInt ("unlockedlevels") <= GameConstants.levelNo + 1) {PlayerPrefs.SetInt ("unlockedlevels", GameConstants.levelNo + 1);}
		}

		PlayerPrefs.SetInt ("totalcoins", GameConstants.totalCoins);
		PlayerPrefs.Save ();

		Debug.Log ("Game Mission Completed ");
		ShowMissionStatMessage ("Level Completed","MissionComplete");
	}
	
	/// <summary>
	/// Coin value by absolute hurdle index: 1 gives 10, 2 gives 15, 3 and 5 give 20, 7 gives 25,
	/// and any other index gives 0. For example, -7 is worth 25.
	/// </summary>
	public void CalculateScore(int index) {
		switch (Mathf.Abs (index)) {
			case 1: currentCoins += 10;
					break;
			case 2: currentCoins += 15;
					break;
			case 3: currentCoins += 20;
					break;
			case 5: currentCoins += 20;
					break;
			case 7: currentCoins += 25;
					break;
			default:
					break;
		}
	}
	
	/// <summary>
	/// Cycles through the cameras array. The click enables cameras[camSwitchFlagNum] alone, then
	/// advances and wraps. With three cameras, clicks show 0, 1, 2, 0 and so on, so the first click
	/// selects camera 0.
	/// </summary>
	public void CameraButton_OnClick(GameObject sender) {

		Debug.Log("camSwitchFlagNum  "+camSwitchFlagNum);

		for(int i=0; i<cameras.Length; i++)
		{
			if(i == camSwitchFlagNum)	cameras[i].enabled = true;
			else 						cameras[i].enabled = false;
		}

		camSwitchFlagNum++;

		if(camSwitchFlagNum >= cameras.Length)
		{
			camSwitchFlagNum = 0;
		}
	}

	/// <summary>
	/// Toggles only the inside camera and leaves the others as they are.
	/// </summary>
	public void CameraButton_OnClick_Old(GameObject sender) {
		camSwitchFlag = !camSwitchFlag;
		InsideCamera.enabled = camSwitchFlag;
	}
	
	/// <summary>
	/// Returns the craft and timer to the start of the current level. It resets the countdown,
	/// restores the result message position, stops and freezes the body, re-enables every child
	/// MeshRenderer, resets the scroller and the helicopter script, and moves the craft to
	/// paths[levelNo].
	/// </summary>
	public void ResetAirCraft() {

		gameTimer.reset();
		if(GameConstants.levelNo >= 5) 	mm = 6; else  mm = 5;
		ss = 0;

		MissionStatsDisplayMessage.transform.position = MissionStatsDisplayMessageOldPosition;
		// Velocity is zeroed while the body is still dynamic, before it is made kinematic.
		if(!rigidbody.isKinematic) rigidbody.velocity = new Vector3(0,0,0);
		rigidbody.isKinematic = true;
		MeshRenderer[] rends = gameObject.GetComponentsInChildren<MeshRenderer>();
		for (int i=0; i<rends.Length; i++) {
			rends[i].enabled = true;
		}
		
		ScrollerBg.transform.GetChild(0).GetComponent<ScrollerDragScript>().Reset();
		heliScript.ResetHeli();
		heliScript.audio.Play();

		Debug.Log ("path2");

		transform.position = paths[GameConstants.levelNo].position;
		transform.rotation = paths[GameConstants.levelNo].rotation;
		missionIndex = 0;
	}
	
	/// <summary>
	/// Shows a result text and ends in a named method. CalculateGameOverCredentials fills the
	/// dialog first, then the message slides 9.3 left over 1 s. HideMissionStatMessage then slides
	/// it 9.3 further over 1.2 s and calls callbackMethodName on this object, so the method must be
	/// public here and take no arguments.
	/// </summary>
	public void ShowMissionStatMessage(string message, string callbackMethodName)
	{
		Debug.Log ("Showing Mission Stats : " + message + "    " + callbackMethodName);
		if (GameConstants.isCrashed) {
			CrashCamera.enabled = true;
			AdjustCrashCamera ();
		}
		CalculateGameOverCredentials();
		MissionStatsDisplayMessage.text = message;
		iTween.MoveBy(MissionStatsDisplayMessage.gameObject, iTween.Hash("x",-9.3f, "time", 1,"easetype",iTween.EaseType.easeOutBack,"oncomplete","HideMissionStatMessage", "oncompletetarget",transform.gameObject,"oncompleteparams",callbackMethodName));
	}
	
	public void HideMissionStatMessage(string callbackMethodName)
	{
		iTween.MoveBy(MissionStatsDisplayMessage.gameObject, iTween.Hash("x",-9.3f, "time", 1.2f,"delay",0,"easetype",iTween.EaseType.easeOutBack, "oncomplete",callbackMethodName, "oncompletetarget",transform.gameObject));
	}
	
	/// <summary>
	/// Career completion after the message slides. It hides the finished level's root, shows the
	/// dialog with Next enabled, resets the craft and shows the banner and interstitial unless ads
	/// are removed. ResetAirCraft runs before isGameOver is set again and before isCrashed is
	/// cleared.
	/// </summary>
	public void MissionComplete()
	{
		Debug.Log ("Mission Completed Called ");
		if (CrashCamera != null) {
			CrashCamera.enabled = false;
		}
		// The rating dialog appears on every second completion. The counter resets to 0 after it
		// shows, and "Not now" also sets it to 0. "Like it" stores -1, which stops the count, so the
		// dialog does not come back.
		if (PlayerPrefs.GetInt ("rateus", 0) != -1)
			PlayerPrefs.SetInt ("rateus", PlayerPrefs.GetInt ("rateus", 0) + 1);
		if (PlayerPrefs.GetInt ("rateus", 0) == 2 && PlayerPrefs.GetInt ("rateus", 0) != -1) {
			EnableButtons (false);
			ratingDialog.SetActive (true);
			PlayerPrefs.SetInt ("rateus", 0);
		}
		// Next may have been hidden by an earlier failure, so it is turned back on here.
		GameOverDialog.transform.FindChild("Over_NextButton").gameObject.SetActive(true);

		selectedObjective.transform.parent.gameObject.SetActive(false);
		FlyButton.gameObject.SetActive(false);
		ObjectiveBackGround.SetActive(false);

		GameOverDialog.SetActive (true);
		ResetAirCraft();
		GameConstants.isGameOver = true;
		GameConstants.isCrashed = false;
		Text_Over_Caption.text = "Level Complete";
		if(PlayerPrefs.GetInt(MoPubAds._RemoveAdPrefs) == 0)
		{
			MoPubAds.showBanner();
			MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
			GameObject.Find("Canvas").transform.GetChild(0).gameObject.SetActive(true);
		}

		PlayerPrefs.Save ();
		HideControls(false);
		
	}

	/// <summary>
	/// Failure path after the message slides. It shows the dialog without Next, so the player can
	/// only restart or leave, sets a low drag, resets the craft and shows ads unless they are
	/// removed.
	/// </summary>
	public void MissionFailed()
	{
		Debug.Log ("Mission Failed ");
		GameConstants.isGameOver = true;
		HideControls(false);
		if (CrashCamera != null) {
			CrashCamera.enabled = false;
		}
		
		Text_Over_Caption.text = "Level Failed";
		GameOverDialog.SetActive(true);
		GameOverDialog.transform.FindChild("Over_NextButton").gameObject.SetActive(false);
		transform.rigidbody.drag = 0.01f;

		if (GameConstants.CurrentGameMode == GameMode.CareerMode) {
			selectedObjective.SetActive (false);
			FlyButton.gameObject.SetActive(false);
			ObjectiveBackGround.SetActive(false);
		}
		
		ResetAirCraft();	
		if(PlayerPrefs.GetInt(MoPubAds._RemoveAdPrefs) == 0)
		{
			MoPubAds.showBanner();
			MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
			GameObject.Find("Canvas").transform.GetChild(0).gameObject.SetActive(true);
		}
	}
	
	/// <summary>
	/// Fills the game-over texts only when the timer has elapsed time. The time is m:s with no
	/// padding, so 125 s shows "2:5". On success the total already includes currentCoins, because
	/// LevelCompleted adds them first.
	/// </summary>
	public void CalculateGameOverCredentials() {
		
		int gameTime = gameTimer.GetElapsedTime();
		
		if (gameTime > 0) {
			Over_Text_Time.text = ""+ (gameTime/60) + ":" + (gameTime%60);
			Text_TotalCoins.text = "" + GameConstants.totalCoins;
			Text_Coins.text = "" + currentCoins;
		}
	}
	
	/// <summary>
	/// Stores -1 so the rating prompt never returns, then reopens the store page on Android.
	/// </summary>
	public void likeItButton_OnClickListener(GameObject sender)
	{
		PlayerPrefs.SetInt ("rateus", -1);
		PlayerPrefs.Save ();
		ratingDialog.SetActive (false);
		if (Application.platform == RuntimePlatform.Android) {
			AGameUtils.rateUsLink ();
		}
		
		EnableButtons(true);
	}
	
	public void notNowButton_OnClickListener(GameObject sender)
	{
		ratingDialog.SetActive(false);
		EnableButtons(true);
		PlayerPrefs.SetInt ("rateus", 0);
		PlayerPrefs.Save ();
	}
	
	/// <summary>
	/// Turns the game-over dialog buttons off while the rating dialog covers them, and back on
	/// after it closes.
	/// </summary>
	public void EnableButtons(bool val) {
		GameOverDialog.transform.FindChild("Over_MenuButton").GetComponent<DialogButton>().SetActive(val);
		GameOverDialog.transform.FindChild("Over_RestartButton").GetComponent<DialogButton>().SetActive(val);
		
		if(GameOverDialog.transform.FindChild("Over_NextButton") != null) {
			GameOverDialog.transform.FindChild("Over_NextButton").GetComponent<DialogButton>().SetActive(val);
		}
	}
	
	/// <summary>
	/// Time.timeScale 0 freezes physics and timed Invokes, but Update still runs. The countdown
	/// stops because the pause button is hidden.
	/// </summary>
	public void PauseButton_OnClick(GameObject sender)
	{
		pause = true;
		GamePauseDialog.SetActive(true);
		PauseButton.SetActive(false);
		TransparentBackground.SetActive(true);
		Time.timeScale = 0;
		HideControls(false);
	}
	
	public void ResumeButton_OnClick(GameObject sender)
	{
		pause = false;
		PauseButton.SetActive(true);
		GamePauseDialog.SetActive(false);
		TransparentBackground.SetActive(false);
		HideControls(true);
		Time.timeScale = 1;
	}
	
	/// <summary>
	/// timeScale is global, so it is restored before the menu loads, or the next scene would start
	/// frozen. The interstitial shows here only when leaving from pause, because the game-over path
	/// already showed one.
	/// </summary>
	public void MenuButton_OnClick(GameObject sender)
	{
		Time.timeScale = 1;
		if (pause) {
			if(PlayerPrefs.GetInt(MoPubAds._RemoveAdPrefs) == 0)
			{
				MoPubAds.showBanner();
				MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
			}
			pause = false;
		}
		Application.LoadLevel("MainMenu");
	}

	/// <summary>
	/// Loads the next career level in the same scene. On the last level the index stays put, so
	/// that level is replayed. Coins come again from the saved total, and currentCoins is cleared
	/// for the new attempt.
	/// </summary>
	public void GameOver_NextButton_OnClick(GameObject sender)
	{
		Time.timeScale = 1;
		GameConstants.Reset();
		GameConstants.totalCoins = PlayerPrefs.GetInt("totalcoins");
		gameTimer.reset();

		if (GameConstants.levelNo < GameConstants.totalLevels - 1) {
			GameConstants.levelNo ++;
		}
		if(GameConstants.levelNo >= 5) 	mm = 6; else  mm = 5;

		currentCoins = 0;
		GameObject.Find("Sensor").GetComponent<Sensor>().Reset();
		FlyButton.gameObject.SetActive(true);
		ObjectiveBackGround.SetActive(true);
		GameOverDialog.SetActive(false);
		HideControls(false);
		// ResetMissionValue runs before MoveToNextLevel so the new level's mission root is active
		// when its markers and DropPoint are searched for.
		ResetMissionValue();
		MoveToNextLevel();
		

		transform.GetComponent<BBHeliDamageControl> ().Reset ();
		GameObject.Find("Canvas").transform.GetChild(0).gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Restarts the current level. It clears pause, shared state, timer and coins and puts the
	/// craft back. Career mode returns to the objective screen with PickPoint shown and the rope
	/// hidden. Free mode resumes flight at once from a random spawn, where separate draws over
	/// indices 0 to 6 pick position and rotation.
	/// </summary>
	public void RestartButton_OnClick(GameObject sender)
	{
		if (pause) {
			if(PlayerPrefs.GetInt(MoPubAds._RemoveAdPrefs) == 0)
			{
				MoPubAds.showBanner();
				MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
			}
			pause = false;
		}
		Time.timeScale = 1;
		// A landing left by the restart must not complete the new run.
		CancelInvoke();

		GameConstants.Reset();
		GameConstants.totalCoins = PlayerPrefs.GetInt("totalcoins");
		GameObject.Find("Sensor").GetComponent<Sensor>().Reset();
		PauseButton.SetActive(true);
		ScrollerBg.SetActive(true);
		GameOverDialog.SetActive(false);
		GamePauseDialog.SetActive(false);
		TransparentBackground.SetActive(false);
		gameTimer.reset();
		currentCoins = 0;
		ResetAirCraft();

		if (GameConstants.CurrentGameMode == GameMode.CareerMode) {
			FlyButton.gameObject.SetActive(true);
			ObjectiveBackGround.SetActive(true);
			HideControls(false);
			MoveToNextLevel();
			ResetMissionValue();
			if(PickPoint){
				PickPoint.SetActive(true);
			}
			
			if(Rope){
				Rope.SetActive(false);
			}
		}
		else {
			joyStickController.SetActive(true);
			rigidbody.isKinematic = false;
			gameTimer.StartTimer();
			HideControls(true);
			Debug.Log ("path1");
			transform.position = paths[UnityEngine.Random.Range(0, 7)].position;
			transform.rotation = paths[UnityEngine.Random.Range(0, 7)].rotation;
		}
		
		transform.GetComponent<BBHeliDamageControl>().Reset();
		GameObject.Find("Canvas").transform.GetChild(0).gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Turns a bottom-left-origin screen position into the top-left origin the Rect uses. With a
	/// screen height of 800, y = 100 becomes 700.
	/// </summary>
	bool isInBounds(Rect rect, Vector2 position)
	{
		Vector2 pos = new Vector2(position.x, Screen.height - position.y);
		return rect.Contains(pos);
	}
	
	//Sound Functions
	
	public AudioSource CreateAudioSource(AudioClip clip)
	{
		// Each call adds a new AudioSource to this object, so each clip gets its own source and
		// they can play over each other.
		AudioSource audioSource = gameObject.AddComponent<AudioSource>();
		audioSource.clip = clip;
		audioSource.playOnAwake = false;
		audioSource.loop = false;
		audioSource.rolloffMode = AudioRolloffMode.Linear;
		audioSource.Stop();
		return audioSource;
	}

	/// <summary>
	/// Clones the scene's "Timer" object at the origin and gives the clone the duration. The
	/// template is not changed.
	/// </summary>
	Timer CreateTimer(int duration) {
		GameObject timerObject = (GameObject) Instantiate(GameObject.Find("Timer").gameObject, Vector3.zero, Quaternion.identity);
		Timer timer = (Timer) timerObject.GetComponent("Timer");
		timer.SetTimeDuration(duration);
		return timer;
	}
}
