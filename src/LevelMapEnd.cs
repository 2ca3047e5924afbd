/// <summary>
/// How each level ends: after a number of moves, or on the time levels after a number of seconds.
/// The moves grow with what the goals ask for.
/// </summary>
public static class LevelMapEnd
{
	/// <summary>
	/// Each call builds a new LevelEndData, so a caller that changes the returned object does not
	/// change what later calls return. LoseBoard reads only its type, to decide whether to offer
	/// extra moves.
	/// </summary>
	public static LevelEndData CreateEndByLevel(int levelNum)
	{
		// Each level number matches at most one case group. For example, level 12 gives Steps 15
		// and level 14 gives Times 160. A number in no group, including 0 or a negative one, falls
		// to the default.
		switch (levelNum)
		{
		// Move counts run from 15 here up to 50, always in steps of 5.
		case 1:
		case 2:
		case 3:
		case 12:
			return new LevelEndData { type = LevelEndType.Steps, num = 15 };
		case 4:
		case 6:
		case 7:
		case 19:
		case 22:
		case 35:
			return new LevelEndData { type = LevelEndType.Steps, num = 20 };
		case 5:
		case 8:
		case 9:
		case 10:
		case 15:
		case 16:
		case 17:
		case 18:
		case 21:
		case 23:
		case 25:
		case 30:
		case 42:
		case 48:
		case 52:
		case 62:
		case 64:
		case 72:
		case 84:
			return new LevelEndData { type = LevelEndType.Steps, num = 25 };
		case 11:
		case 13:
		case 20:
		case 24:
		case 26:
		case 28:
		case 33:
		case 39:
		case 40:
		case 47:
		case 56:
		case 57:
		case 66:
		case 67:
		case 68:
		case 69:
		case 75:
		case 79:
		case 81:
		case 82:
		case 86:
		case 87:
		case 88:
		case 89:
		case 92:
		case 99:
			return new LevelEndData { type = LevelEndType.Steps, num = 30 };
		case 27:
		case 29:
		case 32:
		case 37:
		case 38:
		case 41:
		case 43:
		case 49:
		case 50:
		case 51:
		case 53:
		case 55:
		case 59:
		case 60:
		case 61:
		case 65:
		case 71:
		case 73:
		case 78:
		case 91:
		case 93:
		case 98:
			return new LevelEndData { type = LevelEndType.Steps, num = 35 };
		case 31:
		case 45:
		case 63:
		case 70:
		case 76:
		case 77:
		case 80:
		case 83:
		case 85:
		case 90:
		case 95:
		case 100:
			return new LevelEndData { type = LevelEndType.Steps, num = 40 };
		case 36:
		case 96:
		case 97:
			return new LevelEndData { type = LevelEndType.Steps, num = 45 };
		case 44:
		case 46:
		case 58:
			return new LevelEndData { type = LevelEndType.Steps, num = 50 };
		// From here down every case is timed, with num in seconds: levels 54 and 74 get 100,
		// levels 34 and 94 get 120, and level 14 gets 160.
		case 54:
		case 74:
			return new LevelEndData { type = LevelEndType.Times, num = 100 };
		case 34:
		case 94:
			return new LevelEndData { type = LevelEndType.Times, num = 120 };
		case 14:
			return new LevelEndData { type = LevelEndType.Times, num = 160 };
		default:
			// Levels outside the table, such as the activity level, are timed.
			return new LevelEndData { type = LevelEndType.Times, num = 60 };
		}
	}
}
