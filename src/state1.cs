/// <summary>
/// Modes of the in-game screen, one at a time.
/// </summary>
public enum state1  // holds the enum of the different states in which the inGame can be in
{
	inGame,
	settingState,
	customizeState
}
