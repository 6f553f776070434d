/// <summary>
/// The states of DiscoSimon_Cntrl's game, from the scene's fade-in to the game-over screen.
/// </summary>
public enum GameState
{
	FadeIn,
	HowToPlay,
	Starting,
	Ready,
	DemoCountDown,
	PlayDemo,
	PlayerInput,
	CompleteLevel,
	Lose,
	MileStone,
	Win,
	Continue,
	Menu,
	GameOver
}
