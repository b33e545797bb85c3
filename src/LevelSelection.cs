/*
 * Runs a horizontally draggable strip of level buttons. Start clamps its position, wires the Back,
 * Fly and locked-dialog buttons, and gives each child named LevelN a Level component, locking
 * those past the saved unlocked count. Mouse drag moves the strip. Update handles the mouse
 * release by raycasting from the pointer, and unless the press turned into a drag it either shows
 * the locked dialog or moves the hover marker and picks the level. The chosen index stays in
 * GameConstants.levelNo when Fly loads the Game scene, and while the locked dialog is open, drag
 * and release input are ignored.
 */
using UnityEngine;

public class LevelSelection : MonoBehaviour {
	Vector3 startingPoint;
	Vector3 screenPoint;
	Vector3 offset;
	Vector3 scanPos;
	Vector3 diff;
	public Camera cam;
	float oldPoint   = 0;
	float dragIncrement = 0;
	private bool disableSelection = false;
	Transform[] LevelsArray;
	public GameObject BackButton;
	public GameObject FlyButton;
	GameObject HoverSprite;
	public GameObject LevelLength;
	public GameObject Prefab_LockedBg;
	GameObject ButtonSoundObject;
	public GameObject LockedDialog;
	public GameObject LockedDialogOkButton;
	public GameObject Level_Image;
	private int unlockedLevels = 3;
	// Use this for initialization
	SceneSwitcher sceneSwitcher;
		void Start () 
		{
			Debug.Log (name);
			sceneSwitcher = GameObject.Find ("SceneSwitcher").GetComponent<SceneSwitcher> ();
			ButtonSoundObject = GameObject.Find("ButtonSoundObject");
			// Keeps x within -178 to -100, the same range dragging enforces, so the strip cannot
			// scroll past its ends.
			transform.position = new Vector3(Mathf.Clamp(transform.position.x, -178, -100) , transform.position.y, transform.position.z);
			// Selection starts at level index 0 until the player taps a level.
			GameConstants.levelNo = 0;
			BackButton.GetComponent<DialogButton>().TouchDown_Click_Event += BackButton_OnClick;
			FlyButton.GetComponent<DialogButton>().TouchDown_Click_Event += FlyButton_OnClick;
			HoverSprite = GameObject.Find("Hover");
			LevelLength = GameObject.Find("LevelLength").transform.parent.gameObject;
			LockedDialog = GameObject.Find("LockedDialog").gameObject;
			LockedDialogOkButton = GameObject.Find("LockedDialogOkButton").gameObject;
			LockedDialogOkButton.GetComponent<DialogButton>().TouchDown_Click_Event += LockedDialogOkButton_OnClick;
			LockedDialog.SetActive(false);
			// If the key is absent it reads as 0, so only index 0 (Level1) is open. With a stored
			// 3, indices 0 to 3 (Level1 to Level4) are open, because locking starts above
			// unlockedLevels.
			unlockedLevels = PlayerPrefs.GetInt("unlockedlevels");
			for (int i = 0; i < transform.childCount ; i++) {
				// Children are looked up by name, Level1 upward. i only runs up to childCount, and
				// a name that is not found is skipped.
				Transform t = transform.FindChild("Level"+(i+1));
				if(t != null)
				{
					Level lvl =	t.gameObject.AddComponent<Level>();
					// The tag is a zero-based index. Level1 gets 0, which later becomes
					// GameConstants.levelNo and picks preview image 1.
					lvl.tag = i;
					if(i > unlockedLevels)
					{
						// The locked overlay is parented to the level and centred on it, so it
						// moves with the strip.
						GameObject go = (GameObject)GameObject.Instantiate(Prefab_LockedBg, Vector3.zero, Quaternion.identity);
						go.transform.parent = lvl.transform;
						go.transform.localPosition =new Vector3(0 ,0 , 0);
						lvl.isLocked = true;
					}
					else
					{
						lvl.isLocked = false;
					}
					
				}
			}
		}
		

	/// <summary>
	/// Reverses ShowLockedDialog by hiding the dialog and enabling Fly and Back again.
	/// </summary>
	public void LockedDialogOkButton_OnClick(GameObject sender)
	{
		LockedDialog.SetActive(false);
		FlyButton.GetComponent<DialogButton>().SetActive(true);
		BackButton.GetComponent<DialogButton>().SetActive(true);
	}

	public void ShowLockedDialog()
	{
		LockedDialog.SetActive(true);
		FlyButton.GetComponent<DialogButton>().SetActive(false);
		BackButton.GetComponent<DialogButton>().SetActive(false);
	}

	public void FlyButton_OnClick(GameObject sender)
	{
		ButtonSoundObject.audio.Play();
		Application.LoadLevel("Game");
	}

	public void BackButton_OnClick(GameObject sender)
	{
		ButtonSoundObject.audio.Play();
		sceneSwitcher.LoadModeSelectionScene( sceneSwitcher.GetLevelSelectionScene() );
	}

	#region Input Events

	/// <summary>
	/// Records the offset between the strip and the pointer in world space, at the strip's screen
	/// depth, so dragging keeps the grabbed point under the pointer. It also saves the pointer x as
	/// the baseline for drag detection.
	/// </summary>
	void OnMouseDown()
	{
		if (LockedDialog.activeSelf) {
			return;
		}
		
		scanPos = transform.position;
		screenPoint = cam.WorldToScreenPoint(scanPos);
		offset = scanPos - cam.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
		oldPoint = Input.mousePosition.x;

	}

	void OnMouseDrag()
	{
		if (LockedDialog.activeSelf) {
			return;
		}
		
		Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);


		// OnMouseDown runs again at the end of every drag step, so oldPoint holds the previous
		// frame's x. For example, moving from x 200 to 201 in one frame is under 1.3 and is not a
		// drag, while a move to 202 is, and that cancels selection on release.
		if(Mathf.Abs(Input.mousePosition.x - oldPoint) >= 1.3f )
		{
			disableSelection  = true;
		}
		Vector3 curPosition = cam.ScreenToWorldPoint(curScreenPoint) + offset;
		// The strip follows the finger, within the same bounds Start keeps.
		transform.position = new Vector3(Mathf.Clamp(curPosition.x, -178, -100), transform.position.y, transform.position.z);
		// Refreshes the offset and the x baseline for the next frame.
		OnMouseDown();
	}

	void Update()
	{
		if (Input.GetMouseButtonUp(0) && !LockedDialog.activeSelf) {
			// Turning off the strip's own collider keeps the strip itself out of the raycast
			// results, so only the level buttons are hit.
			transform.GetComponent<BoxCollider>().enabled = false;
			OnMouseUpEvent();
			transform.GetComponent<BoxCollider>().enabled = true;
		}
	}
	
	void OnMouseUpEvent()
	{
		Ray ray = cam.ScreenPointToRay(Input.mousePosition);

		oldPoint = Input.mousePosition.x;

		 // RaycastAll returns every collider on the ray, and each Level-tagged hit among them is
		 // handled.
		 hits = Physics.RaycastAll(ray);
		for (int i = 0; i < hits.Length; i++) {
			RaycastHit hit = hits[i];
			if (hit.collider != null ) {
				if (hit.collider.tag == "Level" && !disableSelection ) {
					ButtonSoundObject.audio.Play();
					if(hit.collider.GetComponent<Level>().isLocked)
					{
						ShowLockedDialog();
					}
					else
					{
						// The single hover sprite is reparented to the chosen level and centred on
						// it.
						HoverSprite.transform.parent = hit.collider.transform;
						HoverSprite.transform.localPosition = new Vector3(0 , 0 , 0 );
						GameConstants.levelNo = hit.collider.GetComponent<Level>().tag;
						// The preview image is named by the one-based level number, so tag 2 loads
						// ".../Levels/3".
						Level_Image.GetComponent<SpriteRenderer>().sprite = (Sprite)Resources.Load("2D/select level/Levels/"+(GameConstants.levelNo+1) , typeof(Sprite));
					}
					
				}
			}

		}
		// Clears the drag flag so the next press can select again.
		disableSelection = false;
	}

	RaycastHit[] hits;
	#endregion
	
}
