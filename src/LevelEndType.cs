/// <summary>
/// A level ends when its moves run out, or when its time does.
/// </summary>
public enum LevelEndType
{
	Steps,
	Times
}
