/// <summary>
/// Game state; Home comes first, so it is the default.
/// </summary>
public enum GameState {
	Home,
	Running,
	Pause,
	Dead
}
