using UnityEngine;

/// <summary>
/// Achievement list that mainMenu opens from the map. It builds one achiItemPfbInListMenu row per
/// achievement, scrolls the rows by dragging, and tells mainMenu when it closes.
/// </summary>
public class achiListMenu : MonoBehaviour
{
	public GameObject achiListMenuObj;
	public GameObject achiItemsParentObj;
	
	public GameObject topLimitPosObj_list;
	public GameObject downLimitPosObj_list;
	
	public GameObject closeBtnObj;
	
	public Camera theCamera;//drag
	
	public delegate void closeAchiListMenuHandleEvent();
	public event closeAchiListMenuHandleEvent closeAchiListMenuEvent;
	
	private GameObject[] achiItemArr;
	
	private Vector3 firstAchiItemLocalPos;
	private float disHeight_items;
	private int showMaxAchiNums;
	
	private Vector3 hitPoint;
	private Vector3 touchDownPos;
	private float touchDownTime;
	
	private int startTouch_num;
	private int endTouch_num;
	
	/// <summary>
	/// Cleared while a drag is under way, so the drag's release does not also close the menu.
	/// </summary>
	private bool isAllowTapCloseBtn = true;
	
	/// <summary>
	/// Rows are made on the first call, for ids 1 to achievementNums in id order. Later calls
	/// redraw the rows not yet finished, since a finished row's look no longer changes. Every call
	/// shows the list from its top.
	/// </summary>
	public void InitAchiListMenu()
	{
		if(achiItemArr == null)
		{
			firstAchiItemLocalPos = new Vector3(0, 165, 0);
			disHeight_items = 120;
			showMaxAchiNums = 4;
			
			achiItemArr = new GameObject[GameDate.achievementNums];
			for(int i = 0; i < achiItemArr.Length; i++)
			{
				achiItemArr[i] = Instantiate(Resources.Load("achiItemPfb")) as GameObject;
				achiItemArr[i].transform.parent = achiItemsParentObj.transform;
				achiItemArr[i].transform.localPosition = new Vector3(firstAchiItemLocalPos.x,
					firstAchiItemLocalPos.y + i*disHeight_items*-1,
					firstAchiItemLocalPos.z);
				achiItemArr[i].GetComponent<achiItemPfbInListMenu>().InitSelf(i + 1);
			}
			
			// Like the mail list: the top limit sits one row above the bottom limit, plus a row for
			// each row past the visible ones.
			int overRows = achiItemArr.Length < showMaxAchiNums ? 1 : achiItemArr.Length - showMaxAchiNums + 1;
			topLimitPosObj_list.transform.localPosition = downLimitPosObj_list.transform.localPosition
				+ new Vector3(0, overRows * disHeight_items, 0);
		}
		else
		{
			for(int i = 0; i < achiItemArr.Length; i++)
			{
				if(!achiItemArr[i].GetComponent<achiItemPfbInListMenu>().hasFinishSelfAchi)
				{
					achiItemArr[i].GetComponent<achiItemPfbInListMenu>().UpdateOneAchiItem();
				}
			}
		}
		
		achiItemsParentObj.transform.localPosition = downLimitPosObj_list.transform.localPosition;
		achiListMenuObj.SetActive(true);
		
		isAllowTapCloseBtn = true;
		StartTouch();
	}
	
	public void CloseBtnPress()
	{
		if(!isAllowTapCloseBtn)
		{
			return;
		}
		
		EndTouch();
		achiListMenuObj.SetActive(false);
		
		closeAchiListMenuEvent();
	}
	
	void OnDestroy()
	{
		EndTouch();
	}
	
	#region drag
	/// <summary>
	/// The counters keep subscribe and unsubscribe paired, as in mailListMenu.
	/// </summary>
	public void StartTouch()
	{
		if(startTouch_num > endTouch_num)
		{
			return;
		}
		startTouch_num++;
		
		IT_Gesture.onDraggingStartE += OnDraggingStart;
		IT_Gesture.onDraggingE += OnDragging;
		IT_Gesture.onDraggingEndE += OnDraggingEnd;
	}
	
	public void EndTouch()
	{
		if(endTouch_num >= startTouch_num)
		{
			return;
		}
		endTouch_num++;
		
		IT_Gesture.onDraggingStartE -= OnDraggingStart;
		IT_Gesture.onDraggingE -= OnDragging;
		IT_Gesture.onDraggingEndE -= OnDraggingEnd;
	}
	
	/// <summary>
	/// Rows that all fit on screen do not scroll.
	/// </summary>
	bool IsListDraggable()
	{
		return endTouch_num < startTouch_num && achiItemArr != null && achiItemArr.Length > showMaxAchiNums;
	}
	
	private void OnDraggingStart(DragInfo dragInfo)
	{
		if(!IsListDraggable())
		{
			return;
		}
		isAllowTapCloseBtn = false;
		
		hitPoint = theCamera.ScreenToWorldPoint(dragInfo.pos);
		touchDownPos = hitPoint;
		touchDownTime = Time.time;
	}
	
	private void OnDragging(DragInfo dragInfo)
	{
		if(!IsListDraggable())
		{
			return;
		}
		Vector3 currPnt = theCamera.ScreenToWorldPoint(dragInfo.pos);
		if(currPnt.y != hitPoint.y)
		{
			illsMoveDirY(currPnt.y - hitPoint.y);
		}
		hitPoint = currPnt;
	}
	
	private void OnDraggingEnd(DragInfo dragInfo)
	{
		if(!IsListDraggable())
		{
			return;
		}
		Vector3 currPnt = theCamera.ScreenToWorldPoint(dragInfo.pos);
		// A release that is really a tap on the close button leaves the list where it is and lets
		// the button take the tap.
		if(IsTouchCloseBtnRect(currPnt))
		{
			return;
		}
		if(currPnt.y != hitPoint.y)
		{
			illsMoveDirY(currPnt.y - hitPoint.y);
		}
		isAllowTapCloseBtn = true;
	}
	
	/// <summary>
	/// A move that would pass a limit by more than 20 units is dropped whole, not clamped.
	/// </summary>
	private void illsMoveDirY(float dragDisY)
	{
		float disLmt = 20;
		float newY = achiItemsParentObj.transform.position.y + dragDisY;
		if(newY > topLimitPosObj_list.transform.position.y + disLmt || newY < downLimitPosObj_list.transform.position.y - disLmt)
		{
			return;
		}
		achiItemsParentObj.transform.position = new Vector3(achiItemsParentObj.transform.position.x, newY,
			achiItemsParentObj.transform.position.z);
	}
	
	/// <summary>
	/// A 58 by 58 box on the close button counts as a tap within 0.6 s and 20 units of touch-down.
	/// </summary>
	private bool IsTouchCloseBtnRect(Vector3 currPnt)
	{
		float pWidth = 58;
		float pHeight = 58;
		float leftX = closeBtnObj.transform.position.x - pWidth*0.5f;
		float topY = closeBtnObj.transform.position.y + pHeight*0.5f;
		
		if(currPnt.x >= leftX && currPnt.x <= leftX + pWidth && currPnt.y >= topY - pHeight && currPnt.y <= topY
		   && Time.time - touchDownTime <= 0.6f
		   && Mathf.Abs(currPnt.x - touchDownPos.x) <= 20 && Mathf.Abs(currPnt.y - touchDownPos.y) <= 20)
		{
			isAllowTapCloseBtn = true;
			return true;
		}
		return false;
	}
	#endregion
}
