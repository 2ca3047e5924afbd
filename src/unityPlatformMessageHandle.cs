/// <summary>
/// Receives SDK results for payments, reward-code input and dialogs, and records each as a static
/// status that game code polls. vipInputRewardControl, for example, polls one and resets it to None
/// after handling. InitSelf runs once, clearing every status and registering an instance through
/// setInstance.
/// </summary>
public class unityPlatformMessageHandle : PlatformMessageHandle
{
	

	#region support	
	
	public static UnityPlatformPayResultType payResultType;
	public enum UnityPlatformPayResultType
	{
		None,
		PaySuccess,
		PayFail
	};

	public static UnityPlatformInputRewardType inputRewardResultType;
	public enum UnityPlatformInputRewardType
	{
		None,
		Success,
		Fail
	};

	public static string vipRewardsStr;
	
	public static UnityPlatformShareAchievementResultType shareAchievementResultType;
	public enum UnityPlatformShareAchievementResultType
	{
		None,
		Success,
		Fail
	}
	
		#endregion	
	/// <summary>
	/// 将SDK的消息传递进来
	/// </summary>	
	
	public override void paynotify (bool b, string order)
	{
		if(b){
			payResultType=UnityPlatformPayResultType.PaySuccess;
		}else{
			payResultType=UnityPlatformPayResultType.PayFail;
		}
	}
	
	public override void inputRewardNotify (bool arg0, string arg1)
	{
		if(arg0){
			inputRewardResultType=UnityPlatformInputRewardType.Success;
			// The reward list string is kept only on success and emptied on failure, so readers
			// see it alongside the matching status.
			vipRewardsStr=arg1;
		}else{
			inputRewardResultType=UnityPlatformInputRewardType.Fail;
			vipRewardsStr=string.Empty;
		}
	}

	private static bool hasInit=false;
	public static void InitSelf ()
	{
		// This guard makes repeated calls no-ops, so an instance is registered only once.
		if(!hasInit){
			hasInit=true;
			
			payResultType=UnityPlatformPayResultType.None;
			
			inputRewardResultType=UnityPlatformInputRewardType.None;
			
			shareAchievementResultType=UnityPlatformShareAchievementResultType.None;
			vipRewardsStr=string.Empty;
			
			setInstance(new unityPlatformMessageHandle());
		}
	}

	public override void DialogNotify (bool arg0, string arg1, string arg2)
	{
		if(arg0){
			// Only arg0 decides the result.
			shareAchievementResultType=UnityPlatformShareAchievementResultType.Success;
		}else{
			shareAchievementResultType=UnityPlatformShareAchievementResultType.Fail;
		}
	}
}
