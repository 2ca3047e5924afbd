// Stands in for the `net` library's ByteArrayDataOutputStream: the writer matching
// ByteArrayDataInputStream (big-endian). Strings go as a 16-bit (or 32-bit) length and then their
// chars, the form ResponseHandler.readStringShort and readUTFInt read back.
using System.Collections.Generic;

namespace net
{
	public class ByteArrayDataOutputStream
	{
		private List<byte> buf = new List<byte>();

		public void writeByte(int v)
		{
			buf.Add((byte)v);
		}

		public void writeShort(int v)
		{
			writeByte(v >> 8);
			writeByte(v);
		}

		public void writeChar(char v)
		{
			writeShort(v);
		}

		public void writeInt(int v)
		{
			writeShort(v >> 16);
			writeShort(v);
		}

		public void writeLong(long v)
		{
			writeInt((int)(v >> 32));
			writeInt((int)v);
		}

		public void writeStringShort(string s)
		{
			writeShort(s.Length);
			foreach (char c in s) writeChar(c);
		}

		public void writeUTFInt(string s)
		{
			writeInt(s.Length);
			foreach (char c in s) writeChar(c);
		}

		public byte[] toByteArray()
		{
			return buf.ToArray();
		}
	}
}
