using System;
using UnityEngine;

/// <summary>
/// A touchable sprite button. A touch raises TouchDown_Click_Event with this button's object while its
/// input is on; SetActive turns the input on or off and leaves the object as it is.
/// </summary>
public class DialogButton : MonoBehaviour {

	public event Action<GameObject> TouchDown_Click_Event;
	public Sprite normalSprite;
	public Sprite selectedSprite;
	public int Tagging;
	bool isInputEnabled = true;

	public void SetActive(bool active) {
		isInputEnabled = active;
	}

	public void Normal() {
		GetComponent<SpriteRenderer>().sprite = normalSprite;
	}

	public void Selected() {
		GetComponent<SpriteRenderer>().sprite = selectedSprite;
	}

	void OnMouseDown() {
		if (isInputEnabled && TouchDown_Click_Event != null) {
			TouchDown_Click_Event(gameObject);
		}
	}
}
