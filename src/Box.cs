/// <summary>
/// One treasure box of a level: its seal and the box piece (a BoxPieceTarget typeId) inside.
/// </summary>
public class Box
{
	public BoxSealType boxType;

	public int typeId;
}
