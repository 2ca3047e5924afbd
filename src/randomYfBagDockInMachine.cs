/*
 * Shows the non-NULL entries of GameDate.RandomYfArr as sprites packed into the first slots. Each
 * has an amount of 2 when iapBuySuccessMenu.isNeedShowDoubleRewardNums is set, and 1 otherwise.
 * Remaining slots are hidden. The shown sprites are then placed and scaled by the small-bag or
 * big-bag layout that matches their count.
 */
using UnityEngine;
using TCydaNex.TNetSystem;

public class randomYfBagDockInMachine : MonoBehaviour
{
	public GameObject[] yfSptArr; //Arr store yf Sptname
	public GameObject[] yfNumsArr;
	
	
	private Vector3[] sptPosArrForSmallYfBag;
	private Vector3[] sptPosArrForBigYfBag;
	
	
	//根据GameDate.RandomYfArr中的yfType 决定不同型号的对象的显示
	public void InitSelf()
	{
		//初始化 大型 小型袋子装下yf的x、y坐标位置数组
		InitPosArrs();
		
		//活动的yf个数的统计
		int yfNums = 0;
		
		for(int i = 0; i < GameDate.RandomYfArr.Length; i++)
		{
			VTYangFenType yfType = GameDate.RandomYfArr[i];
			
			// NULL entries are skipped, and real entries fill the slots in order.
			if(yfType != VTYangFenType.NULL)
			{
				int slot = yfNums;
				yfNums ++;
				
				LevelMapType _lvType = GameDate.GetOnePcEnumTypeByYfType(yfType);
				
				string curYfSptName = GameDate.GetOnePcYfSptName(_lvType);
				
				// Entries beyond the slot array are still counted, so yfNums can exceed
				// yfSptArr.Length.
				if(slot < yfSptArr.Length)
				{
					yfSptArr[slot].SetActive(true);
					
					tk2dSprite curYfSpt = yfSptArr[slot].GetComponent<tk2dSprite>();
					curYfSpt.spriteId = curYfSpt.GetSpriteIdByName(curYfSptName);
					
					int curNumValue = iapBuySuccessMenu.isNeedShowDoubleRewardNums ? 2 : 1;
					yfNumsArr[slot].GetComponent<numsDsp>().SetNumsArrFromHighToLow(curNumValue);
				}
			}
		}
		
		//隐藏其余未激活的对象
		for(int i = yfNums; i < yfSptArr.Length; i++)
		{
			yfSptArr[i].SetActive(false);
		}
		
		//按袋子大小赋予对象坐标位置
		SetSptsPos(yfNums);
	}
	
	
	
	//初始化 大型 小型袋子装下yf的x、y坐标位置数组
	void InitPosArrs()
	{
		int smallBagYfNums = GameDate.pcYfNums_smallBagYangFen;
		int bigBagYfNums = GameDate.pcYfNums_bigBagYangFen;
		
		sptPosArrForSmallYfBag = new Vector3[ smallBagYfNums ];
		sptPosArrForBigYfBag = new Vector3[ bigBagYfNums ];
		
		for(int i = 0; i < smallBagYfNums; i++)
		{
			// A single column at x -50 going down 100 per slot, so slot 2 sits at y -70.
			sptPosArrForSmallYfBag[i] = new Vector3( -50, ( 130 + i * (-100) ), -0.1f );
		}
		
		for(int i = 0; i < bigBagYfNums; i++)
		{
			// Three columns per row at x -170, -30 and 110, with rows at y 130, 60, -10, and -80
			// for row 3 and beyond; slot 4 is column 1, row 1, at (-30, 60).
			float disWidth = (i % 3 == 0) ? -170 : ( ( i % 3 == 1 ) ? -30 : (110) );
			float disHeight = (i / 3 == 0) ? 130 : ( ( i / 3 == 1 ) ? 60 : ( ( i / 3 == 2 ) ? -10 : (-80) ) );
			
			sptPosArrForBigYfBag[i] = new Vector3( disWidth, disHeight, -0.1f );
		}
	}
	
	//按袋子大小赋予对象坐标位置
	void SetSptsPos(int yfNums)
	{
		// A count that matches neither bag size leaves the positions and scales unchanged.
		if(yfNums == GameDate.pcYfNums_smallBagYangFen)
		{
			for(int i = 0; i < yfNums; i++)
			{
				yfSptArr[i].transform.localPosition = sptPosArrForSmallYfBag[i];
				yfSptArr[i].transform.localScale = new Vector3(1f, 1f, 1f);
			}
		}
		else if(yfNums == GameDate.pcYfNums_bigBagYangFen)
		{
			for(int i = 0; i < yfNums; i++)
			{
				yfSptArr[i].transform.localPosition = sptPosArrForBigYfBag[i];
				yfSptArr[i].transform.localScale = new Vector3(0.7f, 0.7f, 1f);
			}
		}
	}
}
