/*
 * Every frame, moves the planeId sprite to the aircraft's x and z while keeping its own height,
 * and rolls it about z to match the aircraft's heading.
 */
using UnityEngine;

public class RadarController : MonoBehaviour
{
	public GameObject AircraftModel;

	public GameObject AircraftIdSprite;

	private void Start()
	{
		AircraftIdSprite = GameObject.Find("planeId");
	}

	private void Update()
	{
		AircraftIdSprite.transform.position = new Vector3(AircraftModel.transform.position.x, AircraftIdSprite.transform.position.y, AircraftModel.transform.position.z);
		AircraftIdSprite.transform.localEulerAngles = new Vector3(0f, 0f, AircraftModel.transform.eulerAngles.y);
	}
}
