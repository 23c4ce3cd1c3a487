/// <summary>
/// Menu screens; howToPlay through howToPlay4 are the help pages in order.
/// </summary>
public enum state  // enums to hold the different menu states
{
		main,
		selectDeck,
		gameCenter,
		options,
		customized,
		highScore,
		howToPlay,
		howToPlay2,
		howToPlay3,
		howToPlay4,
		credits,
		theme
}
