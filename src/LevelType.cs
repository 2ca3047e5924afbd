/// <summary>
/// How a level is played: the usual board (MODE_1), a night board lit by touch, or the timed
/// activity level.
/// </summary>
public enum LevelType
{
	MODE_1 = 1,
	Night = 2,
	ActivetyPlay_01 = 3,
}
