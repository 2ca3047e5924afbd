/// <summary>
/// Seal of a treasure box (Box.boxType). Each line next to a box, and each skill or bomb that
/// covers it, takes one layer off; the box opens when none is left.
/// </summary>
public enum BoxSealType
{
	/// <summary>
	/// Silver box held by one lock.
	/// </summary>
	lock_level0 = 0,

	/// <summary>
	/// Gold box: a chain over the lock. Only a skill or the bomb breaks the chain (tutorials 78
	/// and 79); the lock then opens like a silver box's.
	/// </summary>
	lock_level1
}
