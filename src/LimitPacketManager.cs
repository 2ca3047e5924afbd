using System;

/// <summary>
/// The limited-packet activity: its bundles, with ids 1, 2, ... in order.
/// </summary>
public class LimitPacketManager : TActivityBean
{
	public LimitPacket[] Packets = new LimitPacket[0];

	public int GetPackerListCount()
	{
		return Packets.Length;
	}

	/// <summary>
	/// The bundle with this id, or null.
	/// </summary>
	public LimitPacket GetPacketItem(int id)
	{
		return Array.Find(Packets, packet => packet.Id == id);
	}
}
