/*
 * Runs the darkness overlay for night levels, in which the grid stays dark except where a moving
 * mask, a fire effect and per-cell cover objects reveal it. When the level's target play ends, a
 * firebrand is tweened along a per-level path while LateUpdate drags the mask after it and
 * gameplay input stays locked. After that run, touch handlers are subscribed and a repeating hint
 * replays the same path until the player touches the night layer. The nightMap cell objects are
 * switched on to darken and off to light, around the touched cell, the touched sprites and the
 * cells recorded by SaveLine.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;
public class NightManage : gribMap
{
	/// <summary>
	/// Cover object per grid cell, where active means dark. It is allocated rowNum by colNum only
	/// on night levels; cells left null are skipped by every lighting method except the saveList
	/// loop in SetLight.
	/// </summary>
	public GameObject[,] nightMap;
	private Camera viewCamera;
	private RaycastHit hitInfo;
	private Ray ray;
	public GameObject moveObj;
	/// <summary>
	/// Component on the mask instance made in Start; Move, FixedMask and ClearMask drive what the
	/// mask reveals.
	/// </summary>
	private MoveUvMask moveMask;
	/// <summary>
	/// Layer mask for "Night", so touch raycasts only count hits on night objects.
	/// </summary>
	private int nightMask;
	public float ScaleOffsetY;

	private static NightManage inst;
    public static NightManage Instance
    {
        get { return inst; }
    }
    /// <summary>
    /// Each construction stores itself in inst, so Instance returns the last NightManage
    /// constructed.
    /// </summary>
    private NightManage()
    {   
        inst = this;
    }
    /// <summary>
    /// World position of the mask right after creation and the Y offset, used as the reference
    /// point by the repeating hint run.
    /// </summary>
    private Vector3 MaskPos;
    private float moveTime = 10f;
    private bool isMove = false;
    /// <summary>
    /// Reference position that MoveFire subtracts from, set at the start of each path run.
    /// </summary>
    private Vector3 moveMaskPos;
    public delegate void TeachDelegate();
    public event TeachDelegate Teach68Event;
    public event TeachDelegate Teach70Event;
    private bool isTouch = false;
    /// <summary>
    /// Cells recorded by SaveLine; SetLight lights them only while three or more sprites are
    /// touched, and LightOff empties the list.
    /// </summary>
    private List<GridsManage.RowAnCol> saveList = new List<GridsManage.RowAnCol>();
    /// <summary>
    /// Touched-sprite count seen at the last OnTouch mask update, so the mask is only refixed when
    /// that count changes.
    /// </summary>
    private int saveLineNum = 0;
	public override void Start () 
	{
        base.Start();
        // On any other level type the object deactivates itself, and the activeSelf checks in
        // HideBlack, StartFireTip and CancelFireTip then do nothing.
        if (GridsManage.Instance.CurrentLevelType == LevelType.Night)
        {
            if (true == tk2dCamera.Instance)
            {
                viewCamera = tk2dCamera.Instance.ScreenCamera;
            }
            nightMap = new GameObject[rowNum, colNum];
            GameObject item = (GameObject)Instantiate(GridPb);
            item.transform.parent = this.transform;
            // The offset is applied before MaskPos is read, so MaskPos includes ScaleOffsetY.
            item.transform.SetLocalPositionY(item.transform.GetLocalPositionY() + ScaleOffsetY);
            MaskPos = item.transform.position;
            moveMask = item.GetComponent<MoveUvMask>();
            nightMask = LayerMask.GetMask("Night");
            EffectManage.Instance.CreateFirebrandEffect();
            // The opening firebrand run starts when TargetManage raises EndPlay.
            TargetManage.Instance.EndPlay += PlayFireMove;
        }
        else
        {
            gameObject.SetActive(false);
        }
	}
    public void HideBlack()
    {
        // Only acts on night levels, since other levels deactivate this object in Start.
        if (gameObject.activeSelf)
        {
            moveMask.gameObject.SetActive(false);
            CancelFireTip();
        }
    }
    /// <summary>
    /// Opening run: level grid coordinates become world positions, and moveObj is tweened linearly
    /// through them over moveTime (10 s). An empty path does nothing and leaves input as it was.
    /// Sprites, tools and the pause button are locked until MoveEnd runs.
    /// </summary>
    private void PlayFireMove()
    {
        List<Vector3> pathList = new List<Vector3>();
        Vector2[] arr = LevelMapFireMove.CreateFireMovePath(GridsManage.Instance.levelIndex);
        for (int i = 0; i < arr.Length; i++)
        {
            Vector3 pos = GridsManage.Instance.GetMapPos((int)arr[i].x, (int)arr[i].y);
            pathList.Add(pos);
        }
        if (pathList.Count > 0)
        {
            // The current mask position is the reference here, while the hint run uses the stored
            // MaskPos.
            moveMaskPos = moveMask.transform.position;
            moveObj.transform.position = pathList[0];
            moveObj.transform.DOPath(pathList.ToArray(), moveTime, PathType.Linear, PathMode.Ignore, 10, null).SetEase(Ease.Linear).OnComplete(MoveEnd);
            SpriteManage.Instance.Lock();
            ToolsManage.Instance.DisableToolsButton();
            PauseButton.Instance.DisanblePauseButton();
            isMove = true;
        }
    }
    /// <summary>
    /// Hint run, called by InvokeRepeating. It is skipped while a run is already moving or the
    /// player is touching, and it ends in EndFireTip, which leaves tools and the pause button
    /// alone.
    /// </summary>
    private void PlayFireMoveForTip()
    {
        if (isMove || isTouch)
            return;
        List<Vector3> pathList = new List<Vector3>();
        Vector2[] arr = LevelMapFireMove.CreateFireMovePath(GridsManage.Instance.levelIndex);
        for (int i = 0; i < arr.Length; i++)
        {
            Vector3 pos = GridsManage.Instance.GetMapPos((int)arr[i].x, (int)arr[i].y);
            pathList.Add(pos);
        }
        if (pathList.Count > 0)
        {
            moveMaskPos = MaskPos;
            moveObj.transform.position = pathList[0];
            moveObj.transform.DOPath(pathList.ToArray(), moveTime, PathType.Linear, PathMode.Ignore, 10, null).SetEase(Ease.Linear).OnComplete(EndFireTip);
            isMove = true;
        }
    }
    /// <summary>
    /// Moves the mask to a point computed from pos relative to moveMaskPos using fixed constants.
    /// The y part is negated, so a higher world y gives a lower mask value. The fire effect is
    /// played at the same world point.
    /// </summary>
    private void MoveFire(Vector3 pos)
    {
        moveMask.Move(new Vector2(pos.x - (moveMaskPos.x - 304.5f), -(pos.y - 694f - (moveMaskPos.y - 347f))));
        EffectManage.Instance.PlayFirebrandEffect(pos);
    }
    /// <summary>
    /// Runs after the tween updates each frame, so the mask follows moveObj's newest position; the
    /// sprite lock is reapplied every frame of a run.
    /// </summary>
    private void LateUpdate()
    {
        if (isMove)
        {
            MoveFire(moveObj.transform.position);
            SpriteManage.Instance.Lock();
        }
    }
    /// <summary>
    /// After the opening run, input is restored. If teach step 70 is complete, the repeating hint
    /// starts; otherwise teach 67 is shown. Touch handling is subscribed in either case.
    /// </summary>
    private void MoveEnd()
    {
        isMove = false;
        moveMask.ClearMask();
        EffectManage.Instance.StopFirebrandEffect();
        SpriteManage.Instance.UnLock();
        ToolsManage.Instance.EnableToolsButton();
        PauseButton.Instance.EnablePauseButton();
        if (TeachForPlay.IsPT70Complete())
        {
            StartFireTip();
        }
        else
        {
            TeachManage.Instance.DisplayTeach67();
        }
        StartTouch();
    }
    public void StartFireTip()
    {
        if (!gameObject.activeSelf)
            return;
        if (!TeachForPlay.IsPT70Complete())
            return;
        // Cancels every pending Invoke on this component, so a repeat schedule is never doubled.
        CancelInvoke();
        // First hint after 2 s, then every 12 s, each lasting moveTime.
        InvokeRepeating("PlayFireMoveForTip", 2f, 12f);
    }
    public void CancelFireTip()
    {
        if (gameObject.activeSelf)
        {
            // DOKill does not fire OnComplete by default, so EndFireTip is called directly to
            // clear the mask and effect and unlock sprites.
            CancelInvoke();
            if (isMove == true)
            {
                moveObj.transform.DOKill();
                EndFireTip();
            }
        }
    }
    private void EndFireTip()
    {
        isMove = false;
        moveMask.ClearMask();
        EffectManage.Instance.StopFirebrandEffect();
        SpriteManage.Instance.UnLock();
    }
    /// <summary>
    /// Touch and first-mouse-button events share the same three handlers.
    /// </summary>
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
    private void OnDestroy()
    {
        // Clears every DOTween tween in the scene, not only moveObj's.
        DOTween.Clear(false);
        EndTouch();
    }
    /// <summary>
    /// Returns true to skip a touch. A touch is skipped when there is no camera or when GetTouch(1)
    /// has a fingerId other than 0. A first raycast, with no layer filter, decides the rest:
    /// "UIMask" hits pass; "Button" hits are skipped; "BlackBG" hits are skipped unless
    /// Teach68Event is set, in which case it fires once, is cleared and the touch passes. Hits on
    /// anything else, and no hit at all, pass.
    /// </summary>
    private bool IgnoreTouch(Vector2 pos)
    {
        if (viewCamera == null)
        {
            return true;
        }

        if (IT_Gesture.GetTouch(1).fingerId != 0)
            return true;

        ray = viewCamera.ScreenPointToRay(pos);
        if (Physics.Raycast(ray, out hitInfo, float.PositiveInfinity))
        {
            string hitName = hitInfo.transform.gameObject.name;
            if (hitName.Contains("UIMask"))
            {
                return false;
            }
            if (hitName.Contains("BlackBG"))
            {
                if (Teach68Event != null)
                {
                    Teach68Event();
                    Teach68Event = null;
                    return false;
                }

                return true;
            }
            if (hitName.Contains("Button"))
            {
                return true;
            }
            return false;
        }
        return false;
    }
    public void OnTouchDown(Vector2 pos)
    {
        if (IgnoreTouch(pos))
            return;
        ray = viewCamera.ScreenPointToRay(pos);
        // Only hits on the Night layer start a touch. They stop the hint, put the mask at the
        // touch and set isTouch so OnTouchUp cleans up.
        if (Physics.Raycast(ray, out hitInfo, float.PositiveInfinity, nightMask))
        {
            CancelFireTip();
            MoveFire(viewCamera.ScreenToWorldPoint(pos));
            SoundManage.Instance.PlaySound("U_darkS1");
            isTouch = true;
        }
    }
    public void OnTouch(Vector2 pos)
    {
        if (IgnoreTouch(pos))
            return;
        ray = viewCamera.ScreenPointToRay(pos);
        if (Physics.Raycast(ray, out hitInfo, float.PositiveInfinity, nightMask))
        {
            if (SpriteManage.Instance.touchList.Count > 0)
            {
                // Example: touchList growing from 2 to 3 refixes the mask on the cell under the
                // finger; further drags while it stays 3 change nothing.
                if (SpriteManage.Instance.touchList.Count != saveLineNum)
                {
                    saveLineNum = SpriteManage.Instance.touchList.Count;
                    Vector3 temp = viewCamera.ScreenToWorldPoint(pos);
                    // Both lookups convert the same world point, so row and col come from one
                    // cell.
                    int row = GridsManage.Instance.GetRowAnColByPos(temp).row;
                    int col = GridsManage.Instance.GetRowAnColByPos(temp).col;
                    moveMask.FixedMask(row, col);
                    EffectManage.Instance.PlayFirebrandEffect(GridsManage.Instance.GetMapPos(row, col));
                }
            }
        }
    }
    public void OnTouchUp(Vector2 pos)
    {
        // Cleanup and hint restart happen only if OnTouchDown hit the night layer.
        if (isTouch)
        {
            saveLineNum = 0;
            moveMask.ClearMask();
            EffectManage.Instance.StopFirebrandEffect();
            StartFireTip();
            isTouch = false;
        }
        // Teach70Event fires on any touch release, then is cleared so it fires once.
        if (Teach70Event!=null)
        {
            Teach70Event();
            Teach70Event = null;
        }
    }
    public void SaveLine(int row ,int col)
    {
        // Exits when the map has no cells; nightMap is only allocated on night levels.
        if (nightMap.Length == 0)
            return;
        GridsManage.RowAnCol temp = new GridsManage.RowAnCol();
        temp.row = row;
        temp.col = col;
        saveList.Add(temp);
    }
    public void LightOn(Vector3 pos)
    {
        // Converts the world position to a grid cell and lights the 3x3 block around it.
        LightOn(GridsManage.Instance.GetRowAnColByPos(pos).row, GridsManage.Instance.GetRowAnColByPos(pos).col);
    }
    public void LightOn(int row, int col)
    {
        if (nightMap.Length == 0)
            return;
        SetLight(row, col);
    }
    /// <summary>
    /// First darkens every non-null cell, then lights the 3x3 block around (row, col), dropping
    /// out-of-range cells. For example (0,0) lights only (0,0), (0,1), (1,0) and (1,1). With three
    /// or more touched sprites, each sprite's cell and every saved cell are lit as well.
    /// </summary>
    private void SetLight(int row, int col)
    {
        int[] rowArr  ;
        int[] colArr ;
        rowArr = new int[9] { row, row, row, row - 1, row - 1, row - 1, row + 1, row + 1, row + 1 };
        colArr = new int[9] { col - 1, col, col + 1, col - 1, col, col + 1, col - 1, col, col + 1 };
        // Resets earlier lighting so only this call's cells end up lit.
        for (int i = 0; i < rowNum; i++)
        {
            for (int j = 0; j < colNum; j++)
            {
                if (nightMap[i, j] != null)
                {
                    if (!nightMap[i, j].activeSelf)
                        nightMap[i, j].SetActive(true);
                }
            }
        }
        for (int i = 0; i < 9; i++)
        {
            if (rowArr[i] >= 0 && rowArr[i] < rowNum && colArr[i] >= 0 && colArr[i] < colNum)
            {
                if (nightMap[rowArr[i], colArr[i]] != null)
                {
                    nightMap[rowArr[i], colArr[i]].SetActive(false);
                }
            }
        }
        if (SpriteManage.Instance.touchList.Count >= 3)
        {
            for (int i = 0; i < SpriteManage.Instance.touchList.Count; i++)
            {
                int tempRow = SpriteManage.Instance.touchList[i].GetComponent<VTSprite>().Row;
                int tempCol = SpriteManage.Instance.touchList[i].GetComponent<VTSprite>().Col;
                if (nightMap[tempRow, tempCol] != null)
                {
                    nightMap[tempRow, tempCol].SetActive(false);
                }
            }
            for (int i = 0; i < saveList.Count; i++)
            {
                nightMap[saveList[i].row, saveList[i].col].SetActive(false);
            }
        }
    }
    /// <summary>
    /// Lights a single cell without darkening the others first; row and col are not range-checked.
    /// </summary>
    public void LightOnOne( int row, int col)
    {
        if (nightMap.Length == 0)
            return;
        if (nightMap[row,col] != null)
        {
            nightMap[row, col].SetActive(false);
        }
    }
    /// <summary>
    /// Darkens every non-null cell and forgets the saved cells.
    /// </summary>
    public void LightOff()
    {
        if (nightMap.Length == 0)
            return;
        for (int r = 0; r < rowNum; r++)
        {
            for (int c = 0; c < colNum; c++)
            {
                if (nightMap[r, c] != null)
                {
                    if (!nightMap[r, c].activeSelf)
                        nightMap[r, c].SetActive(true);
                }
            }
        }
        saveList.Clear();
    }
}
