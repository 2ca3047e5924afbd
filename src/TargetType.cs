/// <summary>
/// What a goal slot counts: vegetables, barriers, or one box piece.
/// </summary>
public enum TargetType
{
	VegetableType,
	BarrierType,
	BoxPieceType
}
