// Stands in for the `net` library's NetCallBack: what the game tells the library (language, login
// URL, version string) and where the library's debug lines go.
namespace net
{
	public abstract class NetCallBack
	{
		public abstract int getLang();
		public abstract string getLoginUrl();
		public abstract string getVersion();
		public abstract void debug(string msg);
	}
}
