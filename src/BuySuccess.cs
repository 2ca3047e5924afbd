using UnityEngine;

/// <summary>
/// "Hero unlocked" board that BuyPopBoard shows after a paid unlock. RecommendBoard reaches its
/// close button through Instance while the board is still hidden.
/// </summary>
public class BuySuccess : MonoBehaviour
{
	public GameObject icoObj;
	public GameObject nameObj;
	public GameObject closeBuySuccessMenuBtnObj;

	static BuySuccess inst;

	/// <summary>
	/// Set on construction, like BuyPopBoard, so Instance exists before the board is first shown.
	/// </summary>
	private BuySuccess()
	{
		inst = this;
	}

	public static BuySuccess Instance
	{
		get
		{
			return inst;
		}
	}

	/// <summary>
	/// Shows the bought hero. LevelMapType values are the 1-based hero types.
	/// </summary>
	public void SetType(LevelMapType type)
	{
		string icoName = GameDate.GetPcSptInShopAndReady((int)type);
		icoObj.GetComponent<tk2dSprite>().spriteId = icoObj.GetComponent<tk2dSprite>().GetSpriteIdByName(icoName);
		string nameSptName = GameDate.GetPcNameSptInShopAndReady((int)type);
		nameObj.GetComponent<tk2dSprite>().spriteId = nameObj.GetComponent<tk2dSprite>().GetSpriteIdByName(nameSptName);
	}

	/// <summary>
	/// The hero is bought, so the buy board that opened this one closes with it.
	/// </summary>
	private void CloseButtonPress()
	{
		this.gameObject.SetActive(false);
		BuyPopBoard.Instance.gameObject.SetActive(false);
	}
}
