/*
 * Caches what the HUD needs when the component starts: the camera named Hud Camera, the current
 * platform, the normal and pressed brake sprites loaded from Resources, the brake button's
 * renderer, and the object tagged Player.
 */
using UnityEngine;

public class HudCameraScript : MonoBehaviour {

	public GameObject breakButton;
	WheelBrake	wheelBrakeBackLeftObject;
	WheelBrake	wheelBrakeBackRightObject;
	public GameObject wheelColliderBackLeft;
	public GameObject wheelColliderBackRight;
	public GameObject cameraObject;
	Camera cam;
	RaycastHit hit;
	Ray myRay;
	Ray ray;
	Touch touch;
	int Platform;
	Sprite brakeNormalSprite;
	Sprite brakePressedSprite;
	SpriteRenderer brakeButtonRenderer;
	public GameObject PlaneModel;
	void Start () {
		cam = GameObject.Find("Hud Camera").GetComponent<Camera>();
		// The RuntimePlatform value is stored as its underlying integer.
		Platform = (int)Application.platform;
		brakeNormalSprite = (Sprite)Resources.Load("2D/GamePlay/Break", typeof(Sprite));
		brakePressedSprite = (Sprite)Resources.Load("2D/GamePlay/Break1", typeof(Sprite));
		brakeButtonRenderer = breakButton.GetComponent<SpriteRenderer>();
		// This lookup overwrites any PlaneModel assigned in the inspector.
		PlaneModel = GameObject.FindGameObjectWithTag("Player");
	}
	bool applyBrake;
}
