/*
 * Reports analytics events to the platform. Every public method names one event and passes its
 * integer values to Collect, which turns them into strings, keeps their order and hands them to
 * PlatformInterface.getInstance().collectUserData. The First methods go through CollectFirst
 * instead, which keeps a PlayerPrefs flag per key, so each of their events is sent at most once
 * for as long as the stored prefs last. The nested classes only hold ids for callers to pass in,
 * and nothing here checks that an id is in range.
 */
using UnityEngine;

/// <summary>
/// Analytics. Each point is reported to the platform through PlatformInterface.collectUserData
/// as an event name with its values as strings. The "First" points are reported only once: per
/// item for prices, once ever for the stage of the first purchase.
/// </summary>
public static class BuriedPoint
{
	/// <summary>
	/// Ids of the map tutorial steps for CollectTeachPoint; the in-level steps use 1 to 57.
	/// </summary>
	public static class PointTeach
	{
		/// <summary>
		/// Ids run from 60 to 88 with no gaps. CollectTeachPoint sends the number unchanged as the
		/// teach value, so a new step needs an id that no other constant and no in-level step uses.
		/// </summary>
		public const int teach_start_3_NewPlayerFirstOpenMainUi = 60;
		public const int teach_lv_2_5_ggaaggaa = 61;
		public const int teach_start_4_ggaaggaa = 62;
		public const int teach_lv_3_1_diandubajie = 63;
		public const int teach_start_5_diandubajie = 64;
		public const int teach_lv_5_1_nanjingtudi = 65;
		public const int teach_start_6_nanjingtudi = 66;
		public const int teach_lv_6_1_shazi = 67;
		public const int teach_start_7_shazi = 68;
		public const int teach_lv_7_1_baimu = 69;
		public const int teach_start_8_baimu = 70;
		public const int teach_lv_8_1_webrata = 71;
		public const int teach_start_9_webrata = 72;
		public const int teach_fight_after_level_3 = 73;
		public const int teach_lv_3_2_fantuan_collect_vegetable_seeds = 74;
		public const int teach_toad_intro = 75;
		public const int teach_toad_1_fill_up_the_energy = 76;
		public const int teach_toad_2_tap_upgrade = 77;
		public const int teach_toad_3_tutorial_completed = 78;
		public const int teach_toad_4_tutorial_hints_touch_to_close = 79;
		public const int teach_toad_5_tutorial_completed = 80;
		public const int teach_lv_4_1_bantou = 81;
		public const int teach_start_10_bantou = 82;
		public const int teach_lv_8_2_leida = 83;
		public const int teach_leida_1_fill_up_the_adv_toad = 84;
		public const int teach_leida_2_tap_update = 85;
		public const int teach_leida_3_tutorial_completed = 86;
		public const int teach_leida_4_tutorial_hints_touch_to_close = 87;
		public const int teach_leida_5_tutorial_completed = 88;
	}
	
	/// <summary>
	/// Price item ids of the two limited-time bags, beside the ids 0 to 15 of the other purchases.
	/// </summary>
	public static class PriceItemType
	{
		/// <summary>
		/// Each id also becomes part of its own once-flag key in CollectFirstPriceItemPoint, so the
		/// first purchase of each bag is reported separately.
		/// </summary>
		public const int PriceItem_15To = 21;
		public const int PriceItem_65To = 22;
	}
	
	/// <summary>
	/// Gem spending ids for CollectGemItemPoint, beside the ids 0 to 20 the shops report.
	/// </summary>
	public static class GemConsumeByItemID
	{
		/// <summary>
		/// Passed to CollectGemItemPoint, which sends it as the gem_item value.
		/// </summary>
		public const int OpenTreasureTypeBox = 21;
	}
	
	/// <summary>
	/// Builds a string array of the same length as values, in the same order. For example,
	/// Collect("stage_win_steps", 12, 3) sends "12" and "3". With no values, as from
	/// CollectRoleTeachPoint, the event goes out with an empty array.
	/// </summary>
	private static void Collect(string eventName, params int[] values){
		string[] paramArr = new string[values.Length];
		for(int i = 0; i < values.Length; i++){
			paramArr[i] = values[i].ToString();
		}
		PlatformInterface.getInstance().collectUserData(eventName, paramArr);
	}
	
	/// <summary>
	/// Only a stored 1 counts as already reported, and a missing key reads as 0. The flag is
	/// written before the report is sent, so every later call with the same key returns at once,
	/// whatever collectUserData did.
	/// </summary>
	private static void CollectFirst(string eventName, string onceKey, int value){
		if(PlayerPrefs.GetInt(onceKey, 0) == 1){
			return;
		}
		PlayerPrefs.SetInt(onceKey, 1);
		Collect(eventName, value);
	}
	
	public static void CollectTeachPoint(int teachId){ Collect("teach", teachId); }
	public static void CollectRoleTeachPoint(){ Collect("role_teach"); }
	public static void CollectAchivePoint(int achiIdZeroBased){ Collect("achieve", achiIdZeroBased); }
	public static void CollectRegistDayPoint(int keepDay){ Collect("regist_day", keepDay); }
	
	public static void CollectStartStagePoint(int stage){ Collect("stage_start", stage); }
	public static void CollectStageDrainPoint(int stage){ Collect("stage_drain", stage); }
	public static void CollectStageWinPoint(int stage){ Collect("stage_win", stage); }
	public static void CollectStageWinStepsPoint(int stage, int leftSteps){ Collect("stage_win_steps", stage, leftSteps); }
	public static void CollectReviveClearStagePoint(int stage){ Collect("stage_revive_clear", stage); }
	public static void CollectTongPaiPoint(int stage){ Collect("medal_copper", stage); }
	public static void CollectYinPaiPoint(int stage){ Collect("medal_silver", stage); }
	public static void CollectJinPaiPoint(int stage){ Collect("medal_gold", stage); }
	/// <summary>medal: 0 copper, 1 silver, 2 gold.</summary>
	public static void CollectTongGuanJiangPaiPoint(int stage, int medal){ Collect("stage_medal", stage, medal); }
	
	public static void CollectUseItemPoint(int itemId){ Collect("use_item", itemId); }
	public static void CollectGemItemPoint(int gemItemId){ Collect("gem_item", gemItemId); }
	public static void CollectPriceItemPoint(int priceItemId){ Collect("price_item", priceItemId); }
	/// <summary>
	/// The key holds the item id, so each item has its own flag. Item 21 uses
	/// "hasCollectFirstPriceItemPoint_21_dx", and item 22 is still reported after it.
	/// </summary>
	public static void CollectFirstPriceItemPoint(int priceItemId){ CollectFirst("first_price_item", "hasCollectFirstPriceItemPoint_" + priceItemId + "_dx", priceItemId); }
	public static void CollectIapGameStagePoint(int stage){ Collect("iap_stage", stage); }
	/// <summary>
	/// One fixed key serves all stages. Only the stage of the first call is ever reported, and
	/// calls for later stages send nothing.
	/// </summary>
	public static void CollectFirstIapGameStagePoint(int stage){ CollectFirst("first_iap_stage", "hasCollectFirstIapGameStagePoint_dx", stage); }
	
	public static void CollectActivityLianXuDengLuHuoDongPoint(int dayNo){ Collect("activity_login_days", dayNo); }
	public static void CollectActivityShuCaiQiYuanDuiHuanPoint(int exchangeIndex){ Collect("activity_exchange", exchangeIndex); }
	public static void CollectActivityXianShiNaHaoLiPoint(int bagIndex){ Collect("activity_limit_bag", bagIndex); }
}
