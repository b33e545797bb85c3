/*
 * While the Sensor object's sensor mode is off and the run is still going, each active box or mesh
 * collider tagged Hurdle that enters this trigger is reported to the player's AirCraftHandler by
 * its Hurdle tag. The hurdle is then deactivated so it is counted only once.
 */
using UnityEngine;

public class MultiSensor : MonoBehaviour
{
	private AirCraftHandler aircraft;

	private bool isEnabled;

	private bool failed;

	private void Start()
	{
		this.aircraft = GameObject.FindGameObjectWithTag("Player").GetComponent<AirCraftHandler>();
		this.isEnabled = !GameObject.Find("Sensor").GetComponent<Sensor>().isSensorModeEnabled;
	}

	private void OnTriggerEnter(Collider collider)
	{
		if (!GameConstants.isGameOver && !GameConstants.isCrashed && collider.tag == "Hurdle" && this.isEnabled && collider.gameObject.activeSelf && (collider.GetType() == typeof(BoxCollider) || collider.GetType() == typeof(MeshCollider)))
		{
			Debug.Log("Collider Name: " + collider.name);
			if (this.aircraft != null)
			{
				this.aircraft.CheckMissionStat(collider.transform.GetComponent<Hurdle>().tag);
			}
			collider.transform.gameObject.SetActive(false);
		}
	}
}
