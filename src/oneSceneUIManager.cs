/*
 * Coordinates a row of numsAndIcoDsp displays, shifting each along x by the digit slots left empty
 * in the ones before it so the row looks continuous. InitOneNumUI records every element's current
 * x and initializes one display. UpdateOneNumUIValue changes one value later. UpdateUIObjsPos
 * applies the shifts from the recorded x positions, and only after InitIsNeedUpdateUIsPos(true).
 */
using UnityEngine;

public class oneSceneUIManager : MonoBehaviour
{
	public GameObject[] uiObjsArr;//icoObj或numsObj或aniObj的对象数组
	
	private float[] oriLocalPosX_uiObjsArr;
	private bool isNeedUpdateUIsPos;//sign to need Update UIs' Position
	
	// Use this for initialization
	void Start ()
	{
		
	}
	
	
	/// <summary>
	/// Runs on every InitOneNumUI call, so the stored origins are the x positions of all elements
	/// at the most recent init.
	/// </summary>
	void StoreOriLocalPosXForUIObjs()
	{
		if(uiObjsArr == null)
		{
			return;
		}
		
		int len = uiObjsArr.Length;
		oriLocalPosX_uiObjsArr = new float[len];
		for(int i = 0; i < uiObjsArr.Length; i++)
		{
			oriLocalPosX_uiObjsArr[i] = uiObjsArr[i].transform.localPosition.x;
		}
	}
	
	//决定UIs的位置是否需要更改 或是必须改 或不需要改
	public void InitIsNeedUpdateUIsPos(bool isNeed)
	{
		isNeedUpdateUIsPos = isNeed;
	}
	
	
	//和这个脚本挂载到同一个对象上的numsAndIcoDsp.cs 系列脚本结合起来初始化UI对象 需要在应用这个脚本时，首先调用一次
	public void InitOneNumUI(int index, int theNumValue, bool isShowIco, bool isShowAni, bool isNumFromLowToHigh, bool isNeedUpdateIcoOrAniPos)
	{
		StoreOriLocalPosXForUIObjs();
		
		
		// Indexes past the array, empty entries and objects without numsAndIcoDsp are ignored.
		if(index >= uiObjsArr.Length || uiObjsArr[index] == null || !uiObjsArr[index].GetComponent<numsAndIcoDsp>())
		{
			return;
		}
		
		uiObjsArr[index].GetComponent<numsAndIcoDsp>().SetIcoAndNumObj(isShowIco, isShowAni, isNumFromLowToHigh, isNeedUpdateIcoOrAniPos, theNumValue);
	}
	
	
	public void UpdateOneNumUIValue(int index, int theValue)
	{
		if(index >= uiObjsArr.Length || uiObjsArr[index] == null || !uiObjsArr[index].GetComponent<numsAndIcoDsp>())
		{
			return;
		}
		
		uiObjsArr[index].GetComponent<numsAndIcoDsp>().UpdateNumsObj(theValue);
		
		if(uiObjsArr[index].GetComponent<numsAndIcoDsp>().icoObj)
		{
			uiObjsArr[index].GetComponent<numsAndIcoDsp>().UpdateIcoObj();
		}
		if(uiObjsArr[index].GetComponent<numsAndIcoDsp>().aniObj)
		{
			uiObjsArr[index].GetComponent<numsAndIcoDsp>().UpdateAniObj();
		}
	}
	
	
	//根据逻辑控制UI们的x轴位移
	public void UpdateUIObjsPos()
	{
		if( uiObjsArr == null || isNeedUpdateUIsPos == false )
		{
			return;
		}
		
		
		//一旦有两个以上的Icos以上UI对象时，根据每个buff的_num数值来更改相应的ico、num 位置 使其显得连继性
		if(uiObjsArr.Length > 1)
		{
			// The direction comes from the first two elements: if element 0 lies right of element
			// 1, offsets are positive, otherwise negative.
			bool useReverseDirection = uiObjsArr[0].transform.localPosition.x > uiObjsArr[1].transform.localPosition.x ? true : false;
			
			float disX_toNumsObjArr = 0;
			
			int mulNum = useReverseDirection ? 1 : -1;
			
			// Offsets accumulate along the row; elements without isNeedUpdateIcoOrAniPosSign
			// neither move nor add to the offset.
			for(int i = 0; i < uiObjsArr.Length; i++)
			{
				if(uiObjsArr[i].GetComponent<numsAndIcoDsp>().isNeedUpdateIcoOrAniPosSign == true)
				{
					if(uiObjsArr[i].GetComponent<numsAndIcoDsp>().GetIsNumFromLowToHigh() == false)
					{
						// High-to-low numbers apply their own empty slots before placing
						// themselves: with mulNum -1, numGap 20 and hideNumLen 2, the offset
						// becomes -40 and this element lands at its origin minus 40.
						disX_toNumsObjArr += mulNum * (uiObjsArr[i].GetComponent<numsAndIcoDsp>().hideNumLen * uiObjsArr[i].GetComponent<numsAndIcoDsp>().numGap);
						
						uiObjsArr[i].transform.localPosition = new Vector3( oriLocalPosX_uiObjsArr[i] + disX_toNumsObjArr,
						                                                    uiObjsArr[i].transform.localPosition.y,
						                                                    uiObjsArr[i].transform.localPosition.z );
					}
					else
					{
						// Low-to-high numbers are placed with the offset so far, and their empty
						// slots push only the elements after them.
						uiObjsArr[i].transform.localPosition = new Vector3( oriLocalPosX_uiObjsArr[i] + disX_toNumsObjArr,
						                                                    uiObjsArr[i].transform.localPosition.y,
						                                                    uiObjsArr[i].transform.localPosition.z );
						
						
						disX_toNumsObjArr += mulNum * (uiObjsArr[i].GetComponent<numsAndIcoDsp>().hideNumLen * uiObjsArr[i].GetComponent<numsAndIcoDsp>().numGap);
					}
				}
			}
		}
	}
}
