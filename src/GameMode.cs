/// <summary>
/// Lists the game's two play modes, CareerMode and FreeMode.
/// </summary>
public enum GameMode {
	CareerMode,
	FreeMode
}
