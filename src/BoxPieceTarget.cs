/// <summary>
/// One box piece goal: the piece, 1 to 20, that a treasure box on the board holds.
/// </summary>
public class BoxPieceTarget
{
	public int typeId;
}
