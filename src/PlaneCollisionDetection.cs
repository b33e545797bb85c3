using System;
using UnityEngine;

public class PlaneCollisionDetection : MonoBehaviour
{
	private bool isCollided;

	public GameObject prefab_detonator;

	public void OnTriggerEnter(Collider collider)
	{
		// Any trigger not tagged Hurdle ends the run, and the isGameOver check stops repeated
		// contacts from acting twice.
		if (!GameConstants.isGameOver && collider != null && collider.tag != "Hurdle")
		{
			GameConstants.isGameOver = true;
			GameObject detonator = (GameObject)UnityEngine.Object.Instantiate(this.prefab_detonator, base.transform.position, base.transform.rotation);
			// Spawns a detonator effect that is destroyed after five seconds.
			UnityEngine.Object.Destroy(detonator, 5f);
			GameConstants.isCrashed = true;
			GameObject.FindGameObjectWithTag("Player").GetComponent<AirCraftHandler>().ShowMissionStatMessage("Crashed", "MissionFailed");
			// A drag of 50 on the root rigidbody brings the wreck almost to a halt.
			base.transform.root.rigidbody.drag = 50f;
		}
	}
}
