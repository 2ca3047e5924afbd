using LitJson;
using T.Network;
using UnityEngine;

/// <summary>
/// Sits on the TActivityManagerPfb object. On waking it reads the four activities from the data
/// files TLoacleFileMananger downloaded (an activity whose file is missing keeps zero times, so it
/// never counts as open), and in Start, once its creator holds the object, it raises
/// InitFinishResponse.
/// </summary>
public class TActivityManager : MonoBehaviour
{
	public delegate void InitFinishHandle();

	public static event InitFinishHandle InitFinishResponse;

	public static TActivityManager Instance;

	private LoginAwardActivity loginAwardActivity;
	private DailyMissionActivity dailyMissionActivity;
	private LimitPacketManager limitPacketActivity;
	private LimitShopMarketActivity limitShopMarketActivity;

	void Awake()
	{
		Instance = this;
		loginAwardActivity = Read<LoginAwardActivity>("LoginAward.json");
		dailyMissionActivity = Read<DailyMissionActivity>("DailyMission.json");
		limitPacketActivity = Read<LimitPacketManager>("LimitPacket.json");
		limitShopMarketActivity = Read<LimitShopMarketActivity>("LimitShop.json");
	}

	void Start()
	{
		if (InitFinishResponse != null) InitFinishResponse();
	}

	private static T Read<T>(string fileName) where T : new()
	{
		string json = TLoacleFileMananger.GetFile(fileName);
		return string.IsNullOrEmpty(json) ? new T() : JsonMapper.ToObject<T>(json);
	}

	public LoginAwardActivity GetLoginAwardActivity()
	{
		return loginAwardActivity;
	}

	public DailyMissionActivity GetDailyMissionActivity()
	{
		return dailyMissionActivity;
	}

	public LimitPacketManager GetLimitPacketActivity()
	{
		return limitPacketActivity;
	}

	public LimitShopMarketActivity GetLimitShopMarketActivity()
	{
		return limitShopMarketActivity;
	}
}
