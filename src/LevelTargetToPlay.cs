/// <summary>
/// The goals of the level being played, with the vegetable kinds filled in by GameTargetDate.
/// </summary>
public class LevelTargetToPlay
{
	public VTargetToPlay[] VTArr;

	public BarrierTarget[] BTArr;

	public BoxPieceTarget[] BPTArr;
}
