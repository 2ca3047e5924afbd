using UnityEngine;

/// <summary>
/// The "new" markers of the four activities, read and cleared by activitysListMenuManager through
/// GameObject.Find("ActivityPointControl"). Each activity counts as new until its page is opened.
/// </summary>
public class ActivityPointControl : MonoBehaviour {
	public bool ShowActivityPoint_loginAward = true;
	public bool ShowActivityPoint_dailyMisson = true;
	public bool ShowActivityPoint_limitPacket = true;
	public bool ShowActivityPoint_limitShop = true;
}
