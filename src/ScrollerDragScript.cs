using UnityEngine;

/// <summary>
/// The throttle knob on ScrollerBg. Reset puts it back where it started.
/// </summary>
public class ScrollerDragScript : MonoBehaviour {

	Vector3 startPosition;

	void Awake() {
		startPosition = transform.localPosition;
	}

	public void Reset() {
		transform.localPosition = startPosition;
	}
}
