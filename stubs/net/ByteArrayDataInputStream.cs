// Stands in for the `net` library's ByteArrayDataInputStream: reads big-endian values from a byte
// array, as Java's DataInputStream does (a char is one UTF-16 unit, two bytes).
namespace net
{
	public class ByteArrayDataInputStream
	{
		private byte[] buf;
		private int pos;

		public ByteArrayDataInputStream(byte[] buf)
		{
			this.buf = buf;
		}

		public byte readByte()
		{
			return buf[pos++];
		}

		public short readShort()
		{
			return (short)((readByte() << 8) | readByte());
		}

		public char readChar()
		{
			return (char)readShort();
		}

		public int readInt()
		{
			return (readShort() << 16) | (ushort)readShort();
		}

		public long readLong()
		{
			return ((long)readInt() << 32) | (uint)readInt();
		}
	}
}
