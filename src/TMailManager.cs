using System.Collections.Generic;

/// <summary>
/// The player's mails, fetched from the server by id. Answers arrive on the net reader thread: each
/// updates _Mails first and then raises its event, whose handlers only set flags.
/// </summary>
public class TMailManager
{
	public delegate void MailResponseHandle();

	public static event MailResponseHandle ShowMailsResponse;
	public static event MailResponseHandle LookMailResponse;
	public static event MailResponseHandle GetMailItemResponse;

	/// <summary>
	/// Null until the first list arrives; each list replaces it whole.
	/// </summary>
	public static Dictionary<long, TMail> _Mails;

	static TMailManager()
	{
		ResponseHandler.NetRespEvent += OnNetResp;
	}

	public static void NetShowMails()
	{
		TNet.ShowMails(TUuid.UUID);
	}

	public static void NetLookMail(long id)
	{
		TNet.LookMailByID(id, TUuid.UUID);
	}

	public static void NetGetMail(long id)
	{
		TNet.GetMailItemByID(id, TUuid.UUID);
	}

	public static TMail GetMailById(long id)
	{
		TMail mail;
		_Mails.TryGetValue(id, out mail);
		return mail;
	}

	public static void RemoveMailById(long id)
	{
		_Mails.Remove(id);
	}

	private static void OnNetResp(object msg)
	{
		if (msg is MailShowListAck)
		{
			var ack = (MailShowListAck)msg;
			var mails = new Dictionary<long, TMail>();
			for (var i = 0; i < ack.getArraySize(); i++)
			{
				mails[ack.getMid(i)] = ack.getMail(i);
			}
			_Mails = mails;
			if (ShowMailsResponse != null) ShowMailsResponse();
		}
		else if (msg is MailLookMsgAck)
		{
			var ack = (MailLookMsgAck)msg;
			TMail mail = _Mails == null ? null : GetMailById(ack.getMid());
			if (mail != null && ack.getS() == 1) mail._isRead = 1;
			if (LookMailResponse != null) LookMailResponse();
		}
		else if (msg is MailGetMsgAck)
		{
			var ack = (MailGetMsgAck)msg;
			TMail mail = _Mails == null ? null : GetMailById(ack.getMid());
			if (mail != null && ack.getArraySize() > 0) mail._isGet = 1;
			if (GetMailItemResponse != null) GetMailItemResponse();
		}
	}
}
