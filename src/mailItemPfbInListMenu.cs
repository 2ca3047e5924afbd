/*
 * Drives one row of the mail list. It shows the mail's title cut to 13 characters plus a status
 * sign, and raises toOpenTheMailEvent with its mail id when pressed. InitSelf stores the id that
 * every later read uses. CheckIsShowWaitReadOrGetRewardSign is public so the sign can be refreshed
 * after the mail's read or claim flags change in TMailManager.
 */
using UnityEngine;
using Fabric.Crashlytics; //加载fabric插件
using TCydaNex.TNetSystem;

public class mailItemPfbInListMenu : MonoBehaviour
{
	public GameObject theMailTitleObj; //对应邮件标题对象 根据TMailManager._Mails[mailId]._title自动生成邮件标题
	public GameObject waitReadOrGetRewardSignObj; //新邮件对象（如果邮件没有阅读过，需要显示出来 表示未阅读） 如果邮件附件是新的（每封邮件只有第一次领取附件时是新的，先做一次普通的邮件阅读，再领取邮件附件）需要显示出来
	
	
	
	public delegate void toOpenTheMailHandleEvent(long theMailId); //一个邮件标题按钮 事件委托
	public event toOpenTheMailHandleEvent toOpenTheMailEvent; //一个邮件标题按钮 事件
	
	
	
	
	private long mailId; //某一封邮件的id号
	
	/// <summary>
	/// One char shorter than the detail view's limit of 14, so a 20-char title shows its first 13.
	/// </summary>
	private int limitLenForMailTitleStr = 13; //邮件标题文本显示的字数限制
	
	
	
	
	
	
	
	//初始化自身
	public void InitSelf(long oneMailId)
	{
		mailId = oneMailId;
		
		
		//邮件的标题
		string curTitleStr = TMailManager._Mails[mailId]._title;
		
		//处理超大字符串并复制给标题对象
		curTitleStr = CheckIsTitleTooLong(curTitleStr);
		theMailTitleObj.GetComponent<TextMesh>().text = curTitleStr;
		
		
		
		
		//是否需要显示“未阅读”标示或“新领取物品”标示
		CheckIsShowWaitReadOrGetRewardSign();
	}
	
	
	
	
	
	
	
	
	
	//处理超大文本的方式（当标题字符串长度大于限定字数时）
	string CheckIsTitleTooLong( string oneString )
	{
		string newString = oneString;
		
		//超长的处理 截取到限定字数
		if(oneString.Length > limitLenForMailTitleStr)
		{
			newString = oneString.Substring( 0 , limitLenForMailTitleStr);
		}
		
		return newString;
	}
	
	
	
	
	//打开邮件按钮 按下
	void OpenMailBtnPress()
	{
		toOpenTheMailEvent(mailId);
	}
	
	
	
	//获取邮件按钮自己的某个邮件ID
	public long GetTheMailId()
	{
		return mailId;
	}
	
	
	
	
	
	
	
	//是否需要显示未阅读和领取附件标示
	public void CheckIsShowWaitReadOrGetRewardSign()
	{
		// Only the value 1 counts as read, and below as claimed; any other value means unread or
		// unclaimed.
		bool isRead = TMailManager._Mails[mailId]._isRead==1 ? true : false;
		bool isHaveItem = TMailManager._Mails[mailId]._isHaveItem;//是否有附件
		bool isGet = TMailManager._Mails[mailId]._isGet==1 ? true : false;//附件是否已经领取过
		
		
		// Three outcomes: an unread mail shows ui_gz03 whether or not it has attachments; a read
		// mail with an unclaimed attachment shows ui_gz04; a read mail with no attachment or a
		// claimed one hides the sign.
		string theSptName = "ui_gz03";
		
		//如果未打开阅读
		if(isRead == false)
		{
			waitReadOrGetRewardSignObj.SetActive(true);
			
			theSptName = "ui_gz03";
			waitReadOrGetRewardSignObj.GetComponent<tk2dSprite>().spriteId = waitReadOrGetRewardSignObj.GetComponent<tk2dSprite>().GetSpriteIdByName(theSptName);
		}
		//如果已阅读
		else
		{
			//并且邮件中含有附件
			if(isHaveItem == true)
			{
				//附件未领取
				if(isGet == false)
				{
					waitReadOrGetRewardSignObj.SetActive(true);
					
					theSptName = "ui_gz04";
					waitReadOrGetRewardSignObj.GetComponent<tk2dSprite>().spriteId = waitReadOrGetRewardSignObj.GetComponent<tk2dSprite>().GetSpriteIdByName(theSptName);
				}
				//附件已领取
				else
				{
					waitReadOrGetRewardSignObj.SetActive(false);
				}
			}
			//或者邮件中已经不含附件了
			else
			{
				waitReadOrGetRewardSignObj.SetActive(false);
			}
		}
	}
	
}
