/*
 * Lays out one number display with an optional icon and animation beside it, moving them along x
 * so they stay next to the visible digits. SetIcoAndNumObj stores the flags and must run before
 * the Update methods, which read them. It updates the digits first, because that step computes the
 * x offset the icon and animation then use. hideNumLen, the count of unused digit slots, is read
 * by oneSceneUIManager to shift whole rows.
 */
using UnityEngine;

public class numsAndIcoDsp : MonoBehaviour {
	
	public GameObject icoObj;//项目对应的Ico对象
	public GameObject aniObj;//项目对应的动画对象
	public GameObject numsObj;//项目对应的数字对象
	
	public float oriDisX_toNumsObj;//Ico对象或动画对象 与 数字对象的x轴距离
	
	public float numGap;//一个数字和下一个数字之间的距离
	
	
	/// <summary>
	/// Reset from oriDisX_toNumsObj on each SetIcoAndNumObj, then possibly replaced by
	/// UpdateNumsObj.
	/// </summary>
	private float disX_toNumsObj;
	
	private bool isShowIcoSign;
	private bool isShowAniSign;
	private bool isNumFromLowToHighSign;//数字是从高位到低位摆放还是一个固定长度，从低位到高位摆放
	
	
	public bool isNeedUpdateIcoOrAniPosSign;//这个Ico或动画所有数值都一直两位数的话 就需要在两位数的基础上变化Ico或动画的x轴位置 否则需要保持不动
	public int hideNumLen;//当前的整页面数值相对整页面所有可能数值中的隐藏数字长度
	
	// Use this for initialization
	void Start () {
		
	}
	
	//每次都需要调用这个方法，来确认一些系列问题
	public void SetIcoAndNumObj(bool isShowIco, bool isShowAni, bool isNumFromLowToHigh, bool isNeedUpdateIcoOrAniPos, int theNumValue)
	{
		//oriDisX_toNumsObj这个工具类的初始值 通常而言 能存储对应的Ico或动画所有数值都一直两位数的情况下 的Ico或动画x轴相对数字x轴的距离
		//而disX_toNumsObj 则永远为对应的Ico或动画所有数值都一直两位数的情况下的Ico或动画x轴相对数字x轴的距离
		disX_toNumsObj = oriDisX_toNumsObj;
		
		isShowIcoSign = isShowIco;
		isShowAniSign = isShowAni;
		isNumFromLowToHighSign = isNumFromLowToHigh;
		isNeedUpdateIcoOrAniPosSign = isNeedUpdateIcoOrAniPos;
		
		UpdateNumsObj(theNumValue);
		UpdateIcoObj();
		UpdateAniObj();
	}
	
	
	//根据数据逻辑而定
	//每次调用这个方法都需要经过自面的SetIcoAndNumObj()方法
	public void UpdateIcoObj()
	{
		if(!icoObj)
		{
			return;
		}
		
		icoObj.SetActive(isShowIcoSign);
		
		if(isShowIcoSign == true && isNeedUpdateIcoOrAniPosSign == true)
		{
			// Only x changes; y and z keep their current values.
			icoObj.transform.localPosition = new Vector3( disX_toNumsObj,
			                                          	  icoObj.transform.localPosition.y,
				                                          icoObj.transform.localPosition.z );
		}
	}
	
	
	//根据数据逻辑而定
	//每次调用这个方法都需要经过自面的SetIcoAndNumObj()方法
	public void UpdateAniObj()
	{
		if(!aniObj)
		{
			return;
		}
		
		aniObj.SetActive(isShowAniSign);
		
		if(isShowAniSign == true && isNeedUpdateIcoOrAniPosSign == true)
		{
			aniObj.transform.localPosition = new Vector3( disX_toNumsObj,
			                                          	  aniObj.transform.localPosition.y,
				                                          aniObj.transform.localPosition.z );
		}
	}
	
	
	//根据数据逻辑而定
	//每次调用这个方法都需要经过自面的SetIcoAndNumObj()方法
	public void UpdateNumsObj(int theValue)
	{
		if(!numsObj)
		{
			return;
		}
		
		//如果数字是从低位到高位排列
		if(isNumFromLowToHighSign == true)
		{
			numsObj.GetComponent<numsDsp>().SetNumsArr(theValue);
			// With 4 digit slots and value 37, hideNumLen is 4 - 2 = 2; a value longer than the
			// slots gives a negative count.
			hideNumLen = numsObj.GetComponent<numsDsp>().numSptsArr.Length - theValue.ToString().Length;
			
			if(isNeedUpdateIcoOrAniPosSign == true)
			{
				int curNumLen = numsObj.GetComponent<numsDsp>().numSptsArr.Length;
				// Same example: the offset is 2 * numGap, moving the icon past the two empty
				// slots. Without the position flag the offset stays at oriDisX_toNumsObj.
				disX_toNumsObj = numGap * (curNumLen - theValue.ToString().Length);
			}
		}
		else//如果数字是从高位到低位排列
		{
			numsObj.GetComponent<numsDsp>().SetNumsArrFromHighToLow(theValue);
			hideNumLen = numsObj.GetComponent<numsDsp>().numSptsArr.Length - theValue.ToString().Length;
			
			// High-to-low digits fill from slot 0, so the icon offset is 0.
			disX_toNumsObj = 0;
		}
	}
	
	
	
	
	public bool GetIsNumFromLowToHigh()
	{
		return isNumFromLowToHighSign;
	}
}
