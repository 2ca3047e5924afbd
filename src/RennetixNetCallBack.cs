/*
 * Feeds the net library its language, login URL and version from the static NetConfig fields, and
 * sends its debug text to the Unity log.
 */
using net;
using UnityEngine;

public class RennetixNetCallBack : NetCallBack
{
    public override int getLang()
    {
        return NetConfig.lang;
    }

    public override string getLoginUrl()
    {
        return NetConfig.LOGIN_URL;
    }

    public override string getVersion()
    {
        return NetConfig.getVersion();
    }

    public override void debug(string msg)
    {
        Debug.Log(msg);
    }
}
