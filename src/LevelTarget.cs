/// <summary>
/// A level's goals as LevelMapTarget lists them. Each array is left null when the level has no
/// goal of that kind.
/// </summary>
public class LevelTarget
{
	// Vegetable goals: only the counts are fixed, GameTargetDate picks the kinds when a level opens.
	public VTarget[] VTArr;

	public BarrierTarget[] BTArr;

	public BoxPieceTarget[] BPTArr;
}
