// Stands in for the `net` library's ResponseListener: the game's handler of server answers.
namespace net
{
	public abstract class ResponseListener
	{
		public abstract void handle(Response resp);

		// Takes the connection's next answer and handles it. With wait, blocks until one is there
		// (returns without one only when the connection closes); without, returns at once if none is.
		// A handler's exception is logged, as Unity logs one thrown on a script's thread, and the
		// reader goes on.
		public void handleMessage(Http http, bool wait)
		{
			Response resp = http.take(wait);
			if (resp == null) return;
			try { handle(resp); }
			catch (System.Exception e) { UnityEngine.Debug.LogError(e.ToString()); }
			finally { Http.Handled(); }
		}
	}
}
