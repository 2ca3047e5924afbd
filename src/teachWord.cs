/// <summary>
/// 教学统一管理
/// </summary>
public static class teachWord
{
	/// <summary>
	/// Welcome line shown at the start of the tutorial, inviting the player to explore with the
	/// vegetables.
	/// </summary>
	public static string huanYing_01		= "这是哪里？快跟着蔬菜们一起来探险吧。";	
	/// <summary>
	/// Core board rule: three or more identical vegetables joined in a line are cleared. The
	/// following lines extend this to vertical, diagonal and any adjacent direction.
	/// </summary>
	public static string hengXiangLianXian_02	= "使至少三个同样的蔬菜连起来，就能把它们消除了。";
	public static string shuXiangLianXian_03	= "竖着连也可以。";
	public static string xieXiangLianXian_04	= "还可以斜着连哦。";
	public static string qiangHuaLianXian_05	= "相邻任意方向的蔬菜都可以连接哟！";

	/// <summary>
	/// Level goal prompt; the same text is reused for level 2 further down.
	/// </summary>
	public static string guanKaYinDao_lv1_06	= "努力消除这些蔬菜就能过关了哦！加油！";
	public static string xiaYiGuanYinDao_toLv2_07	= "";
	public static string kaiShiYouXiYinDao_toLv2_08	= "";
	
	/// <summary>
	/// Two-step prompt for linking five identical vegetables, which triggers the five-link skill.
	/// </summary>
	public static string wuLianYinDaoA_09="连接5个相同蔬菜看看会发生什么。";
	public static string wuLianYinDaoB_10		= "5个相同蔬菜的连接，会触发蔬菜的5连技能哦。";
	
	public static string guanKaYinDao_lv2_11	= "努力消除这些蔬菜就能过关了哦！加油！";
	public static string xiaYiGuanYinDao_toLv3_12	= "";
	public static string kaiShiYouXiYinDao_toLv3_13	= "";
	
	/// <summary>
	/// Hero tutorial: clearing tiles that match a hero charges its energy, and a full hero is
	/// dragged onto a target area to cast its skill.
	/// </summary>
	public static string yingXiongYinDao_14	= "这里是热血小番番。";
	public static string xiaoChuShuCaiJiZanNengLiangYinDao_15	= "消除与这里对应的蔬菜块，可以为英雄积攒能量。";
	public static string yinXiongJiNengManTiShi_16	= "哈！能量满了哦！";
	public static string yinXiongJiNengShiFangYinDao_17	= "点住英雄，拖拽到目标区域内施放英雄技能吧。";
	public static string yinXiongJiNengTuWenShuoMing_18	= "多多消除与蔬菜英雄对应的蔬菜块，畅快的释放英雄技能吧。";
	
	
	/// <summary>
	/// Treasure-chest sequence: opening a glowing chest on the rock wall yields nutrients, the
	/// upgrade material, and leads the player to the character button.
	/// </summary>
	public static string suiJiKuangDianYinDao_19	= "搞怪萝卜特在外面发现了宝藏。";
	public static string suiJiKuangDianWeiZhiZhiShi_20	= "看，岩壁上有亮闪闪的宝箱。快打开看看。";
	public static string dianJiBaoXiangHuoDeYangFen_21 = "呀，获得了升级的重要材料--养分，让我们去升级蔬菜英雄吧！";
	public static string kaiFangJueSeAnNiu_22	= "点击“角色”按钮。";
	
	/// <summary>
	/// Upgrade steps: enough nutrients allow a hero upgrade, after which the hero gains the
	/// eight-link skill that later prompts ask the player to try.
	/// </summary>
	public static string yangFenShuLiangTiShi_23= "这里的养分数量足够，就能为蔬菜英雄升级了哦。";
	public static string shengJiCaoZuo_24		= "";
	public static string shengJiWanCheng_25		= "升级完成，小番番获得了8连技能。";
	public static string shengJiFuZhu_26	= "每次升级，都会使蔬菜英雄变得更强大。";
	
	public static string fanHuiDaDiTu_toLv4_27	= "现在我们回到关卡中试试看吧。";
	public static string xiaYiGuanYinDao_toLv4_28	= "";
	public static string kaiShiYouXiYinDao_toLv4_29	= "";
	
	public static string tiShiWanJiaChaKanShengJiBianHua_30	= "蔬菜英雄升级后，解锁了更高级的技能。连接8个蔬菜试试看。";
	
	public static string baLianJiTuWenShuoMing_31	= "8个相同蔬菜连接，可以触发8连技能，比5连技能更强大哦！";
	public static string xiaYiGuanYinDao_toLv5_32	= "";
	public static string kaiShiYouXiYinDao_toLv5_33	= "";
	public static string xiaYiGuanYinDao_toLv6_34	= "";
	public static string kaiShiYouXiYinDao_toLv6_35	= "";
	
	/// <summary>
	/// Dirt obstacles: linking vegetables that sit on dirt clears the dirt beneath them.
	/// </summary>
	public static string muBiaoNiTuTiShi_36	= "发现讨厌的泥土，挡住了去路。";
	public static string yinDaoXiaoChuNiTu_37	= "连接泥土上的蔬菜块消除泥土。";
	public static string tiShiNiTuXiaoChuFangShi_38	= "联合蔬菜们的力量，就能清掉下层的泥土哟！";
	public static string zaiCiTiShiXiaoChuNiTu_39	= "学会了消除泥土的方法，那就快来完成目标吧。";
	
	public static string xiaYiGuanYinDao_toLv7_40	= "";
	public static string kaiShiYouXiYinDao_toLv7_41	= "";
	public static string xiaYiGuanYinDao_toLv8_42	= "";
	public static string kaiShiYouXiYinDao_toLv8_43	= "";
	
	/// <summary>
	/// Underground vault sequence: the radar reveals a target under the dirt, and each link removes
	/// one layer of chest lock or chain. A panel then lists the extra rewards.
	/// </summary>
	public static string guanKaMuBiaoYinDao_BaoXiangNeiWuPin_44	= "原来这里是喵喵军团巨大的地下宝库。";
	public static string leiDaShiYong_45	= "快用雷达探测一下。";
	public static string leiDaShiYong_46	= "发现目标，就在泥土下面！";
	public static string xiaoChuNiTuYinDao_47	= "咦？宝箱被锁住了呢！不用怕，蔬菜们齐心协力就能解开锁链啦。";
	public static string baoXiangFenTiaoKaiQiYinDao_48 = "";
	public static string tanKuangShuoMingYinDao_49 = "每连一次只能消除一层宝箱锁或锁链哦，如果想全部打开，要多试几次哦。";
	public static string tanKuangChaKanYinDao_50	= "点击这里，就能查看到当前收获的额外奖励哦。";
	public static string yinDaoJiXuXunZhaoSuoYouWuPin_51	= "那么，我们继续帮寻找宝藏吧。";
	public static string daDiTuYinDao_52	= "萝卜特似乎又发现了什么，让我们去看看。";
	public static string daDiTuKaiFangDuiHuanAnNiu_53	= "点开“碎片兑换”按钮。";
	
	/// <summary>
	/// Fragment exchange: enough fragments buy a radar item, and more fragments are found on rock
	/// walls and in battle chests.
	/// </summary>
	public static string suiPianShuLiangTiSheng_54	= "这里的碎片数量足够，可以合成雷达道具咯。";
	public static string duiHuanDianJiTiShi_55	= "点击“兑换”按钮。";
	public static string duiHuanChengGongTiShi_56	= "yeah！成功兑换了一个雷达哦！可以在战斗中使用咯。";
	public static string duiHuanGuiZeShuoMing_57	= "收集碎片可以兑换道具哟，想要找到它们，多留意岩壁和战斗内宝箱哟。";
	
	public static string songLuoBo_58		= "祝贺你完成了新手教学，请让搞怪萝卜头一起参加战斗吧。";
	public static string xiaYiGuanYinDao_toLv9_58_2	= "";
	
	public static string dianJiQieHuanAnNiu_59	= "萝卜特跃跃欲试了！";
	public static string dianJiLuoBoTe_60		= "看看他有什么新奇的招式吧！";
	public static string dianJiQueDing_61		= "";
	public static string dianJiKaiShi_62		= "";

	
	/// <summary>
	/// Move-limit prompts, including an item that adds moves.
	/// </summary>
	public static string yinDaoTiShiBuShu_63	= "这里是每一关的步数限制。";
	public static string yinDaoTiShiBuShuJia1DaoJu_64	= "点击这里试试看。";
	public static string buShiZengJiaChengGonegTiShi_65		= "步数增加了呢。";
	public static string tuWenShuMingDaoJuZuoYong_66	= "如果步数不足了，就点击这里使用道具增加吧。";
	
	/// <summary>
	/// Dark mode: tapping the screen lights an area, and links are made inside lit regions.
	/// </summary>
	public static string gaoZhiWanJiaHeiAnMoShi_67		= "诶呀，黑漆漆的，什么都看不到。";
	public static string tiShiShouZhiDianJiPingMu_68	= "点击屏幕就可以点亮一个区域了，快试试看。";
	public static string yinDaoLianXian_69		= "亮起来了呢，试试连线吧。";
	public static string tuWenJieShiHeiAnMoShi_70	= "黑暗模式下，手指作为火把可以点亮区域来完成连线。";
	public static string qiangDiaoFenShuMuBiao_71		= "目标变了呢，努力获得目标分数吧！";
	
	/// <summary>
	/// Swap-item walkthrough: the player selects two vegetables, their positions are exchanged,
	/// then they are linked.
	/// </summary>
	public static string yinDaoDianJiJiaoHuanWeiZhiDaoJu_72	= "这是“蔬菜交换”道具。让我们试试看它的功能。";
	public static string yinDaoWanJiaDianJiDiYiGeShuCai_73	= "选中第一个蔬菜。";
	public static string yinDaoWanJiaDianJiDiErGeShuCai_74	= "选中第二个蔬菜。";
	public static string tiShiShiYongChengGong_75			= "看，两个蔬菜块的位置交换了耶！";
	public static string lianJieJiaoHuanWanBiWeiZhiDeShuCai_76	= "喏，交换完位置后，可以顺利连线啦。";
	public static string tuWenShuoMingDaoJuZuoYong_77		= "当遇到需要的蔬菜块不在连线位置上的时候，使用“蔬菜交换”道具来帮忙吧。";

	public static string jinBaoXiangChuXian_78				= "啊！发现了更高级的宝箱了诶，金灿灿的！";
	/// <summary>
	/// Gold chest chains only yield to skills or bombs.
	/// </summary>
	public static string yinDaoJinBaoXiangJieSuoFangShi_79	= "金宝箱的锁链需要使用技能或炸弹才可以被解锁哦。";

	/// <summary>
	/// Offers five extra moves, free this time, when moves run out.
	/// </summary>
	public static string fuHuoYinDao_80				= "好可惜，步数用光了，再加5步继续玩吧？（本次免费）";
	
	/// <summary>
	/// Stamina prompts that point the player to buy more.
	/// </summary>
	public static string tiLiZhiGouMaiYinDao_81				= "体力值不足了，好伤心呐，快去获得更多体力吧。";
	public static string tiLiZhiGouMaiYinDao_82				= "购买“体力”可以随时随地，想玩就玩哦！";

	/// <summary>
	/// Stone blocks break when vegetables around them are cleared; frozen vegetables thaw the same
	/// way.
	/// </summary>
	public static string keXiaoChuZhangAiWuJiaoXue_83			= "石块好讨厌！消除它周围的蔬菜就能把其击碎！";
	public static string keXiaoChuZhangAiWuJiaoXue_84			= "啊哦！蔬菜被冻住不能连线了，快连接周围的蔬菜来为他们解冻吧！";
	
	/// <summary>
	/// The three gas prompts carry identical text: linking vegetables clears the gas.
	/// </summary>
	public static string zhangAiWuJiaoXue_85			= "把蔬菜们连接起来，就能消除瓦斯气体咯。";
	public static string zhangAiWuJiaoXue_86			= "把蔬菜们连接起来，就能消除瓦斯气体咯。";
	public static string zhangAiWuJiaoXue_87			= "把蔬菜们连接起来，就能消除瓦斯气体咯。";
	/// <summary>
	/// Blue ropes block links between neighbouring vegetables.
	/// </summary>
	public static string zhangAiWuJiaoXue_88			= "蓝色绳索会阻碍相邻的蔬菜连线，注意绕开他们哦！";
	
	public static string daoJuShiYongYinDao_89= "";
	
	public static string tanChuChaoZhiLiBaoGouMaiYinDao_90= "";
	
	/// <summary>
	/// Prompts for timed levels, whose goal is a score reached within the limit.
	/// </summary>
	public static string diYiCiShiJianWeiGuanKaTiaoJian_91		= "这里的目标变了哟。";
	public static string zhanDouJieMianTiShiShiJianWeiGuanKaTiaoJian_92		= "需要获得这些分数了呢。";
	public static string zaiGuiDingShiJianNeiWanChengGuanKaMuBiao_93			= "请在限定时间内完成关卡目标。";
	
}
