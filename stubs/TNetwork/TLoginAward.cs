// Stands in for the T.Network library's TLoginAward: the login-award activity's talk with the
// server. NetLoginUser reports the login and puts the server's day count and claimed days into
// TActivityManager's LoginAwardActivity, then raises LoginResponse. NetAward claims one day's award:
// Response gives the server's state (1 granted, -1 bad parameters, -2 not enough login days, -3
// already claimed, -4 activity not open) and the award id, after a granted or already-claimed day is
// marked claimed; if the server fails meanwhile, GetRewardErrorWithNoNetResponse is raised instead.
namespace T.Network
{
	public class TLoginAward
	{
		public delegate void LoginResponseHandle();
		public delegate void AwardResponseHandle(int state, string awardID);
		public delegate void NoNetResponseHandle();

		public static event LoginResponseHandle LoginResponse;
		public static event AwardResponseHandle Response;
		public static event NoNetResponseHandle GetRewardErrorWithNoNetResponse;

		private static bool isWaitingAward;

		static TLoginAward()
		{
			ResponseHandler.NetRespEvent += OnNetResp;
		}

		public static void NetLoginUser()
		{
			TNet.LoginUser(TUuid.UUID);
		}

		public static void NetAward(string awardId)
		{
			isWaitingAward = true;
			TNet.LoginAwardReq(TUuid.UUID, awardId);
		}

		private static void OnNetResp(object msg)
		{
			if (msg == null)
			{
				if (!isWaitingAward) return;
				isWaitingAward = false;
				if (GetRewardErrorWithNoNetResponse != null) GetRewardErrorWithNoNetResponse();
			}
			else if (msg is LoginUserAck)
			{
				var ack = (LoginUserAck)msg;
				LoginAwardActivity activity = TActivityManager.Instance.GetLoginAwardActivity();
				activity.LoginData = ack.getActvLoginCnt();
				string states = ack.getActvLoginStateStr();
				for (var i = 0; i < states.Length && activity.GetAward(i + 1) != null; i++)
				{
					activity.GetAward(i + 1).State = states[i] == '1';
				}
				if (LoginResponse != null) LoginResponse();
			}
			else if (msg is ActivityAwardAck)
			{
				var ack = (ActivityAwardAck)msg;
				isWaitingAward = false;
				if (ack.getState() == 1 || ack.getState() == -3)
				{
					LoginAwardActivity activity = TActivityManager.Instance.GetLoginAwardActivity();
					for (var day = 1; activity.GetAward(day) != null; day++)
					{
						if (activity.GetAward(day).AwardID == ack.getAwardId()) activity.GetAward(day).State = true;
					}
				}
				if (Response != null) Response(ack.getState(), ack.getAwardId());
			}
		}
	}
}
