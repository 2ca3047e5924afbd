/*
 * Static front for the server requests: each method fetches the shared connection from getHttp and
 * sends one request, and the replies arrive through ResponseHandler's NetRespEvent. getHttp builds
 * the login connection lazily with the one shared handler, gives it to that handler and starts a
 * thread running handler.run to read responses.
 */
using UnityEngine;
using net;
using System.Threading;

public class TNet : MonoBehaviour
{
    public static Http http;

    public static ResponseHandler handler = new ResponseHandler();


    public static Http getHttp()
    {
        // Also runs after a close, so the next request reconnects and starts a new reader thread;
        // setHttp must come before the thread starts or run returns at once.
        if (http == null || http.isClosed)
        {
            http = Http.getLoginHttp(handler, new RennetixNetCallBack());
            handler.setHttp(http);
            var childthread = new Thread(handler.run);
            childthread.Start();
        }
        return http;
    }

    public static void RegsitUUID()
    {
        UUIDReq.request(getHttp(), true);
    }

    public static void ShowMails(string uuid)
    {
        MailShowListReq.request(getHttp(), uuid, true);
    }

    public static void LookMailByID(long id, string uuid)
    {
        MailLookMsgReq.request(getHttp(), id, uuid, true);
    }

    public static void GetMailItemByID(long id, string uuid)
    {
        MailGetMsgReq.request(getHttp(), id, uuid, true);
    }

    public static void CheckVersionBySever(string version, byte language)
    {
        CheckVersionReq.request(getHttp(), version, language, true);
    }

    public static void DownLoadJsonFile(string filename)
    {
        DownLoadFileReq.request(getHttp(), filename, true);
    }

    public static void LoginUser(string uuid)
    {
        LoginUserReq.request(getHttp(), uuid, true);
    }

    public static void LoginAwardReq(string uuid, string awardId)
    {
        ActivityAwardReq.request(getHttp(), uuid, 1, awardId, true);
    }

    public static void NeedUpdateActivity(string uuid, int activityID)
    {
        NeedUpdateActivityReq.request(getHttp(), uuid, activityID, true);
    }

    public static void UpdateActivity(string uuid, int activityID)
    {
        UpdateActivityReq.request(getHttp(), uuid, activityID, true);
    }
}
