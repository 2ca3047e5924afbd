// Stands in for the `net` library's Response: one answer from the server, a protocol id and the
// payload the ack classes read. A negative id is an error: -1 when the server could not be reached
// or did not answer, with the reason as its error message.
namespace net
{
	public class Response
	{
		private int protocolID;
		private string errorMessage;
		private ByteArrayDataInputStream data;

		// body: 16-bit protocol id, then the payload.
		public Response(byte[] body)
		{
			data = new ByteArrayDataInputStream(body);
			protocolID = data.readShort();
		}

		public Response(int protocolID, string errorMessage)
		{
			this.protocolID = protocolID;
			this.errorMessage = errorMessage;
		}

		public int getProtocolID()
		{
			return protocolID;
		}

		public string getErrorMessage()
		{
			return errorMessage;
		}

		public ByteArrayDataInputStream getInputStream()
		{
			return data;
		}
	}
}
