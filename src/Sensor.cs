using UnityEngine;

/// <summary>
/// Tilt steering. isSensorModeEnabled is set in the scene; while it is off, MultiSensor counts hurdles.
/// </summary>
public class Sensor : MonoBehaviour {

	public bool isSensorModeEnabled;
	Vector3 levelTilt;

	/// <summary>
	/// The present tilt becomes level.
	/// </summary>
	public void ResetAdjustments() {
		levelTilt = Input.acceleration;
	}

	public void Reset() {
		levelTilt = Vector3.zero;
	}
}
