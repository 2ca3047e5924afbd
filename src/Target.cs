/*
 * Drives one goal slot in the level HUD. SetVTtype (also reached through SetBTtype) or SetBPTtype
 * picks the icon and starting count, and both the counter and its popup copy are drawn from digit
 * sprites. Callers ask the Check methods whether a slot still accepts a type, then start
 * DeleteVegetable or DeleteBarrier as coroutines, or call FindBoxPieceTarget. Each of these lowers
 * or completes the slot and asks TargetManage to recheck all goals. Once isComplete is set, by a
 * zero count or a found box piece, the Check methods reject the slot.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
public class Target : MonoBehaviour {
	
	public tk2dSprite spritePopUp;
	public tk2dSprite spriteObj;
	public tk2dSprite num01;
	public tk2dSprite num02;
	public tk2dSprite x_popUp;
	public tk2dSprite num01_popUp;
	public tk2dSprite num02_popUp;

	public int boxPieceID;
	public bool isComplete;

	/// <summary>
	/// Remaining count for vegetable and barrier goals; it is only ever lowered, and redrawn after
	/// each change.
	/// </summary>
	int deletNum;

	public TargetType myType;
	
	public LevelMapType vegetableType = LevelMapType.NULL;
	public LevelMapType barrierType = LevelMapType.NULL;
	
	void Start () 
	{
		isComplete = false;
	}

	public void OnDestroy()
	{
		// DOTween.Clear kills every tween in the game, not only this slot's shakes.
		DOTween.Clear();
	}
	
	public void SetVTtype(LevelMapType type, int deleteNum)
	{
		switch(type)
		{
		case LevelMapType.Fanqie:
			myType = TargetType.VegetableType;
			vegetableType = LevelMapType.Fanqie;
			spriteObj.spriteId = spriteObj.GetSpriteIdByName("target_fanqie");
			break;
		case LevelMapType.Tudou:
			myType = TargetType.VegetableType;
			vegetableType = LevelMapType.Tudou;
			spriteObj.spriteId = spriteObj.GetSpriteIdByName("target_tuduo");
			break;
		case LevelMapType.Luobo:
			myType = TargetType.VegetableType;
			vegetableType = LevelMapType.Luobo;
			spriteObj.spriteId = spriteObj.GetSpriteIdByName("target_luobo");
			break;
		case LevelMapType.Yangcong:
			myType = TargetType.VegetableType;
			vegetableType = LevelMapType.Yangcong;
			spriteObj.spriteId = spriteObj.GetSpriteIdByName("target_yangcong");
			break;
		case LevelMapType.Mogu:
			myType = TargetType.VegetableType;
			vegetableType = LevelMapType.Mogu;
			spriteObj.spriteId = spriteObj.GetSpriteIdByName("target_mogu");
			break;
		case LevelMapType.Wandou:
			myType = TargetType.VegetableType;
			vegetableType = LevelMapType.Wandou;
			spriteObj.spriteId = spriteObj.GetSpriteIdByName("target_wanduo");
			break;
		case LevelMapType.Qiezi:
			myType = TargetType.VegetableType;
			vegetableType = LevelMapType.Qiezi;
			spriteObj.spriteId = spriteObj.GetSpriteIdByName("target_qiezi");
			break;
		case LevelMapType.Lajiao:
			myType = TargetType.VegetableType;
			vegetableType = LevelMapType.Lajiao;
			spriteObj.spriteId = spriteObj.GetSpriteIdByName("target_lajiao");
			break;
		case LevelMapType.Ice:
			myType = TargetType.BarrierType;
			barrierType = LevelMapType.Ice;
			spriteObj.scale = new Vector3(0.8f, 0.8f, 1f);
			spriteObj.spriteId = spriteObj.GetSpriteIdByName("play_barrier_08");
			break;
		case LevelMapType.Stone:
			myType = TargetType.BarrierType;
			barrierType = LevelMapType.Stone;
			spriteObj.spriteId = spriteObj.GetSpriteIdByName("play_barrier_07");
			break;
		// An unknown type only logs a warning; the count and popup below are still set, using
		// whatever sprite spriteObj already had.
		default :
			Debug.LogWarning("type error! " + type);
			break;
		}
		
		deletNum = deleteNum;
		spritePopUp.gameObject.SetActive(true);
		// The popup icon copies the sprite id chosen in the switch, so this must come after it.
		spritePopUp.spriteId = spriteObj.spriteId;
		SetNum(deletNum);

		x_popUp.gameObject.SetActive(true);
		SetNum(deletNum, num01_popUp, num02_popUp);
	}
	
	public void SetBTtype(LevelMapType type, int deleteNum)
	{
		SetVTtype(type, deleteNum);
	}
	
	public void SetBPTtype(int typeId)
	{
		// Only ids 1 to 20 are accepted; any other id leaves the slot's type and sprites as they
		// were.
		if(typeId > 0 && typeId <= 20)
		{
			spriteObj.spriteId = spriteObj.GetSpriteIdByName("leve_target_" + typeId.ToString());
			num01.gameObject.SetActive(false);
			num02.gameObject.SetActive(true);
			num02.spriteId = num02.GetSpriteIdByName("play_num_61");
			boxPieceID = typeId;
			myType = TargetType.BoxPieceType;

			spritePopUp.gameObject.SetActive(true);
			spritePopUp.spriteId = spriteObj.spriteId;

			x_popUp.gameObject.SetActive(true);
			SetNum(1, num01_popUp, num02_popUp);
		}
		else
		{
			Debug.LogWarning("typeId error! " + typeId);
		}
	}
	
	/// <summary>
	/// Draws the in-play counter as two digit sprites and shakes the visible ones. For 12, n01 is 1
	/// and n02 is 2. For 10, the ones place takes the zero-sprite branch and is reactivated. For 5,
	/// the tens sprite is hidden. For 0, the completion sprite shows, the completion effect plays
	/// and isComplete is set. Values outside 0 to 99 change nothing.
	/// </summary>
	void SetNum(int num)
	{
		if(num >= 0 && num <= 99)
		{
			int n01 = num / 10;
			if(n01 > 0)
			{
				num01.spriteId = num01.GetSpriteIdByName("play_num_6" + n01.ToString());
			}
			else
			{
				num01.gameObject.SetActive(false);
			}
			
			int n02 = num % 10;
			if(n02 > 0)
			{
				num02.spriteId = num02.GetSpriteIdByName("play_num_6" + n02.ToString());
			}
			else if(n01 > 0)
			{
				num02.spriteId = num02.GetSpriteIdByName("play_num_60");
				num02.gameObject.SetActive(true);
			}

			if(n01 == 0 && n02 == 0)
			{
				num01.gameObject.SetActive(false);
				num02.gameObject.SetActive(true);
				num02.spriteId = num02.GetSpriteIdByName("Si_ui01");
				EffectManage.Instance.PlayTargetComplete(transform.position);
				isComplete = true;
			}

			if(num01.gameObject.activeSelf)
			{
				num01.transform.localScale = Vector3.one;
				// Killing running tweens and resetting scale before each new shake keeps repeated
				// updates from compounding the scale; the shake lasts 1 second with strength 1,
				// vibrato 10 and randomness 90.
				num01.transform.DOKill();
				num01.transform.DOShakeScale(1f, 1f, 10, 90f);
			}

			if(num02.gameObject.activeSelf)
			{
				num02.transform.localScale = Vector3.one;
				num02.transform.DOKill();
				num02.transform.DOShakeScale(1f, 1f, 10, 90f);
			}
		}
	}

	/// <summary>
	/// Popup variant; its parameters shadow the num01 and num02 fields. A two-digit value such as
	/// 20 shows both sprites, with the zero sprite in the ones place. A single digit such as 7 is
	/// drawn only in the first sprite and leaves the second unchanged.
	/// </summary>
	void SetNum(int num, tk2dSprite num01, tk2dSprite num02)
	{
		if(num >= 0 && num <= 99)
		{
			int n01 = num / 10;
			int n02 = num % 10;
			if(n01 > 0)
			{
				num01.gameObject.SetActive(true);
				num01.spriteId = num01.GetSpriteIdByName("num_n03_n" + n01.ToString());
				num02.gameObject.SetActive(true);
				if(n02 > 0)
				{
					num02.spriteId = num02.GetSpriteIdByName("num_n03_n" + n02.ToString());
				}
				else
				{
					num02.spriteId = num02.GetSpriteIdByName("num_n03_n0");
				}
			}
			else
			{
				num01.gameObject.SetActive(true);
				num01.spriteId = num01.GetSpriteIdByName("num_n03_n" + n02.ToString());
			}
		}
	}
	
	public bool CheckVegetable(LevelMapType type)
	{
		if(myType == TargetType.VegetableType && vegetableType == type && !isComplete)
		{
			return true;
		}
		return false;
	}
	
	public bool CheckBarrier(LevelMapType type)
	{
		if(myType == TargetType.BarrierType && barrierType == type && !isComplete)
		{
			return true;
		}
		return false;
	}
	
	public bool CheckBoxPiece(int targetID)
	{
		if(myType == TargetType.BoxPieceType && boxPieceID == targetID && !isComplete)
		{
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Must run as a coroutine. The count drops only after the 0.5 second fly effect, so the number
	/// changes when the effect reaches the slot; on a slot of another type nothing happens.
	/// </summary>
	public IEnumerator DeleteVegetable(int num, Vector3 pos)
	{
		if(myType == TargetType.VegetableType)
		{
			EffectManage.Instance.FlyToTargetEffect(pos, transform.position, 0.5f);
			yield return new WaitForSeconds(0.5f);
			deletNum = deletNum - num;
			SetNum(deletNum);
			TargetManage.Instance.CheckIsAllTargetComplete();
		}
	}
	
	public IEnumerator DeleteBarrier(int num, Vector3 pos)
	{
		if(myType == TargetType.BarrierType)
		{
			EffectManage.Instance.FlyToTargetEffect(pos, transform.position, 0.5f);
			yield return new WaitForSeconds(0.5f);
			deletNum = deletNum - num;
			SetNum(deletNum);
			TargetManage.Instance.CheckIsAllTargetComplete();
		}
	}
	
	public void FindBoxPieceTarget(int targetID)
	{
		if(myType == TargetType.BoxPieceType && boxPieceID == targetID)
		{
			isComplete = true;
			num02.spriteId = num02.GetSpriteIdByName("Si_ui01");
			EffectManage.Instance.PlayTargetComplete(transform.position);
			TargetManage.Instance.CheckIsAllTargetComplete();
		}
	}
}
