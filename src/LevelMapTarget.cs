/// <summary>
/// Holds one prebuilt LevelTarget goal per level number and hands them out by number. Each goal
/// combines up to three arrays: VTArr entries carrying a deletNum, BTArr entries pairing a
/// LevelMapType (Stone or Ice) with a deletNum, and BPTArr entries carrying a typeId.
/// CreateLevelTarget maps a level number to one of these shared static instances. For levels 1 to 8
/// it asks TeachForPlay whether the level is complete, to choose between the _forTeach field and
/// the one without the suffix. CreateLevelTargetDisplayTime maps the same numbers to a float: 3 for
/// levels 1 to 8 and 2 for 9 to 100. Both methods give an empty result (null or 0) for -1, and log
/// a warning and give the same empty result for any number they do not list.
/// </summary>
public static class LevelMapTarget
{    
	/// <summary>
	/// The _forTeach fields cover levels 1 to 8 only and are returned only while the matching
	/// TeachForPlay check reports the level as not complete. This first one asks for a single
	/// VTarget with deletNum 3, against 10 in targetLevelData_001. CreateLevelTarget returns this
	/// same object on every qualifying call rather than building a new one, so anything a caller
	/// changes on it is still there the next time that level is requested.
	/// </summary>
	public static readonly LevelTarget targetLevelData_001_forTeach = new LevelTarget { VTArr = new VTarget[] { new VTarget { deletNum = 3}}}; 
	/// <summary>
	/// For levels 2 to 7 the _forTeach goals match the fields without the suffix value for value.
	/// They are still separate objects, so the TeachForPlay check in CreateLevelTarget decides
	/// which instance a caller receives even though the goals read the same.
	/// </summary>
	public static readonly LevelTarget targetLevelData_002_forTeach = new LevelTarget { VTArr = new VTarget[] { new VTarget { deletNum = 5}, new VTarget { deletNum = 5}}};    
	public static readonly LevelTarget targetLevelData_003_forTeach = new LevelTarget { VTArr = new VTarget[] { new VTarget { deletNum = 6}, new VTarget { deletNum = 6}}};    
	public static readonly LevelTarget targetLevelData_004_forTeach = new LevelTarget { VTArr = new VTarget[] { new VTarget { deletNum = 10}, new VTarget { deletNum = 10}}};    
	/// <summary>
	/// First goal that adds a BTArr: one Stone entry with deletNum 10, next to two VTarget entries
	/// of 10 each.
	/// </summary>
	public static readonly LevelTarget targetLevelData_005_forTeach = new LevelTarget { BTArr = new BarrierTarget[] { new BarrierTarget{type = LevelMapType.Stone,deletNum = 10}}, VTArr = new VTarget[] { new VTarget { deletNum = 10 }, new VTarget { deletNum = 10 }}};    
	public static readonly LevelTarget targetLevelData_006_forTeach = new LevelTarget { VTArr = new VTarget[] { new VTarget { deletNum = 8 }, new VTarget { deletNum = 5 }} ,BTArr = new BarrierTarget[] { new BarrierTarget { type = LevelMapType.Stone, deletNum = 6 } } }; 
	public static readonly LevelTarget targetLevelData_007_forTeach = new LevelTarget { VTArr = new VTarget[] { new VTarget { deletNum = 9 }, new VTarget { deletNum = 9 }}, BTArr = new BarrierTarget[] { new BarrierTarget { type = LevelMapType.Stone, deletNum = 4 } }};    
	/// <summary>
	/// This _forTeach goal for level 8 differs from targetLevelData_008. It lists BoxPieceTarget
	/// typeIds 17 and 5 with a Stone deletNum of 3, while the other lists typeIds 2 and 6 with a
	/// Stone deletNum of 4. VTArr is not set here, so it keeps whatever default LevelTarget gives
	/// that member.
	/// </summary>
	public static readonly LevelTarget targetLevelData_008_forTeach = new LevelTarget { BPTArr = new BoxPieceTarget[] { new BoxPieceTarget { typeId = 17}, new BoxPieceTarget { typeId = 5}},BTArr = new BarrierTarget[] { new BarrierTarget { type = LevelMapType.Stone, deletNum = 3 } } };    
	/// <summary>
	/// Fields without the suffix, one per level 1 to 100, named by zero-padded level number. For
	/// levels 1 to 8 they are returned once TeachForPlay reports the level complete; from level 9
	/// on each is the only goal for its level. Level 1 here asks for deletNum 10 where its
	/// _forTeach field asks for 3.
	/// </summary>
	public static readonly LevelTarget targetLevelData_001 = new LevelTarget { VTArr = new VTarget[] { new VTarget { deletNum = 10}}}; 
	public static readonly LevelTarget targetLevelData_002 = new LevelTarget { VTArr = new VTarget[] { new VTarget { deletNum = 5}, new VTarget { deletNum = 5}}};    
	public static readonly LevelTarget targetLevelData_003 = new LevelTarget { VTArr = new VTarget[] { new VTarget { deletNum = 6}, new VTarget { deletNum = 6}}};    
	public static readonly LevelTarget targetLevelData_004 = new LevelTarget { VTArr = new VTarget[] { new VTarget { deletNum = 10}, new VTarget { deletNum = 10}}};    
	public static readonly LevelTarget targetLevelData_005 = new LevelTarget { BTArr = new BarrierTarget[] { new BarrierTarget{type = LevelMapType.Stone,deletNum = 10}}, VTArr = new VTarget[] { new VTarget { deletNum = 10 }, new VTarget { deletNum = 10 }}};    
	public static readonly LevelTarget targetLevelData_006 = new LevelTarget { VTArr = new VTarget[] { new VTarget { deletNum = 8 }, new VTarget { deletNum = 5 }} ,BTArr = new BarrierTarget[] { new BarrierTarget { type = LevelMapType.Stone, deletNum = 6 } } }; 
	public static readonly LevelTarget targetLevelData_007 = new LevelTarget { VTArr = new VTarget[] { new VTarget { deletNum = 9 }, new VTarget { deletNum = 9 }}, BTArr = new BarrierTarget[] { new BarrierTarget { type = LevelMapType.Stone, deletNum = 4 } }};    
	/// <summary>
	/// Level 8 here asks for typeIds 2 and 6 with a Stone deletNum of 4; the _forTeach field above
	/// holds the other values.
	/// </summary>
	public static readonly LevelTarget targetLevelData_008 = new LevelTarget { BPTArr = new BoxPieceTarget[] { new BoxPieceTarget { typeId = 2},new BoxPieceTarget { typeId = 6}},BTArr = new BarrierTarget[] { new BarrierTarget { type = LevelMapType.Stone, deletNum = 4 } } };    
	/// <summary>
	/// From level 9 on there is no _forTeach field, and CreateLevelTarget returns these directly.
	/// Levels 9 and 10 share VTarget values of 15 and 15 and differ only in the Stone deletNum, 4
	/// against 13.
	/// </summary>
	public static readonly LevelTarget targetLevelData_009 = new LevelTarget { VTArr = new VTarget[] { new VTarget { deletNum = 15 }, new VTarget { deletNum = 15 } }, BTArr = new BarrierTarget[] { new BarrierTarget { type = LevelMapType.Stone, deletNum = 4 } }};    
	public static readonly LevelTarget targetLevelData_010 = new LevelTarget { VTArr = new VTarget[] { new VTarget { deletNum = 15 }, new VTarget { deletNum = 15 } }, BTArr = new BarrierTarget[] { new BarrierTarget { type = LevelMapType.Stone, deletNum = 13 } }};    
	/// <summary>
	/// First goal with three BoxPieceTarget entries. typeId values across this table fall between 1
	/// and 20, and nothing in this class checks them against any list.
	/// </summary>
	public static readonly LevelTarget targetLevelData_011 = new LevelTarget { BTArr = new BarrierTarget[] { new BarrierTarget { type = LevelMapType.Stone, deletNum = 6 } }, BPTArr = new BoxPieceTarget[] { new BoxPieceTarget { typeId = 8},new BoxPieceTarget { typeId = 9},new BoxPieceTarget { typeId = 15}}};    
	public static readonly LevelTarget targetLevelData_012 = new LevelTarget { VTArr = new VTarget[] { new VTarget { deletNum = 5 }, new VTarget { deletNum = 5 } }};    
	public static readonly LevelTarget targetLevelData_013 = new LevelTarget { BTArr = new BarrierTarget[] { new BarrierTarget { type = LevelMapType.Stone, deletNum = 5 } }, BPTArr = new BoxPieceTarget[] { new BoxPieceTarget { typeId = 1},new BoxPieceTarget { typeId = 4},new BoxPieceTarget { typeId = 7}}};    
	/// <summary>
	/// Level 14 mixes a single VTarget of deletNum 50 with three BoxPieceTarget entries and leaves
	/// BTArr unset.
	/// </summary>
	public static readonly LevelTarget targetLevelData_014 = new LevelTarget { VTArr = new VTarget[] { new VTarget { deletNum = 50 }}, BPTArr = new BoxPieceTarget[] { new BoxPieceTarget { typeId = 5},new BoxPieceTarget { typeId = 9},new BoxPieceTarget { typeId = 11}}};    
	/// <summary>
	/// Levels 15 and 16 hold only two equal VTarget entries: 20 and 20 here, 25 and 25 in the next
	/// field.
	/// </summary>
	public static readonly LevelTarget targetLevelData_015 = new LevelTarget { VTArr = new VTarget[] { new VTarget { deletNum = 20 }, new VTarget { deletNum = 20 } }};    
	public static readonly LevelTarget targetLevelData_016 = new LevelTarget { VTArr = new VTarget[] { new VTarget { deletNum = 25 }, new VTarget { deletNum = 25 } }};    
	public static readonly LevelTarget targetLevelData_017 = new LevelTarget { VTArr = new VTarget[] { new VTarget { deletNum = 20 } }, BPTArr = new BoxPieceTarget[] { new BoxPieceTarget { typeId = 6},new BoxPieceTarget { typeId = 12}}};    
	public static readonly LevelTarget targetLevelData_018 = new LevelTarget { VTArr = new VTarget[] { new VTarget { deletNum = 20 } }, BPTArr = new BoxPieceTarget[] { new BoxPieceTarget { typeId = 9},new BoxPieceTarget { typeId = 16}}};    
	public static readonly LevelTarget targetLevelData_019 = new LevelTarget { BPTArr = new BoxPieceTarget[] { new BoxPieceTarget { typeId = 4},new BoxPieceTarget { typeId = 13}}};    
	/// <summary>
	/// Level 20 holds four BoxPieceTarget entries, the most any goal in this table has, and sets
	/// neither VTArr nor BTArr.
	/// </summary>
	public static readonly LevelTarget targetLevelData_020 = new LevelTarget { BPTArr = new BoxPieceTarget[] { new BoxPieceTarget { typeId = 2},new BoxPieceTarget { typeId = 3},new BoxPieceTarget { typeId = 8},new BoxPieceTarget { typeId = 17}}};    
	public static readonly LevelTarget targetLevelData_021 = new LevelTarget { VTArr = new VTarget[] { new VTarget { deletNum = 20 }, new VTarget { deletNum = 20 } }};    
	public static readonly LevelTarget targetLevelData_022 = new LevelTarget { VTArr = new VTarget[] { new VTarget { deletNum = 20 }, new VTarget { deletNum = 15 } }};    
	public static readonly LevelTarget targetLevelData_023 = new LevelTarget { VTArr = new VTarget[] { new VTarget { deletNum = 20 } }, BPTArr = new BoxPieceTarget[] { new BoxPieceTarget { typeId = 15}}};    
	public static readonly LevelTarget targetLevelData_024 = new LevelTarget { VTArr = new VTarget[] { new VTarget { deletNum = 30 } }, BPTArr = new BoxPieceTarget[] { new BoxPieceTarget { typeId = 2},new BoxPieceTarget { typeId = 10}}};    
	public static readonly LevelTarget targetLevelData_025 = new LevelTarget { BPTArr = new BoxPieceTarget[] { new BoxPieceTarget { typeId = 5},new BoxPieceTarget { typeId = 7},new BoxPieceTarget { typeId = 14}}};    
	public static readonly LevelTarget targetLevelData_026 = new LevelTarget { VTArr = new VTarget[] { new VTarget { deletNum = 30 } }, BPTArr = new BoxPieceTarget[] { new BoxPieceTarget { typeId = 9},new BoxPieceTarget { typeId = 19}}};    
	/// <summary>
	/// First goal whose BTArr mixes types: an Ice entry with deletNum 20 and a Stone entry with
	/// deletNum 13. Only levels 27 and 28 carry two BTArr entries; every other goal with a BTArr
	/// has exactly one.
	/// </summary>
	public static readonly LevelTarget targetLevelData_027 = new LevelTarget { VTArr = new VTarget[] { new VTarget { deletNum = 30 } }, BTArr = new BarrierTarget[] { new BarrierTarget { type = LevelMapType.Ice, deletNum = 20 }, new BarrierTarget { type = LevelMapType.Stone, deletNum = 13 } }};    
	public static readonly LevelTarget targetLevelData_028 = new LevelTarget { BTArr = new BarrierTarget[] { new BarrierTarget { type = LevelMapType.Ice, deletNum = 16 }, new BarrierTarget { type = LevelMapType.Stone, deletNum = 16 } }};    
	/// <summary>
	/// Level 29 is the first to set all three arrays: one VTarget of 25, typeIds 9 and 10, and one
	/// Ice entry of deletNum 16.
	/// </summary>
	public static readonly LevelTarget targetLevelData_029 = new LevelTarget { VTArr = new VTarget[] { new VTarget { deletNum = 25 } }, BPTArr = new BoxPieceTarget[] { new BoxPieceTarget { typeId = 9},new BoxPieceTarget { typeId = 10}}, BTArr = new BarrierTarget[] { new BarrierTarget { type = LevelMapType.Ice, deletNum = 16 } }};    
	public static readonly LevelTarget targetLevelData_030 = new LevelTarget { VTArr = new VTarget[] { new VTarget { deletNum = 20 }, new VTarget { deletNum = 20 } }, BTArr = new BarrierTarget[] { new BarrierTarget { type = LevelMapType.Ice, deletNum = 6 } }};    
	public static readonly LevelTarget targetLevelData_031 = new LevelTarget { VTArr = new VTarget[] { new VTarget { deletNum = 32 } }, BPTArr = new BoxPieceTarget[] { new BoxPieceTarget { typeId = 4},new BoxPieceTarget { typeId = 11}}, BTArr = new BarrierTarget[] { new BarrierTarget { type = LevelMapType.Ice, deletNum = 20 } }};    
	public static readonly LevelTarget targetLevelData_032 = new LevelTarget { BTArr = new BarrierTarget[] { new BarrierTarget { type = LevelMapType.Ice, deletNum = 14 } }, BPTArr = new BoxPieceTarget[] { new BoxPieceTarget { typeId = 1},new BoxPieceTarget { typeId = 5},new BoxPieceTarget { typeId = 17}}};    
	public static readonly LevelTarget targetLevelData_033 = new LevelTarget { VTArr = new VTarget[] { new VTarget { deletNum = 30 } }, BPTArr = new BoxPieceTarget[] { new BoxPieceTarget { typeId = 2},new BoxPieceTarget { typeId = 20}}};    
	public static readonly LevelTarget targetLevelData_034 = new LevelTarget { VTArr = new VTarget[] { new VTarget { deletNum = 20 }, new VTarget { deletNum = 20 } }, BPTArr = new BoxPieceTarget[] { new BoxPieceTarget { typeId = 8},new BoxPieceTarget { typeId = 10}}};    
	public static readonly LevelTarget targetLevelData_035 = new LevelTarget { BPTArr = new BoxPieceTarget[] { new BoxPieceTarget { typeId = 3},new BoxPieceTarget { typeId = 4}}};    
	/// <summary>
	/// Level 36 pairs two VTarget entries of 45 with two typeIds; levels 44 and 46 later raise that
	/// pair to 60 and 60 with their own typeIds.
	/// </summary>
	public static readonly LevelTarget targetLevelData_036 = new LevelTarget { VTArr = new VTarget[] { new VTarget { deletNum = 45 }, new VTarget { deletNum = 45 } }, BPTArr = new BoxPieceTarget[] { new BoxPieceTarget { typeId = 7},new BoxPieceTarget { typeId = 13}}};    
	public static readonly LevelTarget targetLevelData_037 = new LevelTarget { VTArr = new VTarget[] { new VTarget { deletNum = 35 }, new VTarget { deletNum = 35 } }, BPTArr = new BoxPieceTarget[] { new BoxPieceTarget { typeId = 12}}};    
	public static readonly LevelTarget targetLevelData_038 = new LevelTarget { VTArr = new VTarget[] { new VTarget { deletNum = 30 }, new VTarget { deletNum = 30 } }, BPTArr = new BoxPieceTarget[] { new BoxPieceTarget { typeId = 7},new BoxPieceTarget { typeId = 1}}};    
	public static readonly LevelTarget targetLevelData_039 = new LevelTarget { VTArr = new VTarget[] { new VTarget { deletNum = 20 }, new VTarget { deletNum = 20 } }, BTArr = new BarrierTarget[] { new BarrierTarget { type = LevelMapType.Ice, deletNum = 10 } }};    
	public static readonly LevelTarget targetLevelData_040 = new LevelTarget { BPTArr = new BoxPieceTarget[] { new BoxPieceTarget { typeId = 5},new BoxPieceTarget { typeId = 16}}, BTArr = new BarrierTarget[] { new BarrierTarget { type = LevelMapType.Ice, deletNum = 16 } }};    
	public static readonly LevelTarget targetLevelData_041 = new LevelTarget { VTArr = new VTarget[] { new VTarget { deletNum = 30 } }, BPTArr = new BoxPieceTarget[] { new BoxPieceTarget { typeId = 3},new BoxPieceTarget { typeId = 6}}, BTArr = new BarrierTarget[] { new BarrierTarget { type = LevelMapType.Ice, deletNum = 10 } }};    
	public static readonly LevelTarget targetLevelData_042 = new LevelTarget { BPTArr = new BoxPieceTarget[] { new BoxPieceTarget { typeId = 5},new BoxPieceTarget { typeId = 9},new BoxPieceTarget { typeId = 14}}};    
	public static readonly LevelTarget targetLevelData_043 = new LevelTarget { VTArr = new VTarget[] { new VTarget { deletNum = 30 }, new VTarget { deletNum = 30 } }, BTArr = new BarrierTarget[] { new BarrierTarget { type = LevelMapType.Stone, deletNum = 5 } }, BPTArr = new BoxPieceTarget[] { new BoxPieceTarget { typeId = 16}}};    
	public static readonly LevelTarget targetLevelData_044 = new LevelTarget { VTArr = new VTarget[] { new VTarget { deletNum = 60 }, new VTarget { deletNum = 60 } }, BPTArr = new BoxPieceTarget[] { new BoxPieceTarget { typeId = 5},new BoxPieceTarget { typeId = 19}}};    
	public static readonly LevelTarget targetLevelData_045 = new LevelTarget { BTArr = new BarrierTarget[] { new BarrierTarget { type = LevelMapType.Ice, deletNum = 25 } }, BPTArr = new BoxPieceTarget[] { new BoxPieceTarget { typeId = 1},new BoxPieceTarget { typeId = 14},new BoxPieceTarget { typeId = 18}}};    
	public static readonly LevelTarget targetLevelData_046 = new LevelTarget { VTArr = new VTarget[] { new VTarget { deletNum = 60 }, new VTarget { deletNum = 60 } }, BPTArr = new BoxPieceTarget[] { new BoxPieceTarget { typeId = 4},new BoxPieceTarget { typeId = 10}}};    
	public static readonly LevelTarget targetLevelData_047 = new LevelTarget { BTArr = new BarrierTarget[] { new BarrierTarget { type = LevelMapType.Ice, deletNum = 12 } }, BPTArr = new BoxPieceTarget[] { new BoxPieceTarget { typeId = 2},new BoxPieceTarget { typeId = 4},new BoxPieceTarget { typeId = 19}}};    
	/// <summary>
	/// Level 48 has three VTarget entries, 20, 20 and 10, and nothing else. Level 66 is the only
	/// other goal with three VTarget entries.
	/// </summary>
	public static readonly LevelTarget targetLevelData_048 = new LevelTarget { VTArr = new VTarget[] { new VTarget { deletNum = 20 }, new VTarget { deletNum = 20 }, new VTarget { deletNum = 10 } }};    
	public static readonly LevelTarget targetLevelData_049 = new LevelTarget { VTArr = new VTarget[] { new VTarget { deletNum = 30 }, new VTarget { deletNum = 20 } }, BPTArr = new BoxPieceTarget[] { new BoxPieceTarget { typeId = 9},new BoxPieceTarget { typeId = 15}}};    
	public static readonly LevelTarget targetLevelData_050 = new LevelTarget { VTArr = new VTarget[] { new VTarget { deletNum = 40 } }, BPTArr = new BoxPieceTarget[] { new BoxPieceTarget { typeId = 2},new BoxPieceTarget { typeId = 7},new BoxPieceTarget { typeId = 17}}};    
	/// <summary>
	/// Levels 51 and 71 share typeIds 19, 20 and 9 with a VTarget of 38. Level 61 keeps the same
	/// typeIds with 30, and level 91 with 40.
	/// </summary>
	public static readonly LevelTarget targetLevelData_051 = new LevelTarget { VTArr = new VTarget[] { new VTarget { deletNum = 38 } }, BPTArr = new BoxPieceTarget[] { new BoxPieceTarget { typeId = 19},new BoxPieceTarget { typeId = 20},new BoxPieceTarget { typeId = 9}}};    
	/// <summary>
	/// Levels 52 and 72 hold the same goal, typeIds 1, 6 and 11 and nothing else. Levels 62 and 82
	/// add a Stone entry of 3 and 6 to those typeIds. Each is its own object, so editing one
	/// field's initializer leaves the others as they are.
	/// </summary>
	public static readonly LevelTarget targetLevelData_052 = new LevelTarget { BPTArr = new BoxPieceTarget[] { new BoxPieceTarget { typeId = 1},new BoxPieceTarget { typeId = 6},new BoxPieceTarget { typeId = 11}}};    
	/// <summary>
	/// Levels 53, 73 and 93 share one goal: a VTarget of 35 with typeIds 2, 10 and 20.
	/// </summary>
	public static readonly LevelTarget targetLevelData_053 = new LevelTarget { VTArr = new VTarget[] { new VTarget { deletNum = 35 } }, BPTArr = new BoxPieceTarget[] { new BoxPieceTarget { typeId = 2},new BoxPieceTarget { typeId = 10},new BoxPieceTarget { typeId = 20}}};    
	/// <summary>
	/// Levels 54, 64, 74 and 84 carry identical goals, typeIds 4, 8 and 9 only. Level 94 lists the
	/// same three plus typeId 3.
	/// </summary>
	public static readonly LevelTarget targetLevelData_054 = new LevelTarget { BPTArr = new BoxPieceTarget[] { new BoxPieceTarget { typeId = 4},new BoxPieceTarget { typeId = 8},new BoxPieceTarget { typeId = 9}}};    
	/// <summary>
	/// Levels 55, 65 and 85 share typeIds 3, 7 and 18. Level 55 adds a VTarget of 40, while 65 and
	/// 85 add an Ice entry of 15 and 27.
	/// </summary>
	public static readonly LevelTarget targetLevelData_055 = new LevelTarget { VTArr = new VTarget[] { new VTarget { deletNum = 40 } }, BPTArr = new BoxPieceTarget[] { new BoxPieceTarget { typeId = 3},new BoxPieceTarget { typeId = 7},new BoxPieceTarget { typeId = 18}}};    
	/// <summary>
	/// Levels 56, 76 and 96 use typeIds 5 and 12 with VTarget values of 40, 48 and 58. Levels 76
	/// and 96 also add an Ice entry, of 10 and 20.
	/// </summary>
	public static readonly LevelTarget targetLevelData_056 = new LevelTarget { VTArr = new VTarget[] { new VTarget { deletNum = 40 } }, BPTArr = new BoxPieceTarget[] { new BoxPieceTarget { typeId = 5},new BoxPieceTarget { typeId = 12}}};    
	public static readonly LevelTarget targetLevelData_057 = new LevelTarget { VTArr = new VTarget[] { new VTarget { deletNum = 20 }, new VTarget { deletNum = 20 } }, BTArr = new BarrierTarget[] { new BarrierTarget { type = LevelMapType.Ice, deletNum = 15 } }};    
	/// <summary>
	/// Level 58 sets all three arrays: one VTarget of 60, an Ice entry of 30, and typeIds 1 and 7.
	/// </summary>
	public static readonly LevelTarget targetLevelData_058 = new LevelTarget { VTArr = new VTarget[] { new VTarget { deletNum = 60 } }, BTArr = new BarrierTarget[] { new BarrierTarget { type = LevelMapType.Ice, deletNum = 30 } }, BPTArr = new BoxPieceTarget[] { new BoxPieceTarget { typeId = 1},new BoxPieceTarget { typeId = 7}}};    
	public static readonly LevelTarget targetLevelData_059 = new LevelTarget { BTArr = new BarrierTarget[] { new BarrierTarget { type = LevelMapType.Ice, deletNum = 15 } }, BPTArr = new BoxPieceTarget[] { new BoxPieceTarget { typeId = 6},new BoxPieceTarget { typeId = 16},new BoxPieceTarget { typeId = 11}}};    
	/// <summary>
	/// Levels 60, 70, 80, 90 and 100 all list typeIds 4, 6 and 9. Only the VTarget value changes:
	/// 28 here, 48 for 70, 80 and 90, and 60 for 100.
	/// </summary>
	public static readonly LevelTarget targetLevelData_060 = new LevelTarget { VTArr = new VTarget[] { new VTarget { deletNum = 28 } }, BPTArr = new BoxPieceTarget[] { new BoxPieceTarget { typeId = 4},new BoxPieceTarget { typeId = 6},new BoxPieceTarget { typeId = 9}}};    
	public static readonly LevelTarget targetLevelData_061 = new LevelTarget { VTArr = new VTarget[] { new VTarget { deletNum = 30 } }, BPTArr = new BoxPieceTarget[] { new BoxPieceTarget { typeId = 19},new BoxPieceTarget { typeId = 20},new BoxPieceTarget { typeId = 9}}};    
	public static readonly LevelTarget targetLevelData_062 = new LevelTarget { BTArr = new BarrierTarget[] { new BarrierTarget { type = LevelMapType.Stone, deletNum = 3 } }, BPTArr = new BoxPieceTarget[] { new BoxPieceTarget { typeId = 1},new BoxPieceTarget { typeId = 6},new BoxPieceTarget { typeId = 11}}};    
	/// <summary>
	/// Levels 63 and 83 differ only in the Ice deletNum, 25 against 24, around a VTarget of 35 and
	/// typeIds 10 and 20.
	/// </summary>
	public static readonly LevelTarget targetLevelData_063 = new LevelTarget { VTArr = new VTarget[] { new VTarget { deletNum = 35 } }, BTArr = new BarrierTarget[] { new BarrierTarget { type = LevelMapType.Ice, deletNum = 25 } }, BPTArr = new BoxPieceTarget[] { new BoxPieceTarget { typeId = 10},new BoxPieceTarget { typeId = 20}}};    
	public static readonly LevelTarget targetLevelData_064 = new LevelTarget { BPTArr = new BoxPieceTarget[] { new BoxPieceTarget { typeId = 4},new BoxPieceTarget { typeId = 8},new BoxPieceTarget { typeId = 9}}};    
	public static readonly LevelTarget targetLevelData_065 = new LevelTarget { BTArr = new BarrierTarget[] { new BarrierTarget { type = LevelMapType.Ice, deletNum = 15 } }, BPTArr = new BoxPieceTarget[] { new BoxPieceTarget { typeId = 3},new BoxPieceTarget { typeId = 7},new BoxPieceTarget { typeId = 18}}};    
	public static readonly LevelTarget targetLevelData_066 = new LevelTarget { VTArr = new VTarget[] { new VTarget { deletNum = 25 }, new VTarget { deletNum = 20 }, new VTarget { deletNum = 20 } }};    
	/// <summary>
	/// Levels 67, 77, 87 and 97 list typeIds 15 and 18 with VTarget values of 40, 40, 42 and 40.
	/// Levels 77 and 97 also add an Ice entry, of 14 and 30.
	/// </summary>
	public static readonly LevelTarget targetLevelData_067 = new LevelTarget { VTArr = new VTarget[] { new VTarget { deletNum = 40 } }, BPTArr = new BoxPieceTarget[] { new BoxPieceTarget { typeId = 15},new BoxPieceTarget { typeId = 18}}};    
	/// <summary>
	/// Levels 68, 78, 88 and 98 list typeIds 1 and 7 with VTarget values of 40, 60, 43 and 60.
	/// </summary>
	public static readonly LevelTarget targetLevelData_068 = new LevelTarget { VTArr = new VTarget[] { new VTarget { deletNum = 40 } }, BPTArr = new BoxPieceTarget[] { new BoxPieceTarget { typeId = 1},new BoxPieceTarget { typeId = 7}}};    
	/// <summary>
	/// Levels 69, 79, 89 and 99 share this four-entry goal. Array order follows the initializer, so
	/// code reading entries by index sees typeId 16 before 11.
	/// </summary>
	public static readonly LevelTarget targetLevelData_069 = new LevelTarget { BPTArr = new BoxPieceTarget[] { new BoxPieceTarget { typeId = 1},new BoxPieceTarget { typeId = 6},new BoxPieceTarget { typeId = 16},new BoxPieceTarget { typeId = 11}}};    
	public static readonly LevelTarget targetLevelData_070 = new LevelTarget { VTArr = new VTarget[] { new VTarget { deletNum = 48 } }, BPTArr = new BoxPieceTarget[] { new BoxPieceTarget { typeId = 4},new BoxPieceTarget { typeId = 6},new BoxPieceTarget { typeId = 9}}};    
	public static readonly LevelTarget targetLevelData_071 = new LevelTarget { VTArr = new VTarget[] { new VTarget { deletNum = 38 } }, BPTArr = new BoxPieceTarget[] { new BoxPieceTarget { typeId = 19},new BoxPieceTarget { typeId = 20},new BoxPieceTarget { typeId = 9}}};    
	public static readonly LevelTarget targetLevelData_072 = new LevelTarget { BPTArr = new BoxPieceTarget[] { new BoxPieceTarget { typeId = 1},new BoxPieceTarget { typeId = 6},new BoxPieceTarget { typeId = 11}}};    
	public static readonly LevelTarget targetLevelData_073 = new LevelTarget { VTArr = new VTarget[] { new VTarget { deletNum = 35 } }, BPTArr = new BoxPieceTarget[] { new BoxPieceTarget { typeId = 2},new BoxPieceTarget { typeId = 10},new BoxPieceTarget { typeId = 20}}};    
	public static readonly LevelTarget targetLevelData_074 = new LevelTarget { BPTArr = new BoxPieceTarget[] { new BoxPieceTarget { typeId = 4},new BoxPieceTarget { typeId = 8},new BoxPieceTarget { typeId = 9}}};    
	/// <summary>
	/// Level 75 matches level 39 value for value: two VTarget entries of 20 and one Ice entry of
	/// 10.
	/// </summary>
	public static readonly LevelTarget targetLevelData_075 = new LevelTarget { VTArr = new VTarget[] { new VTarget { deletNum = 20 }, new VTarget { deletNum = 20 } }, BTArr = new BarrierTarget[] { new BarrierTarget { type = LevelMapType.Ice, deletNum = 10 } }};    
	public static readonly LevelTarget targetLevelData_076 = new LevelTarget { VTArr = new VTarget[] { new VTarget { deletNum = 48 } }, BTArr = new BarrierTarget[] { new BarrierTarget { type = LevelMapType.Ice, deletNum = 10 } }, BPTArr = new BoxPieceTarget[] { new BoxPieceTarget { typeId = 5},new BoxPieceTarget { typeId = 12}}};    
	public static readonly LevelTarget targetLevelData_077 = new LevelTarget { VTArr = new VTarget[] { new VTarget { deletNum = 40 } }, BPTArr = new BoxPieceTarget[] { new BoxPieceTarget { typeId = 15},new BoxPieceTarget { typeId = 18}}, BTArr = new BarrierTarget[] { new BarrierTarget { type = LevelMapType.Ice, deletNum = 14 } }};    
	public static readonly LevelTarget targetLevelData_078 = new LevelTarget { VTArr = new VTarget[] { new VTarget { deletNum = 60 } }, BPTArr = new BoxPieceTarget[] { new BoxPieceTarget { typeId = 1},new BoxPieceTarget { typeId = 7}}};    
	public static readonly LevelTarget targetLevelData_079 = new LevelTarget { BPTArr = new BoxPieceTarget[] { new BoxPieceTarget { typeId = 1},new BoxPieceTarget { typeId = 6},new BoxPieceTarget { typeId = 16},new BoxPieceTarget { typeId = 11}}};    
	public static readonly LevelTarget targetLevelData_080 = new LevelTarget { VTArr = new VTarget[] { new VTarget { deletNum = 48 } }, BPTArr = new BoxPieceTarget[] { new BoxPieceTarget { typeId = 4},new BoxPieceTarget { typeId = 6},new BoxPieceTarget { typeId = 9}}};    
	public static readonly LevelTarget targetLevelData_081 = new LevelTarget { VTArr = new VTarget[] { new VTarget { deletNum = 32 } }, BPTArr = new BoxPieceTarget[] { new BoxPieceTarget { typeId = 19},new BoxPieceTarget { typeId = 20}}};    
	public static readonly LevelTarget targetLevelData_082 = new LevelTarget { BTArr = new BarrierTarget[] { new BarrierTarget { type = LevelMapType.Stone, deletNum = 6 } }, BPTArr = new BoxPieceTarget[] { new BoxPieceTarget { typeId = 1},new BoxPieceTarget { typeId = 6},new BoxPieceTarget { typeId = 11}}};    
	public static readonly LevelTarget targetLevelData_083 = new LevelTarget { VTArr = new VTarget[] { new VTarget { deletNum = 35 } }, BTArr = new BarrierTarget[] { new BarrierTarget { type = LevelMapType.Ice, deletNum = 24 } }, BPTArr = new BoxPieceTarget[] { new BoxPieceTarget { typeId = 10},new BoxPieceTarget { typeId = 20}}};    
	public static readonly LevelTarget targetLevelData_084 = new LevelTarget { BPTArr = new BoxPieceTarget[] { new BoxPieceTarget { typeId = 4},new BoxPieceTarget { typeId = 8},new BoxPieceTarget { typeId = 9}}};    
	public static readonly LevelTarget targetLevelData_085 = new LevelTarget { BTArr = new BarrierTarget[] { new BarrierTarget { type = LevelMapType.Ice, deletNum = 27 } }, BPTArr = new BoxPieceTarget[] { new BoxPieceTarget { typeId = 3},new BoxPieceTarget { typeId = 7},new BoxPieceTarget { typeId = 18}}};    
	/// <summary>
	/// Levels 86 and 95 both use VTarget entries of 32 and 30; level 95 adds an Ice entry of 25.
	/// </summary>
	public static readonly LevelTarget targetLevelData_086 = new LevelTarget { VTArr = new VTarget[] { new VTarget { deletNum = 32 }, new VTarget { deletNum = 30 } }};    
	public static readonly LevelTarget targetLevelData_087 = new LevelTarget { VTArr = new VTarget[] { new VTarget { deletNum = 42 } }, BPTArr = new BoxPieceTarget[] { new BoxPieceTarget { typeId = 15},new BoxPieceTarget { typeId = 18}}};    
	public static readonly LevelTarget targetLevelData_088 = new LevelTarget { VTArr = new VTarget[] { new VTarget { deletNum = 43 } }, BPTArr = new BoxPieceTarget[] { new BoxPieceTarget { typeId = 1},new BoxPieceTarget { typeId = 7}}};    
	public static readonly LevelTarget targetLevelData_089 = new LevelTarget { BPTArr = new BoxPieceTarget[] { new BoxPieceTarget { typeId = 1},new BoxPieceTarget { typeId = 6},new BoxPieceTarget { typeId = 16},new BoxPieceTarget { typeId = 11}}};    
	public static readonly LevelTarget targetLevelData_090 = new LevelTarget { VTArr = new VTarget[] { new VTarget { deletNum = 48 } }, BPTArr = new BoxPieceTarget[] { new BoxPieceTarget { typeId = 4},new BoxPieceTarget { typeId = 6},new BoxPieceTarget { typeId = 9}}};    
	public static readonly LevelTarget targetLevelData_091 = new LevelTarget { VTArr = new VTarget[] { new VTarget { deletNum = 40 } }, BPTArr = new BoxPieceTarget[] { new BoxPieceTarget { typeId = 19},new BoxPieceTarget { typeId = 20},new BoxPieceTarget { typeId = 9}}};    
	/// <summary>
	/// Level 92 extends the 1, 6, 11 goal of levels 52 and 72 with typeId 3, the same way level 94
	/// extends 4, 8, 9.
	/// </summary>
	public static readonly LevelTarget targetLevelData_092 = new LevelTarget { BPTArr = new BoxPieceTarget[] { new BoxPieceTarget { typeId = 1},new BoxPieceTarget { typeId = 6},new BoxPieceTarget { typeId = 11},new BoxPieceTarget { typeId = 3}}};    
	public static readonly LevelTarget targetLevelData_093 = new LevelTarget { VTArr = new VTarget[] { new VTarget { deletNum = 35 } }, BPTArr = new BoxPieceTarget[] { new BoxPieceTarget { typeId = 2},new BoxPieceTarget { typeId = 10},new BoxPieceTarget { typeId = 20}}};    
	public static readonly LevelTarget targetLevelData_094 = new LevelTarget { BPTArr = new BoxPieceTarget[] { new BoxPieceTarget { typeId = 4},new BoxPieceTarget { typeId = 8},new BoxPieceTarget { typeId = 9},new BoxPieceTarget { typeId = 3}}};    
	public static readonly LevelTarget targetLevelData_095 = new LevelTarget { VTArr = new VTarget[] { new VTarget { deletNum = 32 }, new VTarget { deletNum = 30 } }, BTArr = new BarrierTarget[] { new BarrierTarget { type = LevelMapType.Ice, deletNum = 25 } }};    
	public static readonly LevelTarget targetLevelData_096 = new LevelTarget { VTArr = new VTarget[] { new VTarget { deletNum = 58 } }, BTArr = new BarrierTarget[] { new BarrierTarget { type = LevelMapType.Ice, deletNum = 20 } }, BPTArr = new BoxPieceTarget[] { new BoxPieceTarget { typeId = 5},new BoxPieceTarget { typeId = 12}}};    
	public static readonly LevelTarget targetLevelData_097 = new LevelTarget { VTArr = new VTarget[] { new VTarget { deletNum = 40 } }, BTArr = new BarrierTarget[] { new BarrierTarget { type = LevelMapType.Ice, deletNum = 30 } }, BPTArr = new BoxPieceTarget[] { new BoxPieceTarget { typeId = 15},new BoxPieceTarget { typeId = 18}}};    
	public static readonly LevelTarget targetLevelData_098 = new LevelTarget { VTArr = new VTarget[] { new VTarget { deletNum = 60 } }, BPTArr = new BoxPieceTarget[] { new BoxPieceTarget { typeId = 1},new BoxPieceTarget { typeId = 7}}};    
	public static readonly LevelTarget targetLevelData_099 = new LevelTarget { BPTArr = new BoxPieceTarget[] { new BoxPieceTarget { typeId = 1},new BoxPieceTarget { typeId = 6},new BoxPieceTarget { typeId = 16},new BoxPieceTarget { typeId = 11}}};    
	/// <summary>
	/// Last field; levels above 100 have no goal here, and CreateLevelTarget sends them to its
	/// default branch.
	/// </summary>
	public static readonly LevelTarget targetLevelData_100 = new LevelTarget { VTArr = new VTarget[] { new VTarget { deletNum = 60 } }, BPTArr = new BoxPieceTarget[] { new BoxPieceTarget { typeId = 4},new BoxPieceTarget { typeId = 6},new BoxPieceTarget { typeId = 9}}};    
       
    /// <summary>
    /// Returns the goal for levelNum by handing back one of the static fields above, never a new
    /// object. Two calls for the same level under the same TeachForPlay state therefore give the
    /// same instance. -1 quietly yields null; any number other than -1 and 1 to 100 logs a warning
    /// and also yields null, so callers must handle null either way. Example: with
    /// TeachForPlay.IsLevel01Complete() false, CreateLevelTarget(1) gives
    /// targetLevelData_001_forTeach with deletNum 3; with it true, the same call gives
    /// targetLevelData_001 with deletNum 10.
    /// </summary>
    public static LevelTarget CreateLevelTarget(int levelNum)
    {
        // Case labels are not in numeric order, but a switch picks by value, so the order has no
        // effect. The compiler rejects a repeated label, so each level number maps to one goal.
        // Adding a level needs a field, a case here and a matching case in
        // CreateLevelTargetDisplayTime; otherwise the new number falls into default in both
        // methods.
        switch (levelNum)
        {
            // -1 is listed apart from the default branch so that it returns null without logging a
            // warning.
            case -1:
                return null;
            // Levels 1 to 8 ask TeachForPlay on every call rather than keeping the answer. Once
            // the check starts reporting a level complete, later calls return the field without
            // the suffix instead of the _forTeach one.
            case 1:
                return TeachForPlay.IsLevel01Complete()?targetLevelData_001:targetLevelData_001_forTeach;
            case 2:
                return TeachForPlay.IsLevel02Complete() ? targetLevelData_002 : targetLevelData_002_forTeach;
            case 3:
                return TeachForPlay.IsLevel03Complete() ? targetLevelData_003 : targetLevelData_003_forTeach;
            case 4:
                return TeachForPlay.IsLevel04Complete() ? targetLevelData_004 : targetLevelData_004_forTeach;
            case 5:
                return TeachForPlay.IsLevel05Complete() ? targetLevelData_005 : targetLevelData_005_forTeach;
            case 6:
                return TeachForPlay.IsLevel06Complete() ? targetLevelData_006 : targetLevelData_006_forTeach;
            case 7:
                return TeachForPlay.IsLevel07Complete() ? targetLevelData_007 : targetLevelData_007_forTeach;
            // For level 8 the choice changes the goal values themselves, not only which object
            // comes back: typeIds 17 and 5 with Stone 3, against typeIds 2 and 6 with Stone 4.
            case 8:
                return TeachForPlay.IsLevel08Complete() ? targetLevelData_008 : targetLevelData_008_forTeach;
            // Every case from here returns its field directly with no TeachForPlay check. Taken
            // together, these cases cover each level from 9 to 100 exactly once.
            case 20:
                return targetLevelData_020;
            case 33:
                return targetLevelData_033;
            case 35:
                return targetLevelData_035;
            case 36:
                return targetLevelData_036;
            case 49:
                return targetLevelData_049;
            case 53:
                return targetLevelData_053;
            case 54:
                return targetLevelData_054;
            case 55:
                return targetLevelData_055;
            case 56:
                return targetLevelData_056;
            case 66:
                return targetLevelData_066;
            case 59:
                return targetLevelData_059;
            case 60:
                return targetLevelData_060;
            case 61:
                return targetLevelData_061;
            case 62:
                return targetLevelData_062;
            case 63:
                return targetLevelData_063;
            case 64:
                return targetLevelData_064;   
            case 72:
                return targetLevelData_072;
            case 73:
                return targetLevelData_073;
            case 74:
                return targetLevelData_074;
            case 75:
                return targetLevelData_075;
            case 76:
                return targetLevelData_076;
            case 77:
                return targetLevelData_077;
            case 78:
                return targetLevelData_078;
            case 79:
                return targetLevelData_079;   
            case 81:
                return targetLevelData_081;
            case 82:
                return targetLevelData_082;
            case 83:
                return targetLevelData_083;
            case 84:
                return targetLevelData_084;
            case 65:
                return targetLevelData_065;
            case 85:
                return targetLevelData_085;
            case 86:
                return targetLevelData_086;
            case 87:
                return targetLevelData_087;
            case 88:
                return targetLevelData_088;
            case 89:
                return targetLevelData_089;
            case 90:
                return targetLevelData_090;
            case 67:
                return targetLevelData_067;
            case 68:
                return targetLevelData_068;
            case 69:
                return targetLevelData_069;
            case 92:
                return targetLevelData_092;
            case 93:
                return targetLevelData_093;
            case 94:
                return targetLevelData_094;
            case 95:
                return targetLevelData_095;
            case 71:
                return targetLevelData_071;
            case 96:
                return targetLevelData_096;
            case 97:
                return targetLevelData_097;
            case 98:
                return targetLevelData_098;
            case 99:
                return targetLevelData_099;  
            case 100:
                return targetLevelData_100;
            case 91:
                return targetLevelData_091;
            case 9:
                return targetLevelData_009;
            case 10:
                return targetLevelData_010;
            case 11:
                return targetLevelData_011;
            case 12:
                return targetLevelData_012;
            case 13:
                return targetLevelData_013;
            case 14:
                return targetLevelData_014;
            case 15:
                return targetLevelData_015;
            case 16:
                return targetLevelData_016;
            case 24:
                return targetLevelData_024;
            case 25:
                return targetLevelData_025;
            case 70:
                return targetLevelData_070;
            case 26:
                return targetLevelData_026;
            case 27:
                return targetLevelData_027;
            case 28:
                return targetLevelData_028;
            case 29:
                return targetLevelData_029;
            case 57:
                return targetLevelData_057;
            case 22:
                return targetLevelData_022;
            case 23:
                return targetLevelData_023;
            case 30:
                return targetLevelData_030;
            case 31:
                return targetLevelData_031;
            case 32:
                return targetLevelData_032;
            case 34:
                return targetLevelData_034;
            case 37:
                return targetLevelData_037;
            case 38:
                return targetLevelData_038;
            case 39:
                return targetLevelData_039;
            case 40:
                return targetLevelData_040;
            case 41:
                return targetLevelData_041;
            case 42:
                return targetLevelData_042;
            case 43:
                return targetLevelData_043;
            case 44:
                return targetLevelData_044;
            case 45:
                return targetLevelData_045;
            case 46:
                return targetLevelData_046;
            case 47:
                return targetLevelData_047;
            case 48:
                return targetLevelData_048;
            case 17:
                return targetLevelData_017;
            case 18:
                return targetLevelData_018;
            case 19:
                return targetLevelData_019;
            case 21:
                return targetLevelData_021;
            case 50:
                return targetLevelData_050;
            case 58:
                return targetLevelData_058;
            case 51:
                return targetLevelData_051;
            case 52:
                return targetLevelData_052;
            case 80:
                return targetLevelData_080;
            // Any unlisted number, such as 0, 101 or -2, lands here. The warning is the literal
            // text followed by the number, for example levelNum error 0, and break carries control
            // to the null return below.
            default:
                UnityEngine.Debug.LogWarning("levelNum error "+levelNum);
                break;
        }
        // Reached only from the default branch, since every listed case returns. The value matches
        // the -1 case, but that case logs nothing.
        return null;
    }

    /// <summary>
    /// Returns a float chosen only by levelNum: 3 for levels 1 to 8 and 2 for levels 9 to 100. It
    /// does not consult TeachForPlay, so both goals of levels 1 to 8 get 3. Its case list matches
    /// CreateLevelTarget's, so a number that makes one return null makes this one return 0.
    /// Example: CreateLevelTargetDisplayTime(5) gives 3, (50) gives 2, and (101) logs a warning and
    /// gives 0.
    /// </summary>
    public static float CreateLevelTargetDisplayTime(int levelNum)
    {
        // Each integer literal is converted to float on return. Cases follow the same unsorted
        // order as in CreateLevelTarget, which lets the two switches be compared line by line when
        // adding or checking a level.
        switch (levelNum)
        {
            // -1 returns 0 with no warning, the counterpart of the null that CreateLevelTarget
            // returns for it.
            case -1:
                return 0;
            // Levels 1 to 8 all return 3, one more than every later level.
            case 1:
                return 3;
            case 2:
                return 3;
            case 3:
                return 3;
            case 4:
                return 3;
            case 5:
                return 3;
            case 6:
                return 3;
            case 7:
                return 3;
            case 8:
                return 3;
            // Every level from 9 to 100 returns 2; to give one level a different value, change
            // only its own case.
            case 20:
                return 2;
            case 33:
                return 2;
            case 35:
                return 2;
            case 36:
                return 2;
            case 49:
                return 2;
            case 53:
                return 2;
            case 54:
                return 2;
            case 55:
                return 2;
            case 56:
                return 2;
            case 66:
                return 2;
            case 59:
                return 2;
            case 60:
                return 2;
            case 61:
                return 2;
            case 62:
                return 2;
            case 63:
                return 2;
            case 64:
                return 2;
            case 72:
                return 2;
            case 73:
                return 2;
            case 74:
                return 2;
            case 75:
                return 2;
            case 76:
                return 2;
            case 77:
                return 2;
            case 78:
                return 2;
            case 79:
                return 2;
            case 81:
                return 2;
            case 82:
                return 2;
            case 83:
                return 2;
            case 84:
                return 2;
            case 65:
                return 2;
            case 85:
                return 2;
            case 86:
                return 2;
            case 87:
                return 2;
            case 88:
                return 2;
            case 89:
                return 2;
            case 90:
                return 2;
            case 67:
                return 2;
            case 68:
                return 2;
            case 69:
                return 2;
            case 92:
                return 2;
            case 93:
                return 2;
            case 94:
                return 2;
            case 95:
                return 2;
            case 71:
                return 2;
            case 96:
                return 2;
            case 97:
                return 2;
            case 98:
                return 2;
            case 99:
                return 2;
            case 100:
                return 2;
            case 91:
                return 2;
            case 9:
                return 2;
            case 10:
                return 2;
            case 11:
                return 2;
            case 12:
                return 2;
            case 13:
                return 2;
            case 14:
                return 2;
            case 15:
                return 2;
            case 16:
                return 2;
            case 24:
                return 2;
            case 25:
                return 2;
            case 70:
                return 2;
            case 26:
                return 2;
            case 27:
                return 2;
            case 28:
                return 2;
            case 29:
                return 2;
            case 57:
                return 2;
            case 22:
                return 2;
            case 23:
                return 2;
            case 30:
                return 2;
            case 31:
                return 2;
            case 32:
                return 2;
            case 34:
                return 2;
            case 37:
                return 2;
            case 38:
                return 2;
            case 39:
                return 2;
            case 40:
                return 2;
            case 41:
                return 2;
            case 42:
                return 2;
            case 43:
                return 2;
            case 44:
                return 2;
            case 45:
                return 2;
            case 46:
                return 2;
            case 47:
                return 2;
            case 48:
                return 2;
            case 17:
                return 2;
            case 18:
                return 2;
            case 19:
                return 2;
            case 21:
                return 2;
            case 50:
                return 2;
            case 58:
                return 2;
            case 51:
                return 2;
            case 52:
                return 2;
            case 80:
                return 2;
            // Unlisted numbers log the same text as CreateLevelTarget's default, so a caller that
            // asks both methods about a bad number sees the warning twice.
            default:
                UnityEngine.Debug.LogWarning("levelNum error " + levelNum);
                break;
        }
        // Reached only through default. -1 also returns 0, so a caller cannot tell the two cases
        // apart from the value alone.
        return 0;
    }
}
