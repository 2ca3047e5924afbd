	/// <summary>
	/// Four named charge modes, which take the implicit values zero through three.
	/// </summary>
	public enum _ChargeMode {
		Once,
		Clamp,
		Loop,
		PingPong
	}
