using UnityEngine;

/// <summary>
/// Arrows at the top and bottom of the level map that point to pickups scrolled off the screen.
/// DraggingControl and OreAndTreasueControl ask for a check after the map or the pickups change.
/// </summary>
public class oreArrowControl : MonoBehaviour {
	public GameObject upArrowObj;
	public GameObject downArrowObj;
	
	/// <summary>
	/// The object with OreAndTreasueControl, whose fourOreObjArr holds the pickups.
	/// </summary>
	public GameObject oreAndTreasureCtrlObj;
	
	/// <summary>
	/// World-space top and bottom edges of the screen.
	/// </summary>
	public Transform screenTopTrans;
	public Transform screenBottomTrans;
	
	/// <summary>
	/// A pickup above the top edge lights the up arrow, one below the bottom edge the down arrow.
	/// Taken pickups are gone from the array or inactive and count for neither.
	/// </summary>
	public void CheckAndShowUpDownArrowForOre(){
		bool isAnyUp = false;
		bool isAnyDown = false;
		
		GameObject[] oreArr = oreAndTreasureCtrlObj.GetComponent<OreAndTreasueControl>().fourOreObjArr;
		if(oreArr != null){
			for(int i = 0; i < oreArr.Length; i++){
				if(oreArr[i] == null || !oreArr[i].activeSelf){
					continue;
				}
				float y = oreArr[i].transform.position.y;
				if(y > screenTopTrans.position.y){
					isAnyUp = true;
				}else if(y < screenBottomTrans.position.y){
					isAnyDown = true;
				}
			}
		}
		
		upArrowObj.SetActive(isAnyUp);
		downArrowObj.SetActive(isAnyDown);
	}
}
