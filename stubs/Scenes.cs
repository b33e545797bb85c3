// Stand-in for the scene files "MainMenu" and "Game" (not the product's scenes): builds, for
// Application.LoadLevel, the objects the scripts find by name or take in their inspector fields, with
// blank placeholders for art and sound. It wires only what the inspector would.
using UnityEngine;

public static class Scenes
{
	public static void Build(string name)
	{
		if (name == "MainMenu") BuildMainMenu();
		else if (name == "Game") BuildGame();
		else Debug.Log("No scene named " + name);
	}

	/// <summary>The next active hurdle with that tag in the current level, or null.</summary>
	public static GameObject NextHurdle(int tag)
	{
		AirCraftHandler aircraft = GameObject.FindGameObjectWithTag("Player").GetComponent<AirCraftHandler>();
		foreach (Hurdle hurdle in aircraft.levelsArray[GameConstants.levelNo].gameObject.GetComponentsInChildren<Hurdle>())
			if (hurdle.tag == tag) return hurdle.gameObject;
		return null;
	}

	static GameObject Make(string name, GameObject parent, float x = 0, float y = 0, float z = 0)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	static DialogButton Button(string name, GameObject parent)
	{
		return Make(name, parent, 0, -50).AddComponent<DialogButton>();
	}

	static TextMesh Text(string name, GameObject parent)
	{
		return Make(name, parent).AddComponent<TextMesh>();
	}

	/// <summary>A hurdle is a box; a volume (PickPoint, DropPoint) is neither box nor mesh, so only
	/// AirCraftHandler takes it.</summary>
	static GameObject Trigger(string name, GameObject parent, bool box)
	{
		GameObject go = Make(name, parent);
		go.tag = "Hurdle";
		if (box) go.AddComponent<BoxCollider>(); else go.AddComponent<Collider>();
		return go;
	}

	static void BuildMainMenu()
	{
		SceneSwitcher switcher = Make("SceneSwitcher", null).AddComponent<SceneSwitcher>();
		Make("ButtonSoundObject", null).AddComponent<AudioSource>();
		GameObject prefabs = Make("Prefabs", null);
		GameObject lockedBg = Make("Prefab_LockedBg", prefabs);
		lockedBg.AddComponent<SpriteRenderer>();
		prefabs.SetActive(false);

		GameObject menu = switcher.MainMenuPanel = Make("MainMenu", null);
		MainMenuScript script = menu.AddComponent<MainMenuScript>();
		script.PH = Make("PH", null).AddComponent<PurchaseHandler>();
		foreach (string name in new[] { "PlayButton", "MoreButton", "FeedbackButton", "RemoveAdsButton", "RestoreAdsButton" })
			Button(name, menu);
		Button("RateUsButton", menu).TouchDown_Click_Event += script.RateusButton_OnClickListener;
		script.exitdia = Make("ExitDialog", menu);
		Button("YesButton", script.exitdia).TouchDown_Click_Event += sender => script.yespressed();
		Button("NoButton", script.exitdia).TouchDown_Click_Event += sender => script.nopressed();
		script.exitdia.SetActive(false);

		GameObject modes = switcher.ModeSelectionPanel = Make("ModeSelection", null);
		ModeSelection modeSelection = modes.AddComponent<ModeSelection>();
		modeSelection.CareerModeButton = Button("CareerModeButton", modes).gameObject;
		modeSelection.FreeModeButton = Button("FreeModeButton", modes).gameObject;
		modeSelection.BackButton = Button("BackButton", modes).gameObject;
		modes.SetActive(false);

		// Level i stands at x = 10 i while the strip is at its start, -100; the strip is nearer the camera.
		GameObject levels = switcher.LevelSelectionPanel = Make("LevelSelection", null);
		LevelSelection strip = Make("LevelStrip", levels, -100).AddComponent<LevelSelection>();
		strip.gameObject.AddComponent<BoxCollider>().size = new Vector3(1000, 20, 1);
		for (int i = 1; i <= 12; i++)
		{
			GameObject level = Make("Level" + i, strip.gameObject, 100 + 10 * i, 0, 1);
			level.tag = "Level";
			level.AddComponent<BoxCollider>().size = new Vector3(8, 8, 1);
		}
		Make("Hover", levels).AddComponent<SpriteRenderer>();
		Make("LevelLength", Make("LevelLengthBar", levels));
		Button("LockedDialogOkButton", Make("LockedDialog", levels));
		strip.Level_Image = Make("Level_Image", levels);
		strip.Level_Image.AddComponent<SpriteRenderer>();
		strip.FlyButton = Button("FlyButton", levels).gameObject;
		strip.BackButton = Button("BackButton", levels).gameObject;
		strip.Prefab_LockedBg = lockedBg;
		strip.cam = Make("MenuCamera", null).AddComponent<Camera>();
		levels.SetActive(false);

		switcher.WeaponSelectionPanel = Make("WeaponSelection", null);
		switcher.WeaponSelectionPanel.SetActive(false);
	}

	static void BuildGame()
	{
		GameObject player = Make("Helicopter", null);
		player.tag = "Player";
		AirCraftHandler aircraft = player.AddComponent<AirCraftHandler>();
		player.AddComponent<BBHelicopterScript>();
		player.AddComponent<BBHeliDamageControl>();
		player.AddComponent<Rigidbody>().isKinematic = true;
		player.AddComponent<AudioSource>();
		Make("MultiSensor", player).AddComponent<MultiSensor>();
		GameObject prefabs = Make("Prefabs", null);
		Make("CollisionDetection", player).AddComponent<PlaneCollisionDetection>().prefab_detonator = Make("Detonator", prefabs);
		Make("Body", player).AddComponent<MeshRenderer>();
		prefabs.SetActive(false);
		aircraft.RingpassAudioClip = new AudioClip();
		aircraft.RangepassAudioClip = new AudioClip();
		aircraft.LevelCompleteAudioClip = new AudioClip();

		Make("Sensor", null).AddComponent<Sensor>();
		Make("Timer", null).AddComponent<Timer>();
		Camera outer = Make("SharedCameraFollow", null, 0, 10, -20).AddComponent<Camera>();
		outer.tag = "MainCamera";
		Camera inside = Make("InsideCamera", null).AddComponent<Camera>();
		inside.enabled = false;
		aircraft.cameras = new[] { outer, inside };
		Make("CrashCamera", null).AddComponent<Camera>();
		GameObject pickCamera = Make("PickCamera", null);
		pickCamera.AddComponent<Camera>();
		pickCamera.AddComponent<Animation>();
		HudCameraScript hud = Make("Hud Camera", null).AddComponent<HudCameraScript>();
		hud.gameObject.AddComponent<Camera>();
		hud.breakButton = Make("BreakButton", hud.gameObject);
		hud.breakButton.AddComponent<SpriteRenderer>();

		Text("Text_Time", Make("TimeBg", null));
		Text("MissionStatsDisplayMessage", null).transform.position = new Vector3(10, 0, 0);
		GameObject pause = Make("GamePauseDialog", null);
		foreach (string name in new[] { "Pause_MenuButton", "Pause_ResumeButton", "Pause_RestartButton" }) Button(name, pause);
		GameObject over = Make("GameCompleteDialog", null);
		foreach (string name in new[] { "Over_MenuButton", "Over_RestartButton", "Over_NextButton" }) Button(name, over);
		foreach (string name in new[] { "Text_Caption", "Over_Text_Time", "Over_Text_Coins", "Over_Text_Total_Earning" }) Text(name, over);
		GameObject rating = Make("RatingDialog", null);
		Button("button_likeit", rating);
		Button("button_notnow", rating);

		Button("FlyButton", null);
		Button("PauseButton", null);
		Button("CameraButton", null);
		Make("ScrollerKnob", Make("ScrollerBg", null), 0, -5).AddComponent<ScrollerDragScript>();
		Make("transparent", null);
		aircraft.ObjectiveBackGround = Make("ObjectiveBackGround", null);
		Text("ObjectiveText", aircraft.ObjectiveBackGround).text = "Fly through the rings in order, then head for the drop point.";
		Make("JoyStick", null);
		RadarController radar = Make("RadarCamera", null).AddComponent<RadarController>();
		radar.AircraftModel = player;
		Make("planeId", radar.gameObject, 0, -100);
		aircraft.MUI_Panel = Make("MUI_Panel", null);
		aircraft.removeAds = Make("RemoveAds", null);
		Make("BannerAd", Make("Canvas", null));

		GameObject pickObject = Make("PickObject", null, 0, 0, 40);
		pickObject.AddComponent<Rigidbody>().isKinematic = true;
		Make("Cargo", pickObject);
		Make("Rope", pickObject);
		Make("HelicopterPickPosition", null, 0, 10, 40);
		Make("HelicopterDropPosition", null, 0, 2, 400);
		Make("Ground", null, 0, -1).AddComponent<BoxCollider>().size = new Vector3(10000, 1, 10000);

		// Each level: hurdles tagged 1, 2 and 3 seven times each (enough for any list), 5, 6 and 7 once,
		// and one free-value hurdle; its mission is a ring collection, a just-move or a pick and drop.
		aircraft.paths = new Transform[12];
		aircraft.levelsArray = new Transform[12];
		aircraft.MissionsArr = new GameObject[12];
		for (int i = 0; i < 12; i++)
		{
			aircraft.paths[i] = Make("Path" + (i + 1), null, 100 * i, 50, 0).transform;
			aircraft.paths[i].eulerAngles = new Vector3(0, 30 * i, 0);
			GameObject level = Make("Level" + (i + 1), null);
			aircraft.levelsArray[i] = level.transform;
			GameObject hurdles = Make("Hurdles", level);
			Text("Objective", level).text = "Level " + (i + 1);
			for (int n = 0; n < 25; n++)
			{
				Hurdle hurdle = Trigger("Hurdle", hurdles, true).AddComponent<Hurdle>();
				hurdle.tag = n < 21 ? n % 3 + 1 : new[] { 5, 6, 7, 3 }[n - 21];
				hurdle.isFreeValue = n == 24;
			}
			string type = i % 2 == 0 ? "RingCollect" : i % 4 == 1 ? "JustMove" : "PicknDrop";
			GameObject mission = aircraft.MissionsArr[i] = Make("Mission" + (i + 1), null);
			Make(type, mission);
			Trigger("DropPoint", type == "JustMove" ? hurdles : mission, false);
			if (type == "PicknDrop") Trigger("PickPoint", hurdles, false);
			mission.SetActive(false);
			level.SetActive(false);
		}
	}
}
