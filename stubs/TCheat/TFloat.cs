// Stand-in for the T.Cheat library's tamper-protected float (T.Cheat.Type.TFloat).
using System;
using T.Cheat.Listener;

namespace T.Cheat.Type
{
	/// <summary>
	/// A float kept masked in memory (its bits XOR a key) with a check copy beside it. A read that
	/// finds the two disagreeing tells TCheatDataListener. The default value reads as 0.
	/// </summary>
	public struct TFloat
	{
		private int key;
		private int masked;
		private int check;

		public TFloat(float value)
		{
			int bits = BitConverter.SingleToInt32Bits(value);
			key = TCheatDataListener.NextKey();
			masked = bits ^ key;
			check = unchecked(bits + key);
		}

		private float Value
		{
			get
			{
				int bits = masked ^ key;
				if (unchecked(bits + key) != check) TCheatDataListener.Instance.Cheated();
				return BitConverter.Int32BitsToSingle(bits);
			}
		}

		public static implicit operator TFloat(float value) { return new TFloat(value); }
		public static implicit operator float(TFloat t) { return t.Value; }

		public override string ToString() { return Value.ToString(); }
	}
}
