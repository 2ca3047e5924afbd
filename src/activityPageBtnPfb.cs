using UnityEngine;

/// <summary>
/// One tab of the events window, made by activitysListMenuManager from the prefab of the same name.
/// A tap asks the manager to show this tab's page.
/// </summary>
public class activityPageBtnPfb : MonoBehaviour {
	/// <summary>
	/// One title per activity, indexed by TActivityType value - 1 (limit packet, daily mission,
	/// login award, limit shop); only this tab's title is shown.
	/// </summary>
	public GameObject[] titleObjArr;
	public GameObject selectedBgObj;
	public GameObject normalBgObj;
	public GameObject newTipObj;
	
	public delegate void showActivityPageBtnPressHandleEvent(TActivityType theActivityType);
	public event showActivityPageBtnPressHandleEvent showActivityPageBtnPressEvent;
	
	TActivityType acPageType;
	
	public void InitActivityPageBtn(TActivityType theActivityType, Camera theBtnViewCamera){
		acPageType = theActivityType;
		GetComponent<tk2dButton>().viewCamera = theBtnViewCamera;
		
		for(int i = 0; i < titleObjArr.Length; i++){
			titleObjArr[i].SetActive(i == (int)acPageType - 1);
		}
	}
	
	public TActivityType GetAcPageType(){
		return acPageType;
	}
	
	/// <summary>
	/// True for the tab whose page is shown. Showing a page clears its activity's "new" marker, so
	/// the marker shows only on the other tabs.
	/// </summary>
	public void SetBtnActiveState(bool isActive){
		selectedBgObj.SetActive(isActive);
		normalBgObj.SetActive(!isActive);
		newTipObj.SetActive(!isActive && activitysListMenuManager.Instance.IsNewTipCanShow(acPageType));
	}
	
	void PageBtnPress(){
		showActivityPageBtnPressEvent(acPageType);
	}
}
