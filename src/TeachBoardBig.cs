/*
 * Shows a full tutorial card. Each PlayNN method sets the card picture, writes its text through
 * SetText and subscribes the caller's callback to its own event; Play38 and Play49 also record a
 * BuriedPoint teach point. ButtonPress plays a click sound, fires the first subscribed event in
 * fixed order from 05 to 87, clears it, and records a teach point for 05, 10, 18 and 31. Each
 * press therefore releases one pending card callback.
 */
using UnityEngine;
using System.Text;

public class TeachBoardBig : MonoBehaviour {
	
	public delegate void EndPlayDelegate();
	public event EndPlayDelegate EndPlay05Event;
	public event EndPlayDelegate EndPlay10Event;
	public event EndPlayDelegate EndPlay18Event;
	public event EndPlayDelegate EndPlay31Event;
	public event EndPlayDelegate EndPlay38Event;
	public event EndPlayDelegate EndPlay49Event;
	public event EndPlayDelegate EndPlay70Event;
	public event EndPlayDelegate EndPlay79Event;
	public event EndPlayDelegate EndPlay85Event;
	public event EndPlayDelegate EndPlay86Event;
	public event EndPlayDelegate EndPlay87Event;
	
	public tk2dSprite image;
	public TextMesh text;
	
	/// <summary>
	/// Reused buffer; SetText empties it before each new text.
	/// </summary>
	StringBuilder contentText = new StringBuilder();
	
	public void Play05(EndPlayDelegate endEvent)
	{
		image.gameObject.SetActive(true);
		image.spriteId = image.GetSpriteIdByName("sx_jc01");
		SetText(teachWord.qiangHuaLianXian_05);
		// += adds to any handler already waiting, so calling the same PlayNN twice before a press
		// makes that press run both callbacks.
		EndPlay05Event += endEvent;
	}
	
	public void Play10(EndPlayDelegate endEvent)
	{
		image.gameObject.SetActive(true);
		image.spriteId = image.GetSpriteIdByName("sx_jc02");
		SetText(teachWord.wuLianYinDaoB_10);
		EndPlay10Event += endEvent;
	}
	
	public void Play18(EndPlayDelegate endEvent)
	{
		image.gameObject.SetActive(true);
		image.spriteId = image.GetSpriteIdByName("sx_jc03");
		SetText(teachWord.yinXiongJiNengTuWenShuoMing_18);
		EndPlay18Event += endEvent;
	}
	
	public void Play31(EndPlayDelegate endEvent)
	{
		image.gameObject.SetActive(true);
		image.spriteId = image.GetSpriteIdByName("sx_jc05");
		SetText(teachWord.baLianJiTuWenShuoMing_31);
		EndPlay31Event += endEvent;
	}
	
	public void Play38(EndPlayDelegate endEvent)
	{
		image.gameObject.SetActive(true);
		image.spriteId = image.GetSpriteIdByName("sx_jc06");
		SetText(teachWord.tiShiNiTuXiaoChuFangShi_38);
		EndPlay38Event += endEvent;
		BuriedPoint.CollectTeachPoint(37);
	}
	
	public void Play49(EndPlayDelegate endEvent)
	{
		image.gameObject.SetActive(true);
		image.spriteId = image.GetSpriteIdByName("sx_jc07");
		SetText(teachWord.tanKuangShuoMingYinDao_49);
		EndPlay49Event += endEvent;
		BuriedPoint.CollectTeachPoint(54);
	}
	
	public void Play70(EndPlayDelegate endEvent)
	{
		image.gameObject.SetActive(true);
		image.spriteId = image.GetSpriteIdByName("sx_jc11");
		SetText(teachWord.tuWenJieShiHeiAnMoShi_70);
		EndPlay70Event += endEvent;
	}
	
	public void Play79(EndPlayDelegate endEvent)
	{
		image.gameObject.SetActive(true);
		image.spriteId = image.GetSpriteIdByName("sx_jc10");
		SetText(teachWord.yinDaoJinBaoXiangJieSuoFangShi_79);
		EndPlay79Event += endEvent;
	}
	
	public void Play85(EndPlayDelegate endEvent)
	{
		image.gameObject.SetActive(true);
		image.spriteId = image.GetSpriteIdByName("sx_jc09");
		SetText(teachWord.zhangAiWuJiaoXue_85);
		EndPlay85Event += endEvent;
	}
	
	public void Play86(EndPlayDelegate endEvent)
	{
		image.gameObject.SetActive(true);
		image.spriteId = image.GetSpriteIdByName("sx_jc09");
		SetText(teachWord.zhangAiWuJiaoXue_86);
		EndPlay86Event += endEvent;
	}
	
	public void Play87(EndPlayDelegate endEvent)
	{
		image.gameObject.SetActive(true);
		image.spriteId = image.GetSpriteIdByName("sx_jc09");
		SetText(teachWord.zhangAiWuJiaoXue_87);
		EndPlay87Event += endEvent;
	}
	
	/// <summary>
	/// Splits the text into at most three lines; str must not be null. Texts of 14 characters or
	/// fewer stay whole. For a 30-character text, the first newline goes before character 14. The
	/// second Insert index counts that newline, so the lines hold 14, 13 and 3 characters. Text
	/// past the second break is never split further.
	/// </summary>
	void SetText(string str)
	{
		contentText.Length = 0;
		
		contentText.Append(str);
		if(str.Length > 28)
		{
			contentText.Insert(14, "\n");
			contentText.Insert(28, "\n");
		}
		else if(str.Length > 14)
		{
			contentText.Insert(14, "\n");
		}
		
		text.gameObject.SetActive(true);
		text.text = contentText.ToString();
	}
	
	void ButtonPress()
	{
		SoundManage.Instance.PlaySound("U_clickS1");
		// Only one event fires per press; when several cards have subscribed, the earliest in this
		// chain goes first and the rest wait for later presses.
		if(EndPlay05Event != null)
		{
			EndPlay05Event();
			// Clearing after invoking keeps the same callback from firing again on the next press.
			EndPlay05Event = null;
			BuriedPoint.CollectTeachPoint(4);
		}
		else if(EndPlay10Event != null)
		{
			EndPlay10Event();
			EndPlay10Event = null;
			BuriedPoint.CollectTeachPoint(9);
		}
		else if(EndPlay18Event != null)
		{
			EndPlay18Event();
			EndPlay18Event = null;
			BuriedPoint.CollectTeachPoint(17);
		}
		else if(EndPlay31Event != null)
		{
			EndPlay31Event();
			EndPlay31Event = null;
			BuriedPoint.CollectTeachPoint(30);
		}
		else if(EndPlay38Event != null)
		{
			EndPlay38Event();
			EndPlay38Event = null;
		}
		else if(EndPlay49Event != null)
		{
			EndPlay49Event();
			EndPlay49Event = null;
		}
		else if(EndPlay70Event != null)
		{
			EndPlay70Event();
			EndPlay70Event = null;
		}
		else if(EndPlay79Event != null)
		{
			EndPlay79Event();
			EndPlay79Event = null;
		}
		else if(EndPlay85Event != null)
		{
			EndPlay85Event();
			EndPlay85Event = null;
		}
		else if(EndPlay86Event != null)
		{
			EndPlay86Event();
			EndPlay86Event = null;
		}
		else if(EndPlay87Event != null)
		{
			EndPlay87Event();
			EndPlay87Event = null;
		}
	}
}
