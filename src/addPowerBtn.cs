/*
 * Shows the player's current power as digit sprites and, while power is below the maximum, a
 * minutes-and-seconds countdown to the next point. On start, and whenever the app regains focus,
 * it first credits power earned while away by comparing the wall clock with the stored
 * last-recover time. It then reads power and draws both displays. After that, once per second, it
 * asks GameDate to advance power, redraws the digits and refreshes the countdown. Power values and
 * timers live in GameDate, and the fields here only cache the last value read.
 */
using UnityEngine;
using System;

public class addPowerBtn : MonoBehaviour {
	
	/// <summary>
	/// Digit slots with the ones digit first; the label code touches indices 0 to 4, so at least
	/// five entries are needed.
	/// </summary>
	public GameObject[] currPowerNumObj;
	public GameObject timeDockObj;
	/// <summary>
	/// Four countdown slots in the order tens of minutes, minutes, tens of seconds, seconds.
	/// </summary>
	public GameObject[] timeNumsArr;
	
	
	private float lastUpdateCurrPowerTime;
	private bool isAllowUpdateCurrPower;
		
	private int currPower;
	private int lastPower;
	
	
	
	void Start ()
    {
        // Resets the one-second tick so Update waits a full second after every start or refocus.
        lastUpdateCurrPowerTime = Time.time;              
        
        // Runs before power is read so the label and countdown already include power credited for
        // time away.
        CheckIsMoreThanRecoverTime();
        
        currPower = GameDate.GetCurrPower();
		lastPower = currPower;
		isAllowUpdateCurrPower = true;
		
		CheckIsShowTimeObj();
		UpdateCurrPowerLabel();		
	}
	
    void OnApplicationFocus(bool isFocus)
	{
		if (isFocus)
		{
			// Running Start again on regaining focus repeats the away-time credit, because the
			// wall clock kept running while the app was in the background.
			Start();
		}
	}
	
	void Update ()
    {
        // Ticks at most once per second of game time; lastUpdateCurrPowerTime is set to the
        // current time after each tick rather than advanced by exactly one second.
        if (isAllowUpdateCurrPower && Time.time - lastUpdateCurrPowerTime >= 1.0f)
		{
			GameDate.UpdateCurrPower();
			UpdateCurrPowerLabel();
			lastUpdateCurrPowerTime = Time.time;
			
			// currPower here is the value just reread inside UpdateCurrPowerLabel.
			if (currPower <= GameDate.MaxPower)
			{
				UpdateTimeObj();
			}
		}
	}
	
	
	
	///=====for power label=====
	
	private void UpdateCurrPowerLabel()
	{	
		// Read fresh on every call; lastPower only tracks it and is never used to skip a redraw.
		currPower = GameDate.GetCurrPower();		
		if (currPower != lastPower)
		{
			lastPower = currPower;
		}		
		
		string currPowerStr = currPower.ToString();
		char[] charArr = currPowerStr.ToCharArray();
		// Reversed so index 0 is the ones digit and lines up with slot 0; 12 becomes '2','1', so
		// slot 0 shows 2 and slot 1 shows 1.
		Array.Reverse(charArr);
		
		int len = charArr.Length;
		
		// Slots 1 to 4 are hidden first, but slot 0 is never hidden here, so a single-digit value
		// keeps showing in it.
		for (int i = 1; i < 5; ++i)
		{
			currPowerNumObj[i].SetActive(false);
		}
		
		string spriteName;
		for (int i = 0; i < len; ++i)
		{
			// Slots are switched on only for values of two or more digits; for a one-digit value
			// slot 0 keeps whatever active state it already had.
			if (currPower > 9)
			{
				currPowerNumObj[i].SetActive(true);
			}
			
			// The sprite name is the prefix plus the digit's value and is looked up by name in the
			// sprite's collection.
			spriteName = "number11_" + int.Parse(charArr[i].ToString());
			
			currPowerNumObj[i].GetComponent<tk2dSprite>().spriteId = currPowerNumObj[i].GetComponent<tk2dSprite>()
																					.GetSpriteIdByName(spriteName);						
		}
	}
    
    
	
	///=====for time label=====

	private void CheckIsShowTimeObj()
    {        
        // At or above the maximum there is nothing to count down, so the dock is hidden.
        if (currPower >= GameDate.MaxPower)
        {
            timeDockObj.SetActive(false) ;
        }        
        else
        {
            timeDockObj.SetActive(true);
            
            ShowTimeForPowerRecover();
        }
	}
	
	
	private void UpdateTimeObj()
	{
		currPower = GameDate.GetCurrPower();
        
        // Unlike CheckIsShowTimeObj, this hides the dock only on an exact match, so power above
        // the maximum keeps it visible.
        if (currPower == GameDate.MaxPower)
        {
            timeDockObj.SetActive(false) ;
        }        
        else
        {
            timeDockObj.SetActive(true);
            
            ShowTimeForPowerRecover();
        }
	}
	
	
	private void ShowTimeForPowerRecover()
	{
		int timeForRecoverSeconds = GameDate.GetTimeForRecoverPower();
        // Splits the seconds left into four digits; 754 gives 12 minutes (tenMinute 1, minute 2),
        // then (754 - 720) / 10 = 3 tens of seconds and 34 - 30 = 4 seconds, drawn as 12:34.
        int theMinutes =  timeForRecoverSeconds / 60;
		int tenMinute = theMinutes / 10;
		int minute = theMinutes % 10;
		int tenSecond =  (((timeForRecoverSeconds - (tenMinute*10+minute) * 60) / 10)) % 6;
      	int second = (timeForRecoverSeconds - (tenMinute*10+minute) * 60 - tenSecond * 10) % 10;
		
		string spriteNameForTenMinute = "number4_" + tenMinute.ToString();	
		string spriteNameForMinute = "number4_" + minute.ToString();	

		string spriteNameForTenSecond = "number4_" + tenSecond.ToString();
		string spriteNameForSecond = "number4_" + second.ToString();
		

		timeNumsArr[0].GetComponent<tk2dSprite>().spriteId = timeNumsArr[0].GetComponent<tk2dSprite>()
															.GetSpriteIdByName(spriteNameForTenMinute);	
		
		timeNumsArr[1].GetComponent<tk2dSprite>().spriteId = timeNumsArr[1].GetComponent<tk2dSprite>()
															.GetSpriteIdByName(spriteNameForMinute);	
		
		timeNumsArr[2].GetComponent<tk2dSprite>().spriteId = timeNumsArr[2].GetComponent<tk2dSprite>()
															.GetSpriteIdByName(spriteNameForTenSecond);	
	
		timeNumsArr[3].GetComponent<tk2dSprite>().spriteId = timeNumsArr[3].GetComponent<tk2dSprite>()
															.GetSpriteIdByName(spriteNameForSecond);	

	}
	
	
	
	/// <summary>
	/// A 10-character value is returned untouched; otherwise it is split at the first two slashes,
	/// and the first two parts are padded to two digits, so a one-character part such as 3 becomes
	/// 03, while the last part is kept as it is.
	/// </summary>
	private string GetFormatForDayTime(string theDayTimeStr)
	{
		string theFormatStr = String.Empty;
		
		if (theDayTimeStr.Length == 10)
		{
			theFormatStr = theDayTimeStr;			
		}
		else
		{
			int firstSlashIndex = theDayTimeStr.IndexOf("/");
			// Searches again after the first slash, then shifts the result back into positions
			// within the whole string.
			int secondSlashIndex = firstSlashIndex + 1 + theDayTimeStr.Substring(firstSlashIndex+1).IndexOf("/");
			
			string theMonth = theDayTimeStr.Substring(0, firstSlashIndex);
			string theDay = theDayTimeStr.Substring(firstSlashIndex+1, secondSlashIndex-firstSlashIndex-1);
			string theYear = theDayTimeStr.Substring(secondSlashIndex+1);
			
			if (theMonth.Length == 1)
			{
				theMonth = "0" + theMonth; 
			}
			
			if (theDay.Length == 1)
			{
				theDay = "0" + theDay; 
			}
			
			theFormatStr = theMonth + "/" + theDay + "/" + theYear;			
		}
		
		return theFormatStr;		
	}
	
	
	/// <summary>
	/// Credits power for the real time passed since the stored last-recover moment and stores the
	/// seconds left until the next point; it does nothing when power is already at the maximum.
	/// </summary>
	private void CheckIsMoreThanRecoverTime()
	{		
        int theCurrPower = GameDate.GetCurrPower();
        
        if (theCurrPower < GameDate.MaxPower)
        {
            int currYear = System.DateTime.Now.Year;
			int currMonth = System.DateTime.Now.Month;
			int currDay = System.DateTime.Now.Day;
			
			int currHour = System.DateTime.Now.Hour;
			int currMinute = System.DateTime.Now.Minute;
			int currSecond = System.DateTime.Now.Second;
			        
            int storeYear = GameDate.GetStoreYearForLastRecoverPower();
			int storeMonth = GameDate.GetStoreMonthForLastRecoverPower();
			int storeDay = GameDate.GetStoreDayForLastRecoverPower();
			
			int storeHour = GameDate.GetStoreHourForLastRecoverPower();
			int storeMinute = GameDate.GetStoreMinuteForLastRecoverPower();
			int storeSecond = GameDate.GetStoreSecondForLastRecoverPower();
			        
            // The nested checks build elapsed seconds from field differences. A one-month gap, or
            // December to January across one year, counts as 30 days plus the day difference, and
            // any wider gap is set to six recover intervals.
            int differenceSecond = 0;
			
			if (storeYear == currYear)
			{
				if (storeMonth == currMonth)
				{
					if (storeDay == currDay)
					{
						if (storeHour == currHour)
						{
							if (storeMinute == currMinute)
							{
								differenceSecond = currSecond - storeSecond;
							}
							else
							{
								differenceSecond = (currMinute - storeMinute) * 60 + (currSecond - storeSecond);
							}
						}
						else
						{
							differenceSecond = (currHour - storeHour) * 60 * 60 + (currMinute - storeMinute) * 60 + (currSecond - storeSecond);
						}
						
					}
					else
					{
						differenceSecond = (currDay - storeDay) * 24 * 60 * 60 + (currHour - storeHour) * 60 * 60 + (currMinute - storeMinute) * 60 + (currSecond - storeSecond);
					}
					
				}
				else if (Mathf.Abs(currMonth - storeMonth) == 1)
				{
					differenceSecond = (30 + currDay - storeDay) * 24 * 60 * 60 + (currHour - storeHour) * 60 * 60 + (currMinute - storeMinute) * 60 + (currSecond - storeSecond);
				}
				else
				{
					differenceSecond = 6 * GameDate.eachPowerRecoverTime;
				}
			}
			else if (Mathf.Abs(currYear - storeYear) == 1)
			{
				if ((currMonth == 1) && (storeMonth == 12))
				{
					differenceSecond = (30 + currDay - storeDay) * 24 * 60 * 60 + (currHour - storeHour) * 60 * 60 + (currMinute - storeMinute) * 60 + (currSecond - storeSecond);
				}
				else
				{
					differenceSecond = 6 * GameDate.eachPowerRecoverTime;
				}
			}
			else 
			{
				differenceSecond = 6 * GameDate.eachPowerRecoverTime;
			}
			
			// With an interval of 300 seconds, 700 elapsed adds 2 power and leaves 300 - 100 = 200
			// seconds on the countdown; an elapsed time exactly equal to one interval takes the
			// else branch and leaves 0.
			if (differenceSecond > GameDate.eachPowerRecoverTime)
			{
				theCurrPower += differenceSecond / GameDate.eachPowerRecoverTime;
                
				theCurrPower = theCurrPower >= GameDate.MaxPower ? GameDate.MaxPower : theCurrPower;
				
				// Once the cap is reached the countdown restarts at a full interval.
				differenceSecond = theCurrPower == GameDate.MaxPower ? GameDate.eachPowerRecoverTime : 
                                            (GameDate.eachPowerRecoverTime - differenceSecond % GameDate.eachPowerRecoverTime);
				
				GameDate.SetCurrPower(theCurrPower);
                
                if (theCurrPower == GameDate.MaxPower)
				{
					// Only reaching the cap triggers GameDate's stored-time update here; partial
					// credit leaves the stored moment as it was.
					GameDate.SetStoreWholeTimeForLastRecoverPowerInBigLv();
				}
			}
			else
			{
				// Less than one interval has passed, so the countdown is what remains of it, e.g.
				// 300 - 120 = 180.
				differenceSecond = GameDate.eachPowerRecoverTime - differenceSecond;
			}		
			
			// ShowTimeForPowerRecover reads this back through GetTimeForRecoverPower.
			GameDate.SetTimeForRecoverPower(differenceSecond);        
        }
	}

}
