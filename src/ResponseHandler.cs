/*
 * Turns server responses into typed acknowledgement objects and publishes them through one static
 * event, so every subscriber receives every message whichever instance handled it. handle branches
 * on the protocol ID: a negative ID is an error, and only -1 is forwarded, as a null message. A
 * known positive ID is wrapped in its Ack class, logged and raised. A reader thread runs run,
 * which keeps calling the inherited handleMessage on the Http given by setHttp until that
 * connection is closed. The two static readers decode length-prefixed char strings from a byte
 * stream.
 */
using System.Text;
using net;
using UnityEngine;

public class ResponseHandler : ResponseListener
{
    public delegate void NetRespHandle(object msg);


    /// <summary>
    /// Static, so subscribers attach once and hear from any handler; a null argument marks an error
    /// raised by Error.
    /// </summary>
    public static event NetRespHandle NetRespEvent;

    private Http http;

    public void setHttp(Http http)
    {
        this.http = http;
    }

    /// <summary>
    /// Public and static, so code outside handle can also report a failure; subscribers receive
    /// null.
    /// </summary>
    public static void Error()
    {
        Debug.LogWarning("ResponseHandler Error 1111 " + (NetRespEvent == null));
        if (NetRespEvent != null) NetRespEvent.Invoke(null);
    }

    public override void handle(Response resp)
    {
        Debug.Log("errMsg=" + resp.getProtocolID());
        // Other negative IDs reach only the log; no event is raised for them.
        if (resp.getProtocolID() < 0)
        {
            var errMsg = resp.getErrorMessage();
            Debug.Log("errMsg=" + errMsg);
            switch (resp.getProtocolID())
            {
                case -1:
                    Error();
                    break;
            }
        }
        else
        {
            // IDs not listed here are dropped silently.
            switch (resp.getProtocolID())
            {
                case 5:
                    var msg = new DownLoadFileAck(resp);
                    if (NetRespEvent != null) NetRespEvent.Invoke(msg);
                    break;
                case 4:
                    var msg2 = new CheckVersionAck(resp);
                    Debug.LogWarning("versionAck, version =" + msg2.getGameVersoion() + "   " +
                                     (NetRespEvent == null));
                    if (NetRespEvent != null) NetRespEvent.Invoke(msg2);
                    break;
                case 1:
                    var msg3 = new UUIDAck(resp);
                    // The UUID is stored globally before the event fires, so subscribers can
                    // already read TUuid.UUID.
                    TUuid.UUID = msg3.getUuid();
                    if (NetRespEvent != null) NetRespEvent.Invoke(msg3);
                    break;
                case 6:
                    var msg4 = new MailShowListAck(resp);
                    Debug.Log("Remind mail size : " + msg4.getArraySize());
                    if (NetRespEvent != null) NetRespEvent.Invoke(msg4);
                    break;
                case 7:
                    var msg5 = new MailLookMsgAck(resp);
                    Debug.Log("[Look Mail] : " + msg5.getS());
                    if (NetRespEvent != null) NetRespEvent.Invoke(msg5);
                    break;
                case 8:
                    var msg6 = new MailGetMsgAck(resp);
                    Debug.Log("[Get Mail] : " + msg6.getArraySize() + " , Id = " + msg6.getMid());
                    if (NetRespEvent != null) NetRespEvent.Invoke(msg6);
                    break;
                case 3:
                    var msg7 = new ActivityAwardAck(resp);
                    Debug.Log("ActivityAwardAck : " + msg7.getState());
                    if (NetRespEvent != null) NetRespEvent.Invoke(msg7);
                    break;
                case 2:
                    var msg8 = new LoginUserAck(resp);
                    Debug.Log("LoginUserAck : [day] " + msg8.getActvLoginCnt() + "  state:  " +
                              msg8.getActvLoginStateStr());
                    if (NetRespEvent != null) NetRespEvent.Invoke(msg8);
                    break;
                case 9:
                    var msg9 = new NeedUpdateActivityAck(resp);
                    Debug.Log("NeedUpdateActivityAck : " + msg9.getNeedId() + "   " + msg9.getState());
                    if (NetRespEvent != null) NetRespEvent.Invoke(msg9);
                    break;
                case 10:
                    var msg10 = new UpdateActivityAck(resp);
                    Debug.Log("UpdateActivityAck : " + msg10.getUpAid() + "   " + msg10.getState());
                    if (NetRespEvent != null) NetRespEvent.Invoke(msg10);
                    break;
            }
        }
    }

    public void run()
    {
        while (true)
        {
            // Rechecked on every pass: the loop ends once the connection closes, and returns at
            // once if setHttp was not called first.
            if (http == null || http.isClosed) return;

            handleMessage(http, true);
        }
    }

    /// <summary>
    /// Reads a 16-bit count, then that many chars; a count of zero or less yields an empty string,
    /// and a count of 3 reads three chars.
    /// </summary>
    public static string readStringShort(ByteArrayDataInputStream bais)
    {
        var sb = new StringBuilder();
        var size = bais.readShort();
        for (var i = 0; i < size; i++)
        {
            sb.Append(bais.readChar());
        }
        return sb.ToString();
    }

    /// <summary>
    /// Same as readStringShort but with a 32-bit count.
    /// </summary>
    public static string readUTFInt(ByteArrayDataInputStream bais)
    {
        var sb = new StringBuilder();
        var size = bais.readInt();
        for (var i = 0; i < size; i++)
        {
            sb.Append(bais.readChar());
        }
        return sb.ToString();
    }
}
