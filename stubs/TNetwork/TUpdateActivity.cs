// Stands in for the T.Network library's TUpdateActivity: asks whether an activity has started a
// new round since this player last took its data. If so the client tells the server it takes the
// new round, and UpdateActivityResponse reports (activity id, 1); otherwise (activity id, 0).
namespace T.Network
{
	public class TUpdateActivity
	{
		public delegate void UpdateActivityHandle(int aid, int astate);

		public static event UpdateActivityHandle UpdateActivityResponse;

		static TUpdateActivity()
		{
			ResponseHandler.NetRespEvent += OnNetResp;
		}

		public static void NetIsNeedUpdateActivity(int activityID)
		{
			TNet.NeedUpdateActivity(TUuid.UUID, activityID);
		}

		private static void OnNetResp(object msg)
		{
			if (msg is NeedUpdateActivityAck)
			{
				var ack = (NeedUpdateActivityAck)msg;
				if (ack.getState() == 1)
				{
					TNet.UpdateActivity(TUuid.UUID, ack.getNeedId());
				}
				else if (UpdateActivityResponse != null)
				{
					UpdateActivityResponse(ack.getNeedId(), 0);
				}
			}
			else if (msg is UpdateActivityAck)
			{
				var ack = (UpdateActivityAck)msg;
				if (UpdateActivityResponse != null) UpdateActivityResponse(ack.getUpAid(), ack.getState());
			}
		}
	}
}
