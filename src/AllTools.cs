using UnityEngine;

/// <summary>
/// Base of the in-level tools (radar, bomb, swap, +steps). Each tool sits on its button, whose
/// tk2dButton sends ButtonPress. With stock left a tool takes over the touches until its task is
/// finished or cancelled, and the board, the hero and the other tools wait; with none left it
/// offers one through BuyPopByTools. ToolsManage switches the buttons on and off.
/// </summary>
public class AllTools : MonoBehaviour
{
	/// <summary>
	/// Stock shown on the button.
	/// </summary>
	public TextMesh numText;

	/// <summary>
	/// The tool's icon, carried under the finger while the tool is aimed.
	/// </summary>
	public GameObject toolIcoImage;

	protected ToolsType type;

	protected int toolNum;

	protected Camera viewCamera;

	protected Ray ray;

	protected RaycastHit hitInfo;

	/// <summary>
	/// Layer mask of the board tiles, as SpriteManage builds it.
	/// </summary>
	protected int VBMask;

	private bool isUsing;

	/// <summary>
	/// Set by ReadyPlay; SpriteManage and VTSprite read it to leave tiles unlit while the bomb or
	/// the radar is aimed.
	/// </summary>
	public bool IsUsing
	{
		get { return isUsing; }
		set { isUsing = value; }
	}

	public virtual void Start()
	{
		viewCamera = tk2dCamera.Instance.ScreenCamera;
		VBMask = LayerMask.GetMask(new string[] { "VB" });
		CreateToolType();
		CreateToolEffect();
		ResetToolNum();
	}

	public virtual void CreateToolType()
	{
	}

	public virtual void CreateToolEffect()
	{
	}

	/// <summary>
	/// Reads the stock from GameDate and shows it.
	/// </summary>
	public virtual void ResetToolNum()
	{
	}

	public virtual void TaskFinished()
	{
	}

	public virtual void CancelTask()
	{
	}

	public virtual void OnTouchDown(Vector2 pos)
	{
	}

	public virtual void OnTouch(Vector2 pos)
	{
	}

	public virtual void OnTouchUp(Vector2 pos)
	{
	}

	public virtual void DisplayBuyCheckBoard()
	{
	}

	public virtual void ButtonPress()
	{
	}

	/// <summary>
	/// Starts the task: the board stops taking lines and the button lights up.
	/// </summary>
	public virtual void ReadyPlay()
	{
		IsUsing = true;
		SpriteManage.Instance.PausePlay();
		EffectManage.Instance.PlayToolTouch(transform.position);
	}

	public void DisplayNum(int num)
	{
		numText.text = num.ToString();
	}

	public void ButtonEnable()
	{
		GetComponent<tk2dButton>().enabled = true;
	}

	public void ButtonDisable()
	{
		GetComponent<tk2dButton>().enabled = false;
	}

	/// <summary>
	/// A press counts only while the board is free: not while a line resolves or another task
	/// holds it, and not while the hero skill is aimed. On a night level it first stops the
	/// torch hint, which holds the board while it runs, as a touch on the board does; the radar
	/// and the bomb start the hint again once they are done.
	/// </summary>
	public bool IsCancelButton()
	{
		NightManage.Instance.CancelFireTip();
		return SpriteManage.Instance.blnLook() || HeroManage.Instance.isUsing;
	}

	/// <summary>
	/// Touches on a button, the tool's own included, are not aimed at the board.
	/// </summary>
	public bool IsCancelTouch(Vector2 pos)
	{
		if (viewCamera == null)
		{
			return true;
		}
		ray = viewCamera.ScreenPointToRay(pos);
		if (Physics.Raycast(ray, out hitInfo, Mathf.Infinity) && hitInfo.transform.gameObject.name.Contains("Button"))
		{
			return true;
		}
		return false;
	}

	public void HideOthers()
	{
		ToolsManage.Instance.DisableToolsButton();
		HeroManage.Instance.DisableHero();
	}

	public void ReBackOthers()
	{
		ToolsManage.Instance.EnableToolsButton();
		HeroManage.Instance.EnableHero();
		SpriteManage.Instance.ResumePlay();
	}

	public void StartTouch()
	{
		IT_Gesture.onTouchE += OnTouch;
		IT_Gesture.onTouchUpE += OnTouchUp;
		IT_Gesture.onTouchDownE += OnTouchDown;

		IT_Gesture.onMouse1E += OnTouch;
		IT_Gesture.onMouse1UpE += OnTouchUp;
		IT_Gesture.onMouse1DownE += OnTouchDown;
	}

	public void EndTouch()
	{
		IT_Gesture.onTouchE -= OnTouch;
		IT_Gesture.onTouchUpE -= OnTouchUp;
		IT_Gesture.onTouchDownE -= OnTouchDown;

		IT_Gesture.onMouse1E -= OnTouch;
		IT_Gesture.onMouse1UpE -= OnTouchUp;
		IT_Gesture.onMouse1DownE -= OnTouchDown;
	}

	void OnDestroy()
	{
		EndTouch();
	}

	public void PlayToolIcoImage(Vector2 pos)
	{
		Vector3 worldPos = viewCamera.ScreenToWorldPoint(pos);
		toolIcoImage.SetActive(true);
		toolIcoImage.transform.position = new Vector3(worldPos.x, worldPos.y, -20f);
	}

	public void StopToolIcoImage()
	{
		toolIcoImage.SetActive(false);
	}

	public void StopToolIcoEffect()
	{
		EffectManage.Instance.StopToolTouch();
	}

	/// <summary>
	/// Shows the 3x3 square the bomb or radar would hit around the cell under the finger, or
	/// nothing off the board.
	/// </summary>
	public void SetVgbSelectedBoardPos(Vector2 pos)
	{
		Vector3 worldPos = viewCamera.ScreenToWorldPoint(pos);
		if (GridsManage.Instance.IsPosInLeveDatalGrid(worldPos))
		{
			GridsManage.RowAnCol la = GridsManage.Instance.GetRowAnColByPos(worldPos);
			if (type == ToolsType.Bomb)
			{
				SpriteManage.Instance.DisplayTouchPlateToBomb(la.row, la.col);
			}
			else
			{
				SpriteManage.Instance.DisplayTouchPlateToRadar(la.row, la.col);
			}
		}
		else
		{
			SpriteManage.Instance.RemoveTouchPan(false);
		}
	}

	/// <summary>
	/// Analytics point for a finished or cancelled task, written to the log.
	/// </summary>
	public void CreateTaskFinishBuriedPoint()
	{
		Debug.Log("tool task finished: " + type + ", " + toolNum + " left");
	}
}
