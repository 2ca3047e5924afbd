/*
 * Fills a single-mail detail view from the TMailManager._Mails entry for one id, and reports its
 * two button presses as events. InitSelf must run first. It stores the id that every later lookup
 * and both events use, sets the truncated title, and hands the body to GameDate.SetOneTextMesh for
 * line wrapping. It then decides whether the attachment panel and claim button show. Each
 * attachment item fills one icon slot and one number slot, in the order the item dictionary
 * enumerates its keys. Listeners decide what claiming or closing does; this view only reports the
 * id or the close.
 */
using UnityEngine;
using Fabric.Crashlytics; //加载fabric插件
using TCydaNex.TNetSystem;


public class mailContextForOne : MonoBehaviour
{
	public GameObject mailTitleObj; //邮件标题对象 根据TMailManager._Mails[mailId]._title自动生成标题
	public GameObject mailTextObj; //邮件正文对象 根据TMailManager._Mails[mailId]._content自动生成正文
	public GameObject mailRewardObj; //邮件附件对象（如果邮件有附件，需要显示出来） 根据TMailManager._Mails[mailId]._items自动生成附件内容
	public GameObject getOneMailRewardBtnParentObj; //获取单封邮件附件的按钮父对象（如果邮件有附件，需要显示出来）
	public GameObject getOneMailRewardBtnObj; //获取单封邮件附件的按钮对象
	public GameObject closeOneMailBtnObj; //关闭单封邮件按钮对象
	
	
	public GameObject[] mRewardIcoObjArr; //奖励图标对象数组 用于根据TMailManager._Mails[mailId]._items中各物品的Num和Type的值 分图标显示出来
	public GameObject[] mRewardNumObjArr; //奖励数量对象数组 用于根据TMailManager._Mails[mailId]._items中各物品的Num和Type的值 分显示数量出来
	
	
	public delegate void toGetTheMailRewardHandleEvent(long theMailId); //领取单封邮件附件的按钮 事件委托
	public event toGetTheMailRewardHandleEvent toGetTheMailRewardEvent; //领取单封邮件附件的按钮 事件
	
	
	public delegate void CloseOneMailMenuHandleEvent(); //关闭单封邮件按钮 事件委托
	public event CloseOneMailMenuHandleEvent CloseOneMailMenuEvent; //关闭单封邮件按钮 事件
	
	
	
	/// <summary>
	/// Set only by InitSelf, and read by every mail lookup, by the claim event and by GetTheMailId.
	/// </summary>
	private long mailId; //某一封邮件的id号
	
	/// <summary>
	/// Compared with string.Length, so it counts UTF-16 chars: a 20-char title shows its first 14,
	/// and a title of 14 or fewer passes through unchanged.
	/// </summary>
	private int limitLenForMailTitleStr = 14; //邮件标题文本显示的字数限制
	private int limitLenForOneLineStr = 15; //邮件内容文本中显示的每行字数限制
	
	
	
	
	
	
	
	//用来根据mailId初始化自身
	public void InitSelf(long theMailId)
	{
		mailId = theMailId;
		
		
		//邮件的标题
		string curTitleStr = TMailManager._Mails[mailId]._title;
		
		//处理超大字符串并复制给标题对象
		curTitleStr = CheckIsTitleTooLong(curTitleStr);
		mailTitleObj.GetComponent<TextMesh>().text = curTitleStr;
		
		
		
		
		//邮件的正文
		string curMainText = TMailManager._Mails[mailId]._content;
		
		//根据一行的字数限制 处理分行
		GameDate.SetOneTextMesh(mailTextObj.GetComponent<TextMesh>(), curMainText, limitLenForOneLineStr);
		
		
		
		//是否需要显示附件以及处理领取的按钮事件
		CheckIsShowRewardPartAndGetRewardBtn();
	}
	
	
	
	
	
	
	//领取单封邮件附件的按钮 按下
	void GetOneMailRewardBtnPress()
	{
		// Raises the claim with the stored id; the listener does the claiming, and this view
		// changes nothing itself.
		toGetTheMailRewardEvent(mailId);
	}
	
	
	
	//关闭单封邮件按钮 按下
	void CloseOneMailBtnPress()
	{
		CloseOneMailMenuEvent();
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
	
	
	
	
	
	//是否需要显示附件以及处理领取的按钮事件
	void CheckIsShowRewardPartAndGetRewardBtn()
	{
		//首先判断mailId是否的邮件是否有附件 true为含有附件 显示附件和领取按钮
		bool isShow = TMailManager._Mails[mailId]._isHaveItem;
		
		
		//并且需要判断该附件是否已经领取过了 领取过了则不需要显示领取按钮
		if(isShow && TMailManager.GetMailById(mailId)._isGet == 0)//isGet值含义：0为物品未领取 1为物品已领取
		{
			// Reached only when the mail has items and _isGet is exactly 0; any other _isGet value
			// takes the else branch, just like a mail without items, and hides both panels.
			mailRewardObj.SetActive(isShow);
			getOneMailRewardBtnParentObj.SetActive(isShow);
			
			
			//设置各个附件图标和数量
			SetMailRewardPart();
		}
		else
		{
			mailRewardObj.SetActive(false);
			getOneMailRewardBtnParentObj.SetActive(false);
		}
	}
	
	
	
	
	
	//设置各个附件图标和数量
	void SetMailRewardPart()
	{
		//如果没有任何附件 退出
		if(TMailManager._Mails[mailId]._items == null || TMailManager._Mails[mailId]._items.Count <= 0)
		{
			// Returns before touching any slot, so the icons keep whatever state they already had.
			return;
		}
		
		
		
		
		//否则
		//隐藏多余的附件图标 并设置其余附件
		for(int i = 0; i < mRewardIcoObjArr.Length; i++)
		{
			// Slots past the item count have only their icon object deactivated here.
			if(i >= TMailManager._Mails[mailId]._items.Count)
			{
				mRewardIcoObjArr[i].SetActive(false);
			}
			else
			{
				int keyIndex = 0;
				// Walks the keys until it reaches the i-th one, so slot i shows the i-th key in
				// enumeration order; with 3 items, slot 2 skips the first two keys.
				foreach (int thisId in TMailManager._Mails[mailId]._items.Keys)
				{
					if(keyIndex++ != i)
					{
						continue;
					}
					
					if(i < mRewardIcoObjArr.Length)
					{
						int cur_itemID = thisId;//因为_items这个字典以_itemID为key存储 所以key值可以作为_itemID使用
						
						
						//取出整封邮件的某个物品信息
						TMail.TMailItem _curItem = TMailManager._Mails[mailId]._items[cur_itemID];
						int cur_awardType = _curItem.Type;
						int cur_awardNum = _curItem.Num;
						
						
						//取出物品类型对应的sprite名字
						string curSptName = GameDate.GetMailRewardIcoSptName(cur_itemID, cur_awardType);
						
						
						//然后激活并赋值相关UI
						mRewardIcoObjArr[i].SetActive(true);
						
						// The sprite is looked up by the name that
						// GameDate.GetMailRewardIcoSptName returns for this item id and type.
						tk2dSprite curSpt = mRewardIcoObjArr[i].GetComponent<tk2dSprite>();
						curSpt.spriteId = curSpt.GetSpriteIdByName(curSptName);
						
						// The amount is drawn with its highest digit in slot 0.
						mRewardNumObjArr[i].GetComponent<numsDsp>().SetNumsArrFromHighToLow(cur_awardNum);
					}
					else
					{
						break;
					}
				}
			}
		}
	}
	
	
	
	
	
	
	//获取邮件物品领取的某个邮件ID
	public long GetTheMailId()
	{
		return mailId;
	}
	
}
