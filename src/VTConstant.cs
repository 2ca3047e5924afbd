/// <summary>
/// Constants shared by the tiles and the skills that act on them.
/// </summary>
public class VTConstant
{
	// The states a board tile can be in, in the same order as VTSprite.VTState.
	public enum eNodeState
	{
		Normal = 0,
		Freezing,
		Gasing,
		SolidGas
	}
}
