/*
 * Builds the level grid and keeps two parallel ROW×COL tables: MAP holds the solid tile, bomb or
 * item in each cell, and MAP2 holds per-cell planning data. Awake reads the selected stage and
 * mission, computes cell geometry from two corner markers, then loads tab-separated layers from
 * Resources and spawns tiles. Start and every Update rebuild the MAP2 scores. CalcLengthOfBomb
 * measures bomb flames against MAP, destroying crates and chaining other bombs as it goes, and
 * RecheckShouldDatBom searches for an escape route around a cell.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
public class Map : MonoBehaviour
{
    /// <summary>
    /// Board size in cells; every grid array is indexed [row][column], with row 0 at the bottom and
    /// rows growing upward.
    /// </summary>
    public static int COL = 13;
    public static int ROW = 9;
    public static Map I;

    public static float WIDTH;
    public static float HEIGHT;
    /// <summary>
    /// Cell sizes stay -1 until InitMap divides the area between the two POSES markers.
    /// </summary>
    public static float CELL_WIDTH = -1;
    public static float CELL_WIDTH_HALF = -1;
    public static float CELL_HEIGHT = -1;
    public static float CELL_HEIGHT_HALF = -1;
    public static float Z_BOTTOM = -9;
    public static float Z_DELTA = 1;

    public Transform[] POSES;
    public Transform CELLS;

    public UnityEngine.Object CELL_PREFAP;

    /// <summary>
    /// POS is each cell's corner and POS_CENTER its middle, both in this object's local space.
    /// </summary>
    public static Vector3[][] POS;
    public static Vector3[][] POS_CENTER;

    public static Vector3 POINT;
    public static Vector3 POINT_CENTER;

    public static Vector3 D_HALF;
    public static int[][] DATA_BACKGROUND;
    public static int[][] DATA_FORCEGROUND;

    public static int[][] DATA_BLOCK;
    public static int[][] DATA_OBJECT;
    public static int[][] DATA_CHARACTER;

    public Collider2D[] RANGES;
    private static UnityEngine.Object[] ITEM_PREFAP;
    public static MapItem[][] MAP;
    public static MapItem2[][] MAP2;
    public static int STATIC_MAP_INDEX = 0;
    public static int STATIC_MAP_WORLD = 0;

    public MapItem testing;
    /// <summary>
    /// Scratch fields used by CalcMAP2's loops; k is also the loop counter in RecheckShouldDatBom,
    /// so neither loop may run inside the other.
    /// </summary>
    private static int k;
    private static int r;
    private static int c;
    private static Vec2 vec;
    private static int random;
    private static int count;
    private static bool count_but_can_exist;
    public Camera cam;
    private GUIStyle style = new GUIStyle();

    void Awake()
    {
        STATIC_MAP_WORLD = SelectLevelStage.STATIC_SELECTED_STAGE.Get();
        // Missions are numbered from 1, so the index used for the map folder starts at 0.
        STATIC_MAP_INDEX = SelectLevelStage.STATIC_SELECTED_MISSION.Get() - 1;
        Debug.Log("Loading: " + STATIC_MAP_WORLD + "-" + STATIC_MAP_INDEX);
        I = this;
        InitMap();
        LoadMap("Map/" + STATIC_MAP_WORLD + "/" + STATIC_MAP_INDEX);

    }
    void Start()
    {
        CalcMAP2();
    }

    void Update()
    {
        // Scores are rebuilt every frame so they track the current board and player.
        CalcMAP2();
    }

    static void InitMap()
    {
        ITEM_PREFAP = new UnityEngine.Object[1000];
        // Board size is the local offset from POSES[0] to POSES[1]; for example, a width of 6.5
        // over 13 columns gives a CELL_WIDTH of 0.5.
        WIDTH = I.POSES[1].localPosition.x - I.POSES[0].localPosition.x;
        HEIGHT = I.POSES[1].localPosition.y - I.POSES[0].localPosition.y;


        CELL_WIDTH = WIDTH / COL;
        CELL_WIDTH_HALF = CELL_WIDTH / 2;
        CELL_HEIGHT = HEIGHT / ROW;
        CELL_HEIGHT_HALF = CELL_HEIGHT / 2;

        D_HALF = new Vector3(CELL_WIDTH_HALF, CELL_HEIGHT_HALF, 0);

        POINT = new Vector3(I.POSES[0].localPosition.x, I.POSES[0].localPosition.y, Z_BOTTOM);
        POINT_CENTER = POINT + D_HALF;
        POS = new Vector3[ROW][];
        POS_CENTER = new Vector3[ROW][];
        MAP = new MapItem[ROW][];
        MAP2 = new MapItem2[ROW][];
        for (int i = 0; i < ROW; i++)
        {
            MAP[i] = new MapItem[COL];
            MAP2[i] = new MapItem2[COL];
            POS[i] = new Vector3[COL];
            POS_CENTER[i] = new Vector3[COL];
            for (int j = 0; j < COL; j++)
            {
                // POINT already carries Z_BOTTOM, so a cell's z is 2 * Z_BOTTOM + Z_DELTA * row:
                // -18 on row 0 up to -10 on row 8, one unit further along z per row.
                POS[i][j] = POINT + new Vector3(j * CELL_WIDTH, i * CELL_HEIGHT, Z_BOTTOM + Z_DELTA * i);
                POS_CENTER[i][j] = POS[i][j] + D_HALF;
            }
        }
    }

    /// <summary>
    /// Spawns one Cell per grid square under a child object per row and tags each with its [row,
    /// column]; it reads POS_CENTER, so InitMap must have run first.
    /// </summary>
    public static void CreateCells()
    {
        for (int i = 0; i < ROW; i++)
        {
            GameObject line = new GameObject();
            line.transform.parent = I.CELLS;
            line.transform.localPosition = Vector3.zero;
            line.transform.localScale = Vector3.one;
            line.name = "line " + i;

            for (int j = 0; j < COL; j++)
            {
                GameObject a = Instantiate(I.CELL_PREFAP) as GameObject;
                a.transform.parent = line.transform;
                a.transform.localScale = Vector3.one;
                a.transform.localPosition = POS_CENTER[i][j];
                Cell c = a.GetComponent<Cell>();
                c.POS = new Vec2(i, j);
            }
        }
    }

    static void LoadMap(string path)
    {
        // Every background id is spawned, including 0; in the object, block and foreground layers,
        // 0 means empty.
        DATA_BACKGROUND = loadfiledata(path + "/bg");
        DATA_FORCEGROUND = loadfiledata(path + "/fg");
        DATA_BLOCK = loadfiledata(path + "/block");
        DATA_OBJECT = loadfiledata(path + "/object");

        //LOAD MAP BOX
        for (int i = 0; i < ROW; i++)
        {
            for (int j = 0; j < COL; j++)
            {
                MAP2[i][j] = new MapItem2();
                //Load background
                AddATile(DATA_BACKGROUND[i][j], i, j, true, 5);

                //Them object chet (chuoi bom, pocky,...)
                if (DATA_OBJECT[i][j] != 0 && DATA_BLOCK[i][j] == 0)
                {
                    // Objects are merged into the block layer so they are spawned and tracked in
                    // MAP like blocks; where both layers have a tile, the block is kept and the
                    // clash is only logged.
                    DATA_BLOCK[i][j] = DATA_OBJECT[i][j];
                }
                else if (DATA_OBJECT[i][j] != 0 && DATA_BLOCK[i][j] != 0)
                {
                    Debug.Log("ngu nhu bo: (" + i + "," + j + ") (" + DATA_OBJECT[i][j] + "+" + DATA_BLOCK[i][j] + ")");
                }

                //Them block
                if (DATA_BLOCK[i][j] != 0)
                {
                    MAP[i][j] = AddATile(DATA_BLOCK[i][j], i, j, false);
                    MAP[i][j].POS = new Vec2(i, j);
                    // Indestructible tiles lock their planning cell. CalcMAP2 never clears IS_LOCK
                    // and skips locked cells, although its reset sets their SCORE back to 0.
                    if (!MAP[i][j].isDestroy)
                    {
                        MAP2[i][j].IS_LOCK = true;
                        MAP2[i][j].SCORE = -1000;
						if(i==0 && j==2)
						{
							I.testing=MAP[i][j];
						}
                    }
                }
                else
                {
                    MAP[i][j] = null;
                }

                if (DATA_FORCEGROUND[i][j] > 0)
                {
                    // Foreground tiles are drawn one cell height above their cell and are not
                    // stored in MAP, so the grid checks here ignore them.
                    AddATile_nocnha(DATA_FORCEGROUND[i][j], i, j, 0);
                }

            }
        }

        // Characters come from a separate layer, which PlayerManger reads after all tiles exist.
        PlayerManger.LoadMap(path + "/c");
    }

    public static int[][] loadfiledata(string str)
    {
        // Files list the top row first, so line i fills row ROW - 1 - i: with ROW 9, the first
        // line becomes row 8.
        TextAsset aData = Resources.Load(str) as TextAsset;
        string[] line = aData.text.Split('\n');
        int[][] result = new int[ROW][];
        int row = 0;
        for (int i = 0; i < ROW; i++)
        {
            row = ROW - 1 - i;
            string[] tmp = line[i].Split('\t');
            result[row] = new int[COL];
            for (int j = 0; j < COL; j++)
            {
                // Each line needs at least COL tab-separated integers and the file at least ROW
                // lines, or parsing throws.
                result[row][j] = int.Parse(tmp[j]);
            }
        }
        return result;
    }

    public static void LoadBackGround()
    {

    }

    static void AddATile_nocnha(int index, int row, int col, float z)
    {
        GameObject a = Instantiate(GetItemPrefap(index)) as GameObject;
        a.transform.parent = I.transform;
        a.transform.localScale = Vector3.one;
        a.transform.localPosition = new Vector3(POS_CENTER[row][col].x, POS_CENTER[row][col].y + CELL_HEIGHT, POS_CENTER[row][col].z +z);
    }
    static MapItem AddATile(int index, int row, int col, bool is_background, float z = 0)
    {
        GameObject a = Instantiate(GetItemPrefap(index)) as GameObject;
        a.transform.parent = I.transform;
        a.transform.localScale = Vector3.one;
        a.transform.localPosition = new Vector3(POS_CENTER[row][col].x, POS_CENTER[row][col].y, POS_CENTER[row][col].z + z);
        return a.GetComponent<MapItem>();
    }

    /// <summary>
    /// Prefabs are cached per id for the current world, and ids must be below 1000. The cache is
    /// rebuilt in InitMap, and a missing prefab logs its path and returns null.
    /// </summary>
    public static UnityEngine.Object GetItemPrefap(int id)
    {
        if (ITEM_PREFAP[id] == null)
        {
            ITEM_PREFAP[id] = Resources.Load("MapItem/" + STATIC_MAP_WORLD + "/" + id);
        }
        if (ITEM_PREFAP[id] != null)
        {
            return ITEM_PREFAP[id];
        }
        else
        {
            Debug.LogError("MapItem/" + STATIC_MAP_WORLD + "/" + id);
            return null;
        }
    }

    public static bool Is_Inside(Vec2 v)
    {
        if (v.R < 0 || v.R >= ROW)
            return false;
        if (v.C < 0 || v.C >= COL)
            return false;
        return true;
    }

    public static bool Is_Inside(int r, int c)
    {
        if (r < 0 || r >= ROW)
            return false;
        if (c < 0 || c >= COL)
            return false;
        return true;
    }

    /// <summary>
    /// Passable means empty or holding a pickup item. Indices are not range-checked, so callers
    /// test Is_Inside first.
    /// </summary>
    public static bool Is_CrossAble(int r, int c)
    {
        if (MAP[r][c] == null)
            return true;
        if (MAP[r][c].iItem != GameItemType.NONE)
            return true;
        return false;
    }
    public static bool Is_CrossAble(Vec2 v)
    {
        if (MAP[v.R][v.C] == null)
            return true;
        if (MAP[v.R][v.C].iItem != GameItemType.NONE)
            return true;
        return false;
    }

    public static void CheckAndCountNumMAP()
    {
        int a = 0;
        for (int i = 0; i < ROW; i++)
            for (int j = 0; j < COL; j++)
                if (MAP[i][j] != null)
                    a++;
        Debug.Log(a);

    }
    /// <summary>
    /// Walks outward up to strength cells in each direction and returns the flame reach as (up,
    /// down, left, right) in (x, y, z, w). Empty or crossable cells extend the reach, and a solid
    /// wall stops it before its own cell. A destructible tile is included, destroyed and ends the
    /// scan, and another bomb is included and triggered. Example: strength 3 with an empty cell and
    /// then a crate above gives x = 2 and removes the crate.
    /// </summary>
    public static Vector4 CalcLengthOfBomb(int r, int c, int strength, BoomSet bomset)
    {
        Vector4 result = Vector4.zero;
        int r0, c0, i;

        for (i = 1; i <= strength; i++)
        {
            r0 = r + i;
            if (r0 >= ROW)
                break;
            if (MAP[r0][c] == null)
                result.x = i;
            else if (!MAP[r0][c].isCross)
            {
                if (MAP[r0][c].isDestroy)
                {
                    result.x = i;
                    DestroyItem(r0, c);
                    break;
                }
                else if (MAP[r0][c].isBomb)
                {
                    result.x = i; BoomSet m_boomset = MAP[r0][c].GetComponent<BoomSet>();
                    // The bomb whose flame set this one off is passed over without being triggered
                    // again, and the scan continues beyond it.
                    if (bomset.MY_PARENT == m_boomset) continue;
                    // Boom waits briefly and ignores repeat calls, so two flames reaching one bomb
                    // detonate it only once.
                    MAP[r0][c].Boom(bomset);
                }
                break;
            }
            else
                result.x = i;
        }

        //bottom
        for (i = 1; i <= strength; i++)
        {
            r0 = r - i;
            if (r0 < 0)
                break;
            if (MAP[r0][c] == null)
                result.y = i;
            else if (!MAP[r0][c].isCross)
            {
                if (MAP[r0][c].isDestroy)
                {
                    result.y = i;
                    DestroyItem(r0, c);
                    break;
                }
                else if (MAP[r0][c].isBomb)
                {
                    result.y = i; BoomSet m_boomset = MAP[r0][c].GetComponent<BoomSet>();
                    if (bomset.MY_PARENT == m_boomset) continue;
                    MAP[r0][c].Boom(bomset);
                }
                break;
            }
            else
                result.y = i;
        }


        //left
        for (i = 1; i <= strength; i++)
        {
            c0 = c - i;
            if (c0 < 0)
                break;
            if (MAP[r][c0] == null)
                result.z = i;
            else if (!MAP[r][c0].isCross)
            {
                if (MAP[r][c0].isDestroy)
                {
                    result.z = i;
                    DestroyItem(r, c0);
                    break;
                }
                else if (MAP[r][c0].isBomb)
                {
                    result.z = i; BoomSet m_boomset = MAP[r][c0].GetComponent<BoomSet>();
                    if (bomset.MY_PARENT == m_boomset) continue;
                    MAP[r][c0].Boom(bomset);
                }
                break;
            }
            else
                result.z = i;
        }
        //right
        for (i = 1; i <= strength; i++)
        {
            c0 = c + i;
            if (c0 >= COL)
                break;
            if (MAP[r][c0] == null)
                result.w = i;
            else if (!MAP[r][c0].isCross)
            {
                if (MAP[r][c0].isDestroy)
                {
                    result.w = i;
                    DestroyItem(r, c0);
                    break;
                }
                else if (MAP[r][c0].isBomb)
                {
                    result.w = i; BoomSet m_boomset = MAP[r][c0].GetComponent<BoomSet>();
                    if (bomset.MY_PARENT == m_boomset) continue;
                    MAP[r][c0].Boom(bomset);
                }
                break;
            }
            else
                result.w = i;
        }
        return result;
    }

    private static void DestroyItem(int r, int c)
    {
        // Tiles still in their spawn grace period survive, but the flame has already counted the
        // cell and stops there.
        if (!MAP[r][c].is_can_destroy_byboom)
        {
            return;
        }
        // The type is read before removal, and only plain blocks may drop a pickup. The cell is
        // cleared first because AddItem places only into an empty cell.
        GameItemType item = MAP[r][c].iItem;
        MAP[r][c].Exposion();
        MAP[r][c] = null;
        if (item == GameItemType.NONE)
        {
            ItemManager.I.AddItem(new Vec2(r, c));
        }
    }

    public static void ShowMap2()
    {
        string a = string.Empty;
        for (int i = ROW - 1; i >= 0; i--)
        {
            for (int j = 0; j < COL; j++)
            {
                a += MAP2[i][j].SCORE + "\t";
            }
            a += "\r\n";
        }
        Debug.Log(a);
    }

    public static void ShowMap2_bool()
    {
        string a = "shoulđatbom:\r\n";
        for (int i = ROW - 1; i >= 0; i--)
        {
            for (int j = 0; j < COL; j++)
            {
                if (MAP2[i][j].SHOULD_DATBOM)
                {
                    a += "1\t";
                }
                else
                {
                    a += "0\t";

                }
            }
            a += "\r\n";
        }

        a += "islock:\r\n";
        for (int i = ROW - 1; i >= 0; i--)
        {
            for (int j = 0; j < COL; j++)
            {
                if (MAP2[i][j].IS_LOCK)
                {
                    a += "1\t";
                }
                else
                {
                    a += "0\t";

                }
            }
            a += "\r\n";
        }
        Debug.Log(a);
    }

    /// <summary>
    /// Rebuilds MAP2 in three passes: clear every cell's danger, bomb hint and score; let
    /// BoomManager mark its data; then score each unlocked cell before PlayerManger reads the
    /// result.
    /// </summary>
    public static void CalcMAP2()
    {
        MapItem2 a;
        for (int i = 0; i < ROW; i++)
        {
            for (int j = 0; j < COL; j++)
            {
                a = MAP2[i][j];
                a.IS_DANGEROUS = false;
                a.SHOULD_DATBOM = false;
                a.SCORE = 0;
            }
        }
        BoomManager.CalcMAP2();
        for (int i = 0; i < ROW; i++)
        {
            for (int j = 0; j < COL; j++)
            {
                count = 0;
                count_but_can_exist = false;
                a = MAP2[i][j];

                if (a.IS_LOCK)
                    continue;

                // Danger and a bomb on the cell set the base score rather than adding to it, so a
                // bomb cell starts at -1664 whatever its danger.
                if (a.IS_DANGEROUS)
                {
                    a.SCORE = -264;
                }
                if (MAP[i][j] != null && MAP[i][j].isBomb)
                {
                    a.SCORE = -1664;
                }
                if (TControl.MY_PLAYER.POS.R == i && TControl.MY_PLAYER.POS.C == j && TControl.MY_PLAYER.STAGE == EntityStage.DYING)
                {
                    a.SCORE += 100;
                }

                for (k = 0; k < 4; k++)
                {
                    r = i + BoomManager.D_X[k];
                    c = j + BoomManager.D_Y[k];
                    // Off-board neighbours count as blocked sides, like indestructible tiles.
                    if (!Is_Inside(r, c))
                    {
                        count++;
                    }
                    else
                    {
                        if (MAP[r][c] != null)
                        {
                            if (!MAP[r][c].isDestroy)
                            {
                                count++;
                            }
                            else if (MAP[r][c].iItem == GameItemType.NONE)
                            {
                                a.SCORE += 12;
                                count++;
                                MAP2[i][j].SHOULD_DATBOM = true;
                            }
                            else
                            {
                                a.SCORE += 12;
                            }


                            if (MAP[r][c].isBomb)
                            {
                                a.SCORE -= 35;
                            }
                        }
                        else
                        {
                            if (a.IS_DANGEROUS)
                            {
                                a.SCORE += 1;
                            }

                            // An empty but dangerous neighbour counts as blocked, while
                            // count_but_can_exist records that this side could open later.
                            if (MAP2[r][c].IS_DANGEROUS)
                            {
                                count++;
                                count_but_can_exist = true;

                            }
                        }
                        // Cells next to the player gain 60, and if the player is moving they are
                        // also marked for a bomb.
                        if (TControl.MY_PLAYER.POS.R == r && TControl.MY_PLAYER.POS.C == c)
                        {
                            if (TControl.MY_PLAYER.STAGE == EntityStage.MOVING)
                            {
                                MAP2[i][j].SHOULD_DATBOM = true;
                            }
                            a.SCORE += 60;
                        }
                    }

                }
                // An occupied cell loses 200. An item on it nets +200, and a bomb on it loses
                // another 35 and clears the bomb hint.
                if (MAP[i][j] != null)
                {
                    a.SCORE -= 200;
                    if (MAP[i][j].iItem != GameItemType.NONE)
                    {
                        a.SCORE += 400;
                    }
                    else if (MAP[i][j].isBomb)
                    {
                        a.SCORE -= 35;
                        a.SHOULD_DATBOM = false;
                    }
                }

                // Three blocked sides cost 6, and all four cost 296 in total, with 145 back if any
                // side was only dangerous. Example: a safe empty cell walled on three sides with a
                // plain crate on the fourth scores 12 - 6 - 290 = -284.
                if (count >= 3)
                {
                    a.SCORE -= 6;
                    if (count >= 4)
                    {
                        a.SCORE -= 290;
                        if (count_but_can_exist)
                        {
                            a.SCORE += 145;
                        }
                    }
                }
                MAP2[i][j] = a;
            }
        }
        PlayerManger.CalcMAP2();
    }

    /// <summary>
    /// Tells whether a flame of the given length from (i, j) leaves an escape. From each passable
    /// neighbour, a depth-first walk through passable cells succeeds on reaching a cell at
    /// Manhattan distance length or more, or any cell outside both row i and column j. Example:
    /// from (4, 6) with length 3, stepping to (5, 6) and then (5, 7) succeeds because (5, 7) shares
    /// neither row nor column.
    /// </summary>
    public static bool RecheckShouldDatBom(MapItem m, MapItem2 m2, int i, int j, int length)
    {
        List<int> cell_list = new List<int>();
        for (k = 0; k < 4; k++)
        {
            int r = i + BoomManager.D_X[k];
            int c = j + BoomManager.D_Y[k];
            if (Is_Inside(r, c) && Is_CrossAble(r, c))
            {
                if (checkCellRecursive(r, c, length, i, j, cell_list))
                {
                    return true;
                }
            }

        }
        return false;
    }

    static bool checkCellRecursive(int r1, int c1, int length, int r0, int c0, List<int> LIST)
    {
        if (Mathf.Abs(r1 - r0) + Mathf.Abs(c1 - c0) >= length)
        {
            return true;
        }
        if (r1 != r0 && c1 != c0)
        {
            return true;
        }
        // Visited cells are stored as r * COL + c, so (5, 7) is 72. The list is shared across all
        // branches and all four starting neighbours, so no cell is explored twice.
        LIST.Add(r1 * COL + c1);
        for (int i = 0; i < 4; i++)
        {
            int r2 = r1 + BoomManager.D_X[i];
            int c2 = c1 + BoomManager.D_Y[i];
            if (Is_Inside(r2, c2) && Is_CrossAble(r2, c2) && !LIST.Contains(r2 * COL + c2))
            {
                if (checkCellRecursive(r2, c2, length, r0, c0, LIST))
                {
                    return true;
                }
            }
        }
        return false;
    }

    #region oldcode

    /// <summary>
    /// Moves a pushable tile one step along direction when the cell beyond it is on the board and
    /// empty; MAP is updated at once while the sprite slides over at speed 50.
    /// </summary>
    public static void Push(Vec2 from, TDirection direction)
    {
        Vec2 from2 = from + GamePlay.DIRECTION_INT[(int)direction];
        if (Is_Inside(from2) && MAP[from2.R][from2.C] != null && MAP[from2.R][from2.C].isPush)
        {
            Vec2 from3 = from2 + GamePlay.DIRECTION_INT[(int)direction];
            if (Is_Inside(from3) && MAP[from3.R][from3.C] == null)
            {
                MAP[from3.R][from3.C] = MAP[from2.R][from2.C];
                MAP[from2.R][from2.C] = null;
                iTween.MoveTo(MAP[from3.R][from3.C].gameObject, iTween.Hash("position", Map.POS_CENTER[from3.R][from3.C], "islocal", true, "speed", 50, "easetype", iTween.EaseType.linear));
            }
        }
    }

    public static List<Vec2> FindASafePath(Vec2 from, Vec2 to)
    {
        List<Vec2> result = new List<Vec2>();
        result.Add(MAP[from.R][from.C].POS);

        Vec2 direct = new Vec2();
        direct.R = (to.R > from.R) ? (1) : (-1);
        direct.C = (to.C > from.C) ? (1) : (-1);
        while (true)
        {
            break;
        }
        return null;
    }
    #endregion
}
