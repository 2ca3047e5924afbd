/// <summary>
/// Static client settings read by the network callback; getVersion joins five of them with dots, so
/// the defaults give a string starting "0.01.1.2.".
/// </summary>
public class NetConfig
{
    public static string LOGIN_URL = "http://sanxiao.server.example:8888/vegsocial_elimination/Start";
    public static int lang = 0;
    public static string ver = "0.01";
    public static byte mobileType = 1;
    public static byte peersite = 2;
    public static string mac = "0800270094C1";
    public static string realphone = "iphone31";


    public static string getVersion()
    {
        return ver + "." + mobileType + "." + peersite + "." + mac + "." + realphone;
    }
}
