using UnityEngine;

/// <summary>
/// The menu scene's panels. Each Load hides the panel it is called from and shows its own.
/// </summary>
public class SceneSwitcher : MonoBehaviour {

	public GameObject MainMenuPanel;
	public GameObject ModeSelectionPanel;
	public GameObject LevelSelectionPanel;
	public GameObject WeaponSelectionPanel;

	public GameObject GetMainMenuScene() {
		return MainMenuPanel;
	}

	public GameObject GetLevelSelectionScene() {
		return LevelSelectionPanel;
	}

	public void LoadMainMenuScene(GameObject from) {
		Switch(from, MainMenuPanel);
	}

	public void LoadModeSelectionScene(GameObject from) {
		Switch(from, ModeSelectionPanel);
	}

	public void LoadLevelSelectionScene(GameObject from) {
		Switch(from, LevelSelectionPanel);
	}

	public void LoadWeaponSelectionScene(GameObject from) {
		Switch(from, WeaponSelectionPanel);
	}

	void Switch(GameObject from, GameObject to) {
		from.SetActive(false);
		to.SetActive(true);
	}
}
