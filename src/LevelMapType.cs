/// <summary>
/// What a board cell holds. The eight vegetables are also the hero types: a hero type number is
/// the vegetable's value (1 Fanqie … 8 Lajiao). 0 is an empty cell, 1–99 are vegetables, 100 asks
/// for a random vegetable, and values above 100 are barriers (101 stone, 102 ice, 111 a box).
/// </summary>
public enum LevelMapType
{
	NULL = 0,
	Fanqie = 1,
	Tudou = 2,
	Luobo = 3,
	Yangcong = 4,
	Mogu = 5,
	Wandou = 6,
	Qiezi = 7,
	Lajiao = 8,
	Stone = 101,
	Ice = 102,
	Mud = 103,
	Banana = 104,
}
