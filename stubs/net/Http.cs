// Stands in for the `net` library's Http: the game's connection to its server. Each request is an
// HTTP POST to NetCallBack.getLoginUrl() whose body is the 16-bit protocol id, the language (32-bit),
// the version string (16-bit length, then chars) and the request's payload; the answer's body is the
// protocol id and the ack's payload (stubs/server/GameServer.cs is the other end). Requests go out
// one after another in the order sent, and their answers wait in order for the listener's reader
// thread (ResponseListener.handleMessage). A server that can't be reached, fails or doesn't answer
// within the timeout gives a -1 Response in place of the answer. Under Unity a local server's answer
// comes within a frame or two, so a frame of game time waits in real time (AwaitAnswers) until the
// answers of the requests sent so far have been handled.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace net
{
	public class Http
	{
		// A connection with nothing waiting for this long closes itself, which ends its reader
		// thread; TNet.getHttp opens a new one for the next request.
		const int IdleMillis = 2000;
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

		private ResponseListener listener;
		private NetCallBack callBack;
		private readonly object sync = new object();
		private readonly Queue<Response> answers = new Queue<Response>();
		private int pending;
		private DateTime lastUse = DateTime.UtcNow;
		private Task sending = Task.CompletedTask;
		private bool closed;
		// Requests sent with async, over all connections, whose answers the listener hasn't handled yet.
		static readonly object flight = new object();
		static int inFlight;

		public bool isClosed
		{
			get { lock (sync) return closed; }
		}

		public static Http getLoginHttp(ResponseListener listener, NetCallBack callBack)
		{
			return new Http { listener = listener, callBack = callBack };
		}

		// With async the answer is queued for the reader thread (or, should the connection have
		// closed meanwhile, handed to the listener as it arrives). Without, the call waits for it
		// and hands it to the listener on the caller's thread.
		public void request(int protocolID, byte[] payload, bool async)
		{
			if (!async)
			{
				listener.handle(post(protocolID, payload));
				return;
			}
			lock (flight) inFlight++;
			lock (sync)
			{
				pending++;
				sending = sending.ContinueWith(_ =>
				{
					Response resp = post(protocolID, payload);
					bool noReader;
					lock (sync)
					{
						pending--;
						noReader = closed;
						if (!noReader)
						{
							answers.Enqueue(resp);
							lastUse = DateTime.UtcNow;
							Monitor.PulseAll(sync);
						}
					}
					if (noReader)
						try { listener.handle(resp); } finally { Handled(); }
				}, TaskScheduler.Default);
			}
		}

		// Waits until the answers to all requests sent so far have been handled, or the timeout has passed.
		public static void AwaitAnswers()
		{
			DateTime end = DateTime.UtcNow + client.Timeout + TimeSpan.FromSeconds(1);
			lock (flight)
				while (inFlight > 0)
				{
					int left = (int)(end - DateTime.UtcNow).TotalMilliseconds;
					if (left <= 0) return;
					Monitor.Wait(flight, left);
				}
		}

		internal static void Handled()
		{
			lock (flight)
			{
				inFlight--;
				Monitor.PulseAll(flight);
			}
		}

		// The next answer, or null: at once when !wait and none is there, or once the connection
		// has closed.
		internal Response take(bool wait)
		{
			lock (sync)
			{
				while (answers.Count == 0)
				{
					if (!wait || closed) return null;
					int idle = IdleMillis - (int)(DateTime.UtcNow - lastUse).TotalMilliseconds;
					if (pending == 0 && idle <= 0)
					{
						closed = true;
						return null;
					}
					Monitor.Wait(sync, pending > 0 ? Timeout.Infinite : idle);
				}
				lastUse = DateTime.UtcNow;
				return answers.Dequeue();
			}
		}

		private Response post(int protocolID, byte[] payload)
		{
			var head = new ByteArrayDataOutputStream();
			head.writeShort(protocolID);
			head.writeInt(callBack.getLang());
			head.writeStringShort(callBack.getVersion());
			var body = new List<byte>(head.toByteArray());
			body.AddRange(payload);
			string url = callBack.getLoginUrl();
			callBack.debug("net: request " + protocolID + " to " + url);
			try
			{
				using (HttpResponseMessage msg = client.PostAsync(url, new ByteArrayContent(body.ToArray())).Result)
				{
					if (!msg.IsSuccessStatusCode) return new Response(-1, "HTTP " + (int)msg.StatusCode);
					return new Response(msg.Content.ReadAsByteArrayAsync().Result);
				}
			}
			catch (Exception e)
			{
				return new Response(-1, e.GetBaseException().Message);
			}
		}
	}
}
