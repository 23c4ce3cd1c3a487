/// <summary>
/// Kinds of move kept for undo, one per way a move changes the board.
/// </summary>
public enum undoMove	// enums that keeps track of  the various effects of moves 
{
	singleCardMove,
	multipleCardMove,
	wasteCardMove,
	stockCardMove,
	stockResetMove
}
