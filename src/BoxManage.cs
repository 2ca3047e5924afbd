/*
 * Places hidden boxes on mud cells and removes their seals next to touched cells. CreateGrids only
 * registers the singleton. CreateBox must run later, after mudManage's levelData and mudMap are
 * filled, to build boxes from LevelMapBox and move each onto a distinct random mud cell. Boxes are
 * found by comparing their local x and y with a map position. OpenBoxesList handles a touch list
 * of three or more and uses removeBoxList to skip cells already unsealed in that list.
 */
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// Row and column pair holding one candidate mud cell.
/// </summary>
public class IndexMap
{
    public int row;
    public int col;

    public IndexMap(int row, int col)
    {
        this.row = row;
        this.col = col;
    }
}

public class BoxManage : gribMap
{
    public MudManage mudManage;
    private bool isHaveBox;

    /// <summary>
    /// Every box created by Create, hidden or shown; lookups scan it in order.
    /// </summary>
    private List<GameObject> boxList = new List<GameObject>();
    private List<IndexMap> mudList = new List<IndexMap>();

    private List<GameObject> boxTemSaveList = new List<GameObject>();
    /// <summary>
    /// Cells, stored as (row, col), whose seal was removed during the current touch list;
    /// OpenBoxesList clears it first.
    /// </summary>
    private List<Vector2> removeBoxList = new List<Vector2>();
    static BoxManage inst;

    public static BoxManage Instance
    {
        get
        {
            return inst;
        }
    }

    override public void CreateGrids()
    {
        inst = this;
    }

    private void Create()
    {
        Box[] arr = LevelMapBox.CreateBoxMap(levelIndex);

        for (int i = 0; i < arr.Length; i++)
        {
            // Boxes start inactive; CreateBox positions them and DisplayBox reveals them.
            GameObject obj = Instantiate(GridPb) as GameObject;

            obj.transform.parent = transform;

            obj.GetComponent<box>().boxData = arr[i];
            obj.GetComponent<box>().SetData();
            obj.SetActive(false);

            boxList.Add(obj);

        }

        if (arr.Length > 0)
        {
            EffectManage.Instance.CreateBoxEffect();
        }
    }

    public void CreateBox()
    {
        Create();
        
        for (int i = 0; i < rowNum; i++)
        {
            for (int j = 0; j < colNum; j++)
            {
                if (mudManage.levelData[i, j] > 0)
                {
                    mudList.Add(new IndexMap(i, j));
                }
            }
        }

        // With no mud cells, isHaveBox stays false, boxes keep their spawn position and
        // OpenBoxesList does nothing.
        if (mudList.Count == 0)
        {
            Debug.LogWarning("mudList.Count == 0");
            isHaveBox = false;
            return;
        }

        for (int i = 0; i < boxList.Count; ++i)
        {
            // Random pick without replacement. With 5 mud cells and 3 boxes the indexes come from
            // [0,5), [0,4), then [0,3). With 3 mud cells and 5 boxes the loop stops after three,
            // and the last two boxes keep their position.
            int ran = Random.Range(0, mudList.Count);
            IndexMap indexMap = mudList[ran];
            Vector3 pos = mudManage.mudMap[indexMap.row, indexMap.col].transform.localPosition;
            boxList[i].transform.localPosition = new Vector3(pos.x, pos.y, gribZ);
            mudList.Remove(mudList[ran]);

            if (mudList.Count == 0)
            {
                break;
            }
        }
        isHaveBox = true;
    }

    public bool RemoveBox(int row, int col)
    {
        bool IsRemove = false;
        int tembRow = 0;
        int tembCol = 0;

        for (int i = 0; i < 4; i++)
        {
            switch (i)
            {
                case 0:
                    tembRow = row - 1;
                    tembCol = col;
                    break;
                case 1:
                    tembRow = row + 1;
                    tembCol = col;
                    break;
                case 2:
                    tembRow = row;
                    tembCol = col + 1;
                    break;
                case 3:
                    tembRow = row;
                    tembCol = col - 1;
                    break;
                default:
                    break;
            }
            // Neighbours outside the map, or already in removeBoxList, are not asked again.
            if (SpriteManage.Instance.IsInRowAndCol(tembRow, tembCol)
                && !removeBoxList.Contains(new Vector2(tembRow, tembCol)))
            {
                IsRemove = RemoveSeal(GridsManage.Instance.GetMapPos(tembRow, tembCol), tembRow, tembCol);
            }
            if (IsRemove)
            {

                removeBoxList.Add(new Vector2(tembRow, tembCol));

            }
        }
        return IsRemove;
    }


    public void OpenBoxesList(List<GameObject> touchList)
    {
        boxTemSaveList.Clear();
        removeBoxList.Clear();

        if (isHaveBox && touchList.Count >= 3)
        {
            for (int i = 0; i < boxList.Count; i++)
            {
                boxTemSaveList.Add(boxList[i]);
            }
            if (boxTemSaveList.Count == 0)
            {
                return;
            }
            for (int i = 0; i < touchList.Count; i++)
            {
                VTSprite currTouch = touchList[i].GetComponent<VTSprite>();
                RemoveBox(currTouch.Row, currTouch.Col);
            }
        }
    }

    public bool RemoveSeal(Vector2 pos, int row, int col, bool isSkill = false)
    {
        bool isRemove = false;
        // Check sees only active boxes, so a box not yet revealed by DisplayBox can't lose its
        // seal; the box's own RemoveSeal decides the result.
        GameObject b = Check(pos);
        if (b != null && b.activeSelf)
        {
            isRemove = b.GetComponent<box>().RemoveSeal(row, col, isSkill);
        }
        return isRemove;
    }

    public void DisplayBox(int row, int col)
    {
        Vector3 pos = GridsManage.Instance.GetMapPos(row, col);
        // Check2 also finds inactive boxes. The box's z is then set to 0 and 111 is written into
        // SpriteManage's levelData at that cell.
        GameObject b = Instance.Check2(new Vector2(pos.x, pos.y));
        if (b != null)
        {
            b.SetActive(true);
            b.transform.localPosition = new Vector3(b.transform.localPosition.x, b.transform.localPosition.y, 0);
            SpriteManage.Instance.levelData[row, col] = 111;
        }
    }

    public GameObject Check2(Vector2 pos)
    {
        Vector2 v2;
        for (int i = 0; i < boxList.Count; i++)
        {
            if (boxList[i] != null)
            {
                v2 = new Vector2(boxList[i].transform.localPosition.x, boxList[i].transform.localPosition.y);
                // Unity's Vector2 == tolerates only tiny float differences, so box and map
                // positions must come from the same coordinates.
                if (v2 == pos)
                {
                    if (boxList[i].GetComponent<box>().boxData.boxType == BoxSealType.lock_level1)
                    {
                        TeachManage.Instance.PlayTeach78_79();
                    }
                    return boxList[i];
                }
            }
        }
        return null;
    }


    public GameObject Check(Vector2 pos)
    {
        Vector2 v2;
        for (int i = 0; i < boxList.Count; i++)
        {
            if (boxList[i] != null && boxList[i].activeSelf)
            {
                v2 = new Vector2(boxList[i].transform.localPosition.x, boxList[i].transform.localPosition.y);
                if (v2 == pos)
                {
                    return boxList[i];
                }
            }
        }
        return null;
    }
    public void DeleteBoxFromList(int boxId)
    {
        for (int i = 0; i < boxList.Count; i++)
        {
            // Matches on the Unity instance id and removes only the first match; the GameObject
            // itself is left untouched here.
            if (boxList[i].GetInstanceID() == boxId)
            {
                boxList.RemoveAt(i);
                break;
            }
        }
    }
}
