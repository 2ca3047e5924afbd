// Stand-in for the T.Cheat library's tamper-protected int (T.Cheat.Type.TInt).
using T.Cheat.Listener;

namespace T.Cheat.Type
{
	/// <summary>
	/// An int kept masked in memory with a check copy beside it. A read that finds the two
	/// disagreeing (the memory was edited) tells TCheatDataListener. The default value reads as 0.
	/// </summary>
	public struct TInt
	{
		private int key;
		private int masked;
		private int check;

		public TInt(int value)
		{
			key = TCheatDataListener.NextKey();
			masked = value ^ key;
			check = unchecked(value + key);
		}

		private int Value
		{
			get
			{
				int value = masked ^ key;
				if (unchecked(value + key) != check) TCheatDataListener.Instance.Cheated();
				return value;
			}
		}

		public static implicit operator TInt(int value) { return new TInt(value); }
		public static implicit operator int(TInt t) { return t.Value; }
		public static TInt operator ++(TInt t) { return new TInt(t.Value + 1); }

		public override string ToString() { return Value.ToString(); }
	}
}
