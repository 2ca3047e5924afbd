/*
 * Places rope segments on a grid and answers whether a move between two neighbouring cells crosses
 * one. CreateGrids reads levelData, where a cell value of 1, 2, 3 or 4 puts a rope on that cell's
 * left, top, right or bottom edge. CreateGrids also sets Instance, so Instance is null until it
 * runs. IsConect uses the four edge helpers, and each helper also accepts the matching value in
 * the adjacent cell, because a shared edge can be stored on either side.
 */
using UnityEngine;

public class RopeManage : gribMap
{
    static private RopeManage inst = null;
    /// <summary>
    /// Set when any rope is placed; while it is false, IsConect skips all checks and returns true.
    /// </summary>
    private bool isHave = false;
    public RopeManage()
    {
    }
    public static RopeManage Instance
    {
        get
        {
            return inst;
        }
    }

    public override void CreateGrids()
    {
        inst = this;

        for (int i = 0; i < rowNum; i++)
        {
            for (int j = 0; j < colNum; j++)
            {

                // Zero means no rope. A non-zero value outside 1 to 4 still instantiates GridPb
                // but skips the placement switch and does not set isHave.
                if (levelData[i, j] != 0)
                {
                    GameObject grid = Instantiate(GridPb) as GameObject;
                    grid.transform.parent = this.transform;

                    switch (levelData[i, j])
                    {
                        case 1:
                            isHave = true;
                            grid.transform.localRotation = Quaternion.Euler(0, 0, 90);
                            // Values 1 and 3 are rotated 90 degrees about z and shifted half a
                            // cell width left or right of the cell's x. Values 2 and 4 are shifted
                            // half a cell width up or down. With gribWide 100, value 1 in column 2
                            // sits at initPos.x + 150.
                            grid.transform.localPosition = new Vector3(initPos.x + j * gribWide - gribWide * 0.5f, initPos.y - i * gribLongth, initPos.z + gribZ);
                            break;
                        case 2:
                            isHave = true;
                            grid.transform.localPosition = new Vector3(initPos.x + j * gribWide, initPos.y - i * gribLongth + gribWide * 0.5f, initPos.z + gribZ);
                            break;
                        case 3:
                            isHave = true;
                            grid.transform.localRotation = Quaternion.Euler(0, 0, 90);
                            grid.transform.localPosition = new Vector3(initPos.x + j * gribWide + gribWide * 0.5f, initPos.y - i * gribLongth, initPos.z + gribZ);
                            break;
                        case 4:
                            isHave = true;
                            grid.transform.localPosition = new Vector3(initPos.x + j * gribWide, initPos.y - i * gribLongth - gribWide * 0.5f, initPos.z + gribZ);
                            break;
                    }

                    // Row and column are joined without a separator, so row 3, column 5 gives
                    // "rope_35".
                    grid.name = "rope_" + i.ToString() + j.ToString();
                }
            }
        }
    }

    /// <summary>
    /// nowRow/nowCol is the target cell and lastRow/lastCol the cell being left. All indices must
    /// lie within levelData, because the helpers index the cell itself without a bounds check. A
    /// straight move is blocked when the shared edge has a rope. A diagonal move is blocked when
    /// two ropes at the shared corner form a straight wall or wrap either cell. Equal cells match
    /// no branch and return true.
    /// </summary>
    public bool IsConect(int nowRow, int nowCol, int lastRow, int lastCol)
    {
        if (!isHave)
        {
            return true;
        }

        // Moving left is blocked by a rope on the left edge of the cell being left; for example,
        // from (2,2) to (2,1) it is blocked when levelData[2,2] is 1 or levelData[2,1] is 3.
        if (nowRow == lastRow && nowCol < lastCol)
        {
            if (IsLeftRope(lastRow, lastCol))
            {
                return false;
            }
        }
        // Moving up-left, for example from (2,2) to (1,1): four edges meet at the shared corner,
        // namely last-left, last-top, now-right and now-down. The checked pairs are a corner
        // around the last cell, a vertical wall, a horizontal wall and a corner around the target
        // cell.
        if (nowRow < lastRow && nowCol < lastCol)
        {
            if (IsLeftRope(lastRow, lastCol) && IsTopRope(lastRow, lastCol))
            {
                return false;
            }
            if (IsLeftRope(lastRow, lastCol) && IsRightRope(nowRow, nowCol))
            {
                return false;
            }
            if (IsTopRope(lastRow, lastCol) && IsDownRope(nowRow, nowCol))
            {
                return false;
            }
            if (IsRightRope(nowRow, nowCol) && IsDownRope(nowRow, nowCol))
            {
                return false;
            }
        }
        if (nowRow < lastRow && lastCol == nowCol)
        {
            if (IsTopRope(lastRow, lastCol))
            {
                return false;
            }
        }
        if (nowRow < lastRow && nowCol > lastCol)
        {
            if (IsRightRope(lastRow, lastCol) && IsTopRope(lastRow, lastCol))
            {
                return false;
            }
            if (IsRightRope(lastRow, lastCol) && IsLeftRope(nowRow, nowCol))
            {
                return false;
            }
            if (IsTopRope(lastRow, lastCol) && IsDownRope(nowRow, nowCol))
            {
                return false;
            }
            if (IsLeftRope(nowRow, nowCol) && IsDownRope(nowRow, nowCol))
            {
                return false;
            }
        }
        if (nowRow == lastRow && nowCol > lastCol)
        {
            if (IsRightRope(lastRow, lastCol))
            {
                return false;
            }
        }
        if (nowRow > lastRow && nowCol > lastCol)
        {
            if (IsRightRope(lastRow, lastCol) && IsDownRope(lastRow, lastCol))
            {
                return false;
            }
            if (IsRightRope(lastRow, lastCol) && IsLeftRope(nowRow, nowCol))
            {
                return false;
            }
            if (IsDownRope(lastRow, lastCol) && IsTopRope(nowRow, nowCol))
            {
                return false;
            }
            if (IsLeftRope(nowRow, nowCol) && IsTopRope(nowRow, nowCol))
            {
                return false;
            }
        }
        if (nowRow > lastRow && nowCol == lastCol)
        {
            if (IsDownRope(lastRow, lastCol))
            {
                return false;
            }
        }
        if (nowRow > lastRow && nowCol < lastCol)
        {
            if (IsDownRope(lastRow, lastCol) && IsLeftRope(lastRow, lastCol))
            {
                return false;
            }
            if (IsDownRope(lastRow, lastCol) && IsTopRope(nowRow, nowCol))
            {
                return false;
            }
            if (IsLeftRope(lastRow, lastCol) && IsRightRope(nowRow, nowCol))
            {
                return false;
            }
            if (IsTopRope(nowRow, nowCol) && IsRightRope(nowRow, nowCol))
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// A left rope is this cell's value 1 or the left neighbour's value 3; IsCorrect guards only
    /// the neighbour lookup.
    /// </summary>
    private bool IsLeftRope(int row, int col)
    {
        if (levelData[row, col] == 1)
        {
            return true;
        }
        if (IsCorrect(row, col - 1))
        {
            if (levelData[row, col - 1] == 3)
            {
                return true;
            }
        }
        return false;
    }

    private bool IsTopRope(int row, int col)
    {
        if (levelData[row, col] == 2)
        {
            return true;
        }
        if (IsCorrect(row - 1, col))
        {
            if (levelData[row - 1, col] == 4)
            {
                return true;
            }
        }
        return false;
    }

    private bool IsRightRope(int row, int col)
    {
        if (levelData[row, col] == 3)
        {
            return true;
        }
        if (IsCorrect(row, col + 1))
        {
            if (levelData[row, col + 1] == 1)
            {
                return true;
            }
        }
        return false;
    }

    private bool IsDownRope(int row, int col)
    {
        if (levelData[row, col] == 4)
        {
            return true;
        }
        if (IsCorrect(row + 1, col))
        {
            if (levelData[row + 1, col] == 2)
            {
                return true;
            }
        }
        return false;
    }

    private bool IsCorrect(int row, int col)
    {
        if (row >= 0 && row < rowNum && col >= 0 && col < colNum)
        {
            return true;
        }
        return false;
    }

}
