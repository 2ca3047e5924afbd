/*
 * Keeps tutorial progress as PlayerPrefs integers. Each public pair of methods passes a fixed name
 * to IsComplete or Complete, and both build the key "teach" + name + "Complete_dx". A step is done
 * when its key holds 1. Nothing here resets a key, so progress only grows. IsCompleteTeachEighth
 * and ComplateTeachEighth read or set the eight tutorial-level flags together, and callers decide
 * the order in which steps are marked.
 */
using UnityEngine;

/// <summary>
/// Saved progress of the in-level tutorials: one flag per tutorial level (LevelNN) and per
/// tutorial step or run of steps (PTnn, PTaa_bb). A flag is set once and never cleared.
/// </summary>
public static class TeachForPlay
{
	/// <summary>
	/// A missing key reads as 0, and any stored value other than 1 counts as not done. For example,
	/// IsComplete("Level03") reads the key teachLevel03Complete_dx.
	/// </summary>
	private static bool IsComplete(string teachName){
		return PlayerPrefs.GetInt("teach" + teachName + "Complete_dx", 0) == 1;
	}
	
	/// <summary>
	/// Writing 1 again on a step that is already done changes nothing, so calling a setter twice
	/// does no harm. Unity keeps the value in memory until it saves PlayerPrefs, on quit or on
	/// PlayerPrefs.Save.
	/// </summary>
	private static void Complete(string teachName){
		PlayerPrefs.SetInt("teach" + teachName + "Complete_dx", 1);
	}
	
	/// <summary>
	/// The first eight levels are the tutorial levels; achievements count only after all of them.
	/// </summary>
	public static bool IsCompleteTeachEighth(){
		// The && chain stops at the first unfinished level, so this returns false as soon as any
		// of the levels 1 to 8 lacks its flag. Level12 plays no part in it.
		return IsLevel01Complete() && IsLevel02Complete() && IsLevel03Complete() && IsLevel04Complete()
			&& IsLevel05Complete() && IsLevel06Complete() && IsLevel07Complete() && IsLevel08Complete();
	}
	
	/// <summary>
	/// Sets the same eight flags that IsCompleteTeachEighth checks, so that method returns true
	/// right after this call. All other step flags are left as they are.
	/// </summary>
	public static void ComplateTeachEighth(){
		Level01Complete(); Level02Complete(); Level03Complete(); Level04Complete();
		Level05Complete(); Level06Complete(); Level07Complete(); Level08Complete();
	}
	
	/// <summary>
	/// Each name string is the saved key. Renaming one makes every existing player's progress for
	/// that step read as not done.
	/// </summary>
	public static bool IsLevel01Complete(){ return IsComplete("Level01"); }
	public static void Level01Complete(){ Complete("Level01"); }
	public static bool IsLevel02Complete(){ return IsComplete("Level02"); }
	public static void Level02Complete(){ Complete("Level02"); }
	public static bool IsLevel03Complete(){ return IsComplete("Level03"); }
	public static void Level03Complete(){ Complete("Level03"); }
	public static bool IsLevel04Complete(){ return IsComplete("Level04"); }
	public static void Level04Complete(){ Complete("Level04"); }
	public static bool IsLevel05Complete(){ return IsComplete("Level05"); }
	public static void Level05Complete(){ Complete("Level05"); }
	public static bool IsLevel06Complete(){ return IsComplete("Level06"); }
	public static void Level06Complete(){ Complete("Level06"); }
	public static bool IsLevel07Complete(){ return IsComplete("Level07"); }
	public static void Level07Complete(){ Complete("Level07"); }
	public static bool IsLevel08Complete(){ return IsComplete("Level08"); }
	public static void Level08Complete(){ Complete("Level08"); }
	/// <summary>
	/// Level12 is not one of the eight tutorial levels, so it is stored and checked apart from
	/// them.
	/// </summary>
	public static bool IsLevel12Complete(){ return IsComplete("Level12"); }
	public static void Level12Complete(){ Complete("Level12"); }
	
	/// <summary>
	/// The PT number is used as written inside the key, so PT02 becomes teachPT02Complete_dx. The
	/// leading zero is part of the key, so "PT2" would be a different flag.
	/// </summary>
	public static bool IsPT02Complete(){ return IsComplete("PT02"); }
	public static void PT02Complete(){ Complete("PT02"); }
	public static bool IsPT03Complete(){ return IsComplete("PT03"); }
	public static void PT03Complete(){ Complete("PT03"); }
	public static bool IsPT04Complete(){ return IsComplete("PT04"); }
	public static void PT04Complete(){ Complete("PT04"); }
	public static bool IsPT05Complete(){ return IsComplete("PT05"); }
	public static void PT05Complete(){ Complete("PT05"); }
	public static bool IsPT06Complete(){ return IsComplete("PT06"); }
	public static void PT06Complete(){ Complete("PT06"); }
	public static bool IsPT09Complete(){ return IsComplete("PT09"); }
	public static void PT09Complete(){ Complete("PT09"); }
	public static bool IsPT10Complete(){ return IsComplete("PT10"); }
	public static void PT10Complete(){ Complete("PT10"); }
	public static bool IsPT11Complete(){ return IsComplete("PT11"); }
	public static void PT11Complete(){ Complete("PT11"); }
	/// <summary>
	/// A run such as PT14_18 shares one flag, so marking it covers every step in the range. There
	/// is no way to ask about a single step inside the run.
	/// </summary>
	public static bool IsPT14_18Complete(){ return IsComplete("PT14_18"); }
	public static void PT14_18Complete(){ Complete("PT14_18"); }
	public static bool IsPT19Complete(){ return IsComplete("PT19"); }
	public static void PT19Complete(){ Complete("PT19"); }
	public static bool IsPT30Complete(){ return IsComplete("PT30"); }
	public static void PT30Complete(){ Complete("PT30"); }
	public static bool IsPT31Complete(){ return IsComplete("PT31"); }
	public static void PT31Complete(){ Complete("PT31"); }
	public static bool IsPT36Complete(){ return IsComplete("PT36"); }
	public static void PT36Complete(){ Complete("PT36"); }
	public static bool IsPT37Complete(){ return IsComplete("PT37"); }
	public static void PT37Complete(){ Complete("PT37"); }
	public static bool IsPT38Complete(){ return IsComplete("PT38"); }
	public static void PT38Complete(){ Complete("PT38"); }
	public static bool IsPT39Complete(){ return IsComplete("PT39"); }
	public static void PT39Complete(){ Complete("PT39"); }
	public static bool IsPT44Complete(){ return IsComplete("PT44"); }
	public static void PT44Complete(){ Complete("PT44"); }
	public static bool IsPT45Complete(){ return IsComplete("PT45"); }
	public static void PT45Complete(){ Complete("PT45"); }
	public static bool IsPT46Complete(){ return IsComplete("PT46"); }
	public static void PT46Complete(){ Complete("PT46"); }
	public static bool IsPT47Complete(){ return IsComplete("PT47"); }
	public static void PT47Complete(){ Complete("PT47"); }
	public static void PT48Complete(){ Complete("PT48"); }
	public static void PT49Complete(){ Complete("PT49"); }
	public static void PT50Complete(){ Complete("PT50"); }
	public static void PT51Complete(){ Complete("PT51"); }
	public static bool IsPT52Complete(){ return IsComplete("PT52"); }
	public static void PT52Complete(){ Complete("PT52"); }
	/// <summary>
	/// PT63_66, like PT72_77 and PT78_79, keeps one flag for its whole run of steps.
	/// </summary>
	public static bool IsPT63_66Complete(){ return IsComplete("PT63_66"); }
	public static void PT63_66Complete(){ Complete("PT63_66"); }
	public static void PT67Complete(){ Complete("PT67"); }
	public static void PT68Complete(){ Complete("PT68"); }
	public static bool IsPT70Complete(){ return IsComplete("PT70"); }
	public static void PT70Complete(){ Complete("PT70"); }
	public static void PT71Complete(){ Complete("PT71"); }
	public static bool IsPT72_77Complete(){ return IsComplete("PT72_77"); }
	public static void PT72_77Complete(){ Complete("PT72_77"); }
	public static bool IsPT78_79Complete(){ return IsComplete("PT78_79"); }
	public static void PT78_79Complete(){ Complete("PT78_79"); }
	public static bool IsPT80Complete(){ return IsComplete("PT80"); }
	public static void PT80Complete(){ Complete("PT80"); }
	public static bool IsPT83Complete(){ return IsComplete("PT83"); }
	public static void PT83Complete(){ Complete("PT83"); }
	public static bool IsPT84Complete(){ return IsComplete("PT84"); }
	public static void PT84Complete(){ Complete("PT84"); }
	public static bool IsPT85Complete(){ return IsComplete("PT85"); }
	public static void PT85Complete(){ Complete("PT85"); }
	public static bool IsPT86Complete(){ return IsComplete("PT86"); }
	public static void PT86Complete(){ Complete("PT86"); }
	public static bool IsPT87Complete(){ return IsComplete("PT87"); }
	public static void PT87Complete(){ Complete("PT87"); }
	public static bool IsPT88Complete(){ return IsComplete("PT88"); }
	public static void PT88Complete(){ Complete("PT88"); }
	public static bool IsPT93Complete(){ return IsComplete("PT93"); }
	public static void PT93Complete(){ Complete("PT93"); }
}
