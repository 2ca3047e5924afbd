/*
 * Shows an integer as one tk2d sprite per digit, naming each sprite numSpriteName plus the digit,
 * and hides the slots the number does not reach.
 */
using UnityEngine;
using TCydaNex.TNetSystem;

public class numsDsp : MonoBehaviour
{
	public string numSpriteName;//使用的sprite前缀名称
	public GameObject[] numSptsArr;//显示目标数值的 各个位置上的数字数组
	
	
	/// <summary>
	/// Fills slot 0 with the units digit: 305 in 4 slots gives slots 0, 1, 2 = 5, 0, 3 and hides
	/// slot 3.
	/// </summary>
	public void SetNumsArr(int theValue)
	{
		int valueLen = numSptsArr.Length;
		
		string tValueStr = theValue.ToString();
		
		
		// Digits past the slot count are never shown; in this method those are the highest ones.
		for(int i = 0; i < valueLen; i++)
		{
			// For a negative value the '-' sign reaches int.Parse, which throws a FormatException.
			int curShowValue = 0;
			if(i+1 <= tValueStr.Length)
			{
				//激活对应数字显示UI
				numSptsArr[i].SetActive(true);
				
				//判断是否为多位数字 用于显示对应的数字
				curShowValue = int.Parse(tValueStr.Substring((tValueStr.Length - 1) - i, 1));
				
				//改变对应位置数字的 sprite 名称
				string curSptName = numSpriteName + curShowValue.ToString();
				
				tk2dSprite curSpt = numSptsArr[i].GetComponent<tk2dSprite>();
				curSpt.spriteId = curSpt.GetSpriteIdByName(curSptName);
			}
			else//如果实际数字长度少于数值长度，则不显示对应位置的数字
			{
				if(numSptsArr[i] != null)
				{
					numSptsArr[i].SetActive(false);
				}
			}
		}
	}
	
	
	/// <summary>
	/// Fills slot 0 with the highest digit: 305 in 4 slots gives 3, 0, 5 and hides slot 3; here
	/// digits past the slot count are the lowest ones.
	/// </summary>
	public void SetNumsArrFromHighToLow(int theValue)
	{
		int valueLen = numSptsArr.Length;
		
		string tValueStr = theValue.ToString();
		
		
		for(int i = 0; i < valueLen; i++)
		{
			int curShowValue = 0;
			if(i+1 <= tValueStr.Length)
			{
				//激活对应数字显示UI
				numSptsArr[i].SetActive(true);
				
				//判断是否为多位数字 用于显示对应的数字
				curShowValue = int.Parse(tValueStr.Substring(i, 1));
				
				//改变对应位置数字的 sprite 名称
				string curSptName = numSpriteName + curShowValue.ToString();
				
				tk2dSprite curSpt = numSptsArr[i].GetComponent<tk2dSprite>();
				curSpt.spriteId = curSpt.GetSpriteIdByName(curSptName);
			}
			else//如果实际数字长度少于数组长度，则不显示对应位置的数字
			{
				if(numSptsArr[i] != null)
				{
					numSptsArr[i].SetActive(false);
				}
			}
		}
	}
}
