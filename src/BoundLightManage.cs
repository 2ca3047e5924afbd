/*
 * Builds an outline of sprite pieces around the filled cells of the inherited levelData grid.
 * CreateGrids visits every non-zero cell. CheckOneGrid reads the cell's eight neighbours through
 * HasGrid, where positions outside the grid count as empty, and computes the cell's local centre.
 * An empty orthogonal neighbour yields a side piece whose variant depends on the two diagonals
 * beside it. Three empty cells around a corner yield a large corner piece, and a filled upper
 * diagonal beside an empty top or side yields a small one. CreateGrid instantiates each piece with
 * the offset, sprite name and mirroring scale chosen by the CreateSide and CreateAngle methods.
 */
using UnityEngine;

public class BoundLightManage : gribMap
{
    /// <summary>
    /// Outline thickness in local units. Piece offsets add or subtract it or twice it, so changing
    /// it moves pieces but never resizes them, since CreateGrid only sets scales of plus or minus
    /// one.
    /// </summary>
    private float edgeWide = 7f;

    /// <summary>
    /// Scans every cell row by row. Zero cells get nothing, and each non-zero cell is outlined on
    /// its own with no state carried between cells, so two touching cells produce no pieces along
    /// their shared side.
    /// </summary>
    public override void CreateGrids()
    {
        int x;
        int y;

        for (y = 0; y < rowNum; y++)
        {
            for (x = 0; x < colNum; x++)
            {
                if (levelData[y, x] != 0)
                {
                    CheckOneGrid(y, x);
                }
            }
        }
    }

    //排列光效
    private void CheckOneGrid(int row, int col)
    {
        Vector3 pos;

        // All eight neighbour flags are read once and then reused by both the side checks and the
        // corner checks below.
        bool hasLeft = HasGrid(row, col - 1);
        bool hasTopLeft = HasGrid(row - 1, col - 1);
        bool hasTop = HasGrid(row - 1, col);
        bool hasTopRight = HasGrid(row - 1, col + 1);
        bool hasRight = HasGrid(row, col + 1);
        bool hasDownRight = HasGrid(row + 1, col + 1);
        bool hasDown = HasGrid(row + 1, col);
        bool hasDownLeft = HasGrid(row + 1, col - 1);

        // Cell centre in this object's local space; rows run toward negative y. Example: initPos
        // (0, 0, 0), gribWide and gribLongth 70, row 2, col 3 gives (210, -140, gribZ). The
        // examples below use these sizes and the default edgeWide of 7.
        pos = new Vector3(initPos.x + col * gribWide, initPos.y - row * gribLongth, initPos.z + gribZ);

        // A side is drawn only where the orthogonal neighbour is empty, and the two diagonals
        // flanking that side choose its variant. A lone cell gets four variant-1 sides.
        if (!hasLeft)
        {
            CheckSideLeft(hasTopLeft, hasDownLeft, pos);
        }

        if (!hasTop)
        {
            CheckSideTop(hasTopLeft, hasTopRight, pos);
        }

        if (!hasRight)
        {
            CheckSideRight(hasTopRight, hasDownRight, pos);
        }

        if (!hasDown)
        {
            CheckSideDown(hasDownLeft, hasDownRight, pos);
        }

        // An outer corner needs both sides and the diagonal between them to be empty. A lone cell
        // gets all four large corners, and a corner touching any filled cell gets none.
        if (!hasLeft && !hasTopLeft && !hasTop)
        {
            CreateAngleTopLeft(1, pos);
        }

        if (!hasTop && !hasTopRight && !hasRight)
        {
            CreateAngleTopRight(1, pos);
        }

        if (!hasRight && !hasDownRight && !hasDown)
        {
            CreateAngleDownRight(1, pos);
        }

        if (!hasLeft && !hasDownLeft && !hasDown)
        {
            CreateAngleDownLeft(1, pos);
        }

        // Small corners are placed only for the two upper diagonals. A filled top-right diagonal
        // gives type 2 when the top is empty and type 3 when the right is empty, and both can fire
        // for the same diagonal.
        if (!hasTop && hasTopRight)
        {
            CreateAngleTopRight(2, pos);
        }

        if (!hasTop && hasTopLeft)
        {
            CreateAngleTopLeft(2, pos);
        }

        if (hasTopRight && !hasRight)
        {
            CreateAngleTopRight(3, pos);
        }

        if (hasTopLeft && !hasLeft)
        {
            CreateAngleTopLeft(3, pos);
        }
    }

    private void CheckSideLeft(bool leftTop, bool leftDown, Vector3 centerPos)
    {
        // Variant mapping: both diagonals filled gives 4, only the first argument 3, only the
        // second 2, and neither 1. The other three CheckSide methods use the same mapping, and
        // CheckOneGrid always passes the upper or left diagonal first.
        if (leftTop && leftDown)
        {
            CreateSideLeft(4, centerPos);
        }
        else if (leftTop)
        {
            CreateSideLeft(3, centerPos);
        }
        else if (leftDown)
        {
            CreateSideLeft(2, centerPos);
        }
        else
        {
            CreateSideLeft(1, centerPos);
        }
    }

    private void CheckSideTop(bool leftTop, bool rightTop, Vector3 centerPos)
    {
        if (leftTop && rightTop)
        {
            CreateSideTop(4, centerPos);
        }
        else if (leftTop)
        {
            CreateSideTop(3, centerPos);
        }
        else if (rightTop)
        {
            CreateSideTop(2, centerPos);
        }
        else
        {
            CreateSideTop(1, centerPos);
        }
    }

    private void CheckSideRight(bool rightTop, bool rightDown, Vector3 centerPos)
    {
        if (rightTop && rightDown)
        {
            CreateSideRight(4, centerPos);
        }
        else if (rightTop)
        {
            CreateSideRight(3, centerPos);
        }
        else if (rightDown)
        {
            CreateSideRight(2, centerPos);
        }
        else
        {
            CreateSideRight(1, centerPos);
        }
    }

    private void CheckSideDown(bool leftDown, bool rightDown, Vector3 centerPos)
    {
        if (leftDown && rightDown)
        {
            CreateSideDown(4, centerPos);
        }
        else if (leftDown)
        {
            CreateSideDown(3, centerPos);
        }
        else if (rightDown)
        {
            CreateSideDown(2, centerPos);
        }
        else
        {
            CreateSideDown(1, centerPos);
        }
    }

    //判断是否用该格子
    private bool HasGrid(int row, int col)
    {
        // Bounds are checked before indexing, so row -1 or col equal to colNum never reads
        // levelData and counts as empty. Cells on the grid border therefore always get their outer
        // sides.
        if (row >= 0 && row < rowNum && col >= 0 && col < colNum)
        {
            if (levelData[row, col] != 0)
            {
                return true;
            }

            return false;
        }
        return false;
    }

    //创建格子边
    private void CreateSideLeft(int type, Vector3 centerPos)
    {
        // Example: halfWide = 35 - 0.5 + 7 = 41.5 and halfHeight = 34.5, so the piece is placed at
        // centre + (-41.5, 34.5).
        float halfWide = gribWide * 0.5f - 0.5f + edgeWide;
        float halfHeight = gribLongth * 0.5f - 0.5f;

        switch (type)
        {
            case 1: //边大
                CreateGrid(new Vector3(centerPos.x - halfWide, centerPos.y + halfHeight, centerPos.z), new Vector3(1, 1, 1),
                    "ui_edge_VBig");
                break;

            case 2: //边中
                CreateGrid(new Vector3(centerPos.x - halfWide, centerPos.y + halfHeight, centerPos.z), new Vector3(1, 1, 1),
                    "ui_edge_VMidlle");
                break;

            // With a filled top-left diagonal the piece starts 2 * edgeWide lower, at y offset
            // 34.5 - 14 = 20.5. The top end is then left to the small corner that
            // CreateAngleTopLeft type 3 places there under the same condition.
            case 3: //边中
                CreateGrid(new Vector3(centerPos.x - halfWide, centerPos.y + halfHeight - 2 * edgeWide, centerPos.z),
                    new Vector3(1, 1, 1), "ui_edge_VMidlle");
                break;

            case 4: //边小
                CreateGrid(new Vector3(centerPos.x - halfWide, centerPos.y + halfHeight - 2 * edgeWide, centerPos.z),
                    new Vector3(1, 1, 1), "ui_edge_VSmall");
                break;

            // Callers in this class pass only 1 to 4; any other value logs a warning and creates
            // nothing.
            default:
                Debug.LogWarning("SideLeft error! " + type);
                break;
        }
    }

    private void CreateSideTop(int type, Vector3 centerPos)
    {
        // Top pieces use the horizontal sprites, at example offset (-34.5, 41.5). Types 3 and 4
        // start 2 * edgeWide further right, at x offset -20.5, where CreateAngleTopLeft type 2
        // covers the left end.
        float halfWide = gribWide * 0.5f - 0.5f;
        float halfHeight = gribLongth * 0.5f - 0.5f + edgeWide;

        switch (type)
        {
            case 1: //边大
                CreateGrid(new Vector3(centerPos.x - halfWide, centerPos.y + halfHeight, centerPos.z), new Vector3(1, 1, 1),
                    "ui_edge_HBig");
                break;

            case 2: //边中
                CreateGrid(new Vector3(centerPos.x - halfWide, centerPos.y + halfHeight, centerPos.z), new Vector3(1, 1, 1),
                    "ui_edge_HMidlle");
                break;

            case 3: //边中
                CreateGrid(new Vector3(centerPos.x - halfWide + 2 * edgeWide, centerPos.y + halfHeight, centerPos.z),
                    new Vector3(1, 1, 1), "ui_edge_HMidlle");
                break;

            case 4: //边小
                CreateGrid(new Vector3(centerPos.x - halfWide + 2 * edgeWide, centerPos.y + halfHeight, centerPos.z),
                    new Vector3(1, 1, 1), "ui_edge_HSmall");
                break;

            default:
                Debug.LogWarning("SideTop error! " + type);
                break;
        }
    }

    private void CreateSideRight(int type, Vector3 centerPos)
    {
        // The right side reuses the vertical sprites, mirrored by x scale -1. Its offset uses +0.5
        // where the left side uses -0.5, so the example lands at (42.5, 34.5).
        float halfWide = gribWide * 0.5f + 0.5f + edgeWide;
        float halfHeight = gribLongth * 0.5f - 0.5f;

        switch (type)
        {
            case 1: //边大
                CreateGrid(new Vector3(centerPos.x + halfWide, centerPos.y + halfHeight, centerPos.z), new Vector3(-1, 1, 1),
                    "ui_edge_VBig");
                break;

            case 2: //边中
                CreateGrid(new Vector3(centerPos.x + halfWide, centerPos.y + halfHeight, centerPos.z), new Vector3(-1, 1, 1),
                    "ui_edge_VMidlle");
                break;

            case 3: //边中
                CreateGrid(new Vector3(centerPos.x + halfWide, centerPos.y + halfHeight - 2 * edgeWide, centerPos.z),
                    new Vector3(-1, 1, 1), "ui_edge_VMidlle");
                break;

            case 4: //边小
                CreateGrid(new Vector3(centerPos.x + halfWide, centerPos.y + halfHeight - 2 * edgeWide, centerPos.z),
                    new Vector3(-1, 1, 1), "ui_edge_VSmall");
                break;

            default:
                Debug.LogWarning("SideRight error! " + type);
                break;
        }
    }

    private void CreateSideDown(int type, Vector3 centerPos)
    {
        float halfWide = gribWide * 0.5f - 0.5f;
        // The bottom side mirrors the horizontal sprites by y scale -1 and sits at example offset
        // (-34.5, -42.5). As on the top side, types 3 and 4 start 2 * edgeWide further right.
        float halfHeight = gribLongth * 0.5f + 0.5f + edgeWide;

        switch (type)
        {
            case 1: //边大
                CreateGrid(new Vector3(centerPos.x - halfWide, centerPos.y - halfHeight, centerPos.z), new Vector3(1, -1, 1),
                    "ui_edge_HBig");
                break;

            case 2: //边中
                CreateGrid(new Vector3(centerPos.x - halfWide, centerPos.y - halfHeight, centerPos.z), new Vector3(1, -1, 1),
                    "ui_edge_HMidlle");
                break;

            case 3: //边中
                CreateGrid(new Vector3(centerPos.x - halfWide + 2 * edgeWide, centerPos.y - halfHeight, centerPos.z),
                    new Vector3(1, -1, 1), "ui_edge_HMidlle");
                break;

            case 4: //边小
                CreateGrid(new Vector3(centerPos.x - halfWide + 2 * edgeWide, centerPos.y - halfHeight, centerPos.z),
                    new Vector3(1, -1, 1), "ui_edge_HSmall");
                break;

            default:
                Debug.LogWarning("SideDown error! " + type);
                break;
        }
    }

    private void CreateAngleTopLeft(int type, Vector3 centerPos)
    {
        // Corner sprites are reused in other orientations through scale signs. Type 1 lies beyond
        // the cell at example offset (-41.5, 41.5). Type 2 sits on the top edge line at (-27.5,
        // 41.5), flipped in x, and type 3 on the left edge line at (-41.5, 27.5), flipped in y.
        switch (type)
        {
            case 1: //角大
                CreateGrid(
                    new Vector3(centerPos.x - (gribWide * 0.5f + edgeWide - 0.5f), centerPos.y + (gribLongth * 0.5f + edgeWide - 0.5f),
                        centerPos.z), new Vector3(1, 1, 1), "ui_edge_CBig");
                break;

            case 2: //角小
                CreateGrid(
                    new Vector3(centerPos.x - (gribWide * 0.5f - edgeWide - 0.5f), centerPos.y + (gribLongth * 0.5f + edgeWide - 0.5f),
                        centerPos.z), new Vector3(-1, 1, 1), "ui_edge_CSmall");
                break;


            case 3: //角小
                CreateGrid(
                    new Vector3(centerPos.x - (gribWide * 0.5f + edgeWide - 0.5f), centerPos.y + (gribLongth * 0.5f - edgeWide - 0.5f),
                        centerPos.z), new Vector3(1, -1, 1), "ui_edge_CSmall");
                break;

            default:
                Debug.LogWarning("AngleTopLeft error! " + type);
                break;
        }
    }

    private void CreateAngleTopRight(int type, Vector3 centerPos)
    {
        // These offsets mirror the top-left case in x, with +0.5 where that case has -0.5. Type 1
        // is at (42.5, 41.5) flipped in x, type 2 at (28.5, 41.5) unflipped, and type 3 at (42.5,
        // 27.5) flipped in both axes.
        switch (type)
        {
            case 1: //角大
                CreateGrid(
                    new Vector3(centerPos.x + (gribWide * 0.5f + edgeWide + 0.5f), centerPos.y + (gribLongth * 0.5f + edgeWide - 0.5f),
                        centerPos.z), new Vector3(-1, 1, 1), "ui_edge_CBig");
                break;

            case 2: //角小
                CreateGrid(
                    new Vector3(centerPos.x + (gribWide * 0.5f - edgeWide + 0.5f), centerPos.y + (gribLongth * 0.5f + edgeWide - 0.5f),
                        centerPos.z), new Vector3(1, 1, 1), "ui_edge_CSmall");
                break;


            case 3: //角小
                CreateGrid(
                    new Vector3(centerPos.x + (gribWide * 0.5f + edgeWide + 0.5f), centerPos.y + (gribLongth * 0.5f - edgeWide - 0.5f),
                        centerPos.z), new Vector3(-1, -1, 1), "ui_edge_CSmall");
                break;

            default:
                Debug.LogWarning("AngleTopRight error! " + type);
                break;
        }
    }

    private void CreateAngleDownRight(int type, Vector3 centerPos)
    {
        // Type 1 is at example offset (42.5, -42.5), flipped in both axes. Type 2 is at (-34.5,
        // -42.5) with no flip.
        switch (type)
        {
            case 1: //角大
                CreateGrid(
                    new Vector3(centerPos.x + (gribWide * 0.5f + edgeWide + 0.5f), centerPos.y - (gribLongth * 0.5f + edgeWide + 0.5f),
                        centerPos.z), new Vector3(-1, -1, 1), "ui_edge_CBig");
                break;


            case 2: //角小
                CreateGrid(
                    new Vector3(centerPos.x - (gribWide * 0.5f - 0.5f), centerPos.y - (gribLongth * 0.5f + edgeWide + 0.5f), centerPos.z),
                    new Vector3(1, 1, 1), "ui_edge_CSmall");
                break;

            default:
                Debug.LogWarning("DownRight error! " + type);
                break;
        }
    }

    private void CreateAngleDownLeft(int type, Vector3 centerPos)
    {
        // Type 1 is at (-41.5, -42.5), flipped in y; type 2 is at (-34.5, -42.5), also flipped in
        // y.
        switch (type)
        {
            case 1: //角大
                CreateGrid(
                    new Vector3(centerPos.x - (gribWide * 0.5f + edgeWide - 0.5f), centerPos.y - (gribLongth * 0.5f + edgeWide + 0.5f),
                        centerPos.z), new Vector3(1, -1, 1), "ui_edge_CBig");
                break;


            case 2: //角小
                CreateGrid(
                    new Vector3(centerPos.x - (gribWide * 0.5f - 0.5f), centerPos.y - (gribLongth * 0.5f + edgeWide + 0.5f), centerPos.z),
                    new Vector3(1, -1, 1), "ui_edge_CSmall");
                break;

            default:
                Debug.LogWarning("AngleDownLeft error! " + type);
                break;
        }
    }

    private void CreateGrid(Vector3 pos, Vector3 scale, string nameToId)
    {
        // Each piece is a fresh GridPb instance, so the prefab must carry a tk2dSprite; its frame
        // is looked up by name in that sprite's collection.
        GameObject obj = Instantiate(GridPb) as GameObject;
        // The parent is set before localPosition. In the other order the piece would keep pos as a
        // world position and end up shifted by this object's transform.
        obj.transform.parent = transform;
        obj.transform.localPosition = pos;

        obj.GetComponent<tk2dSprite>().scale = scale;
        obj.GetComponent<tk2dSprite>().spriteId = obj.GetComponent<tk2dSprite>().GetSpriteIdByName(nameToId);
    }
}
