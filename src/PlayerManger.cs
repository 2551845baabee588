/*
 * Spawns a level's entities from a map text asset and tracks the enemies. LoadMap reads header
 * lines into MapEntityInfo entries, then a grid whose cell values point back into that list, then
 * hands each entry to AddMyPlayer, AddAMonster or AddAHero. Prefabs are cached after their first
 * Resources load. ENEMY_LIST feeds CalcMAP2, which drops destroyed entries and scores the cells of
 * dying ones.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerManger : MonoBehaviour
{
    #region == STATIC ==
    /// <summary>
    /// Cache slots are indexed by prefab number, so hero and monster numbers must stay between 0
    /// and 49.
    /// </summary>
    public static UnityEngine.Object[] HERO_PREFAB = new UnityEngine.Object[50];
    public static int STATIC_MY_MAN_INDEX = 0;
    public static UnityEngine.Object[] MONSTER_PREFAB = new UnityEngine.Object[50];
    /// <summary>
    /// Static, so it survives scene loads; entries whose objects were destroyed compare equal to
    /// null through Unity's overloaded equality, which CalcMAP2 uses to prune them.
    /// </summary>
    public static List<Entity> ENEMY_LIST = new List<Entity>();
    #endregion
    public static PlayerManger I;

    public static PlayerManger Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = GameObject.FindObjectOfType<PlayerManger>();
            }
            return mInstance;
        }
        set
        {
            mInstance = value;
        }
    }
    #region SINGLETON PATTERN
    private static PlayerManger mInstance;
    #endregion

    void Awake()
    {
        I = this;
    }
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public static void AddMyPlayer(int index, int r, int c)
    {
        // Instantiate runs Awake on the active copy at once, so MyPlayer.I points at this object.
        // It is also registered as TControl.MY_PLAYER, which AddAHero later reads back.
        GameObject player_obj = Instantiate(GetHeroObject(index)) as GameObject;
        player_obj.transform.parent = Instance.transform;
        player_obj.transform.localScale = Vector3.one;

        player_obj.transform.localPosition = Map.POS_CENTER[r][c];

        TControl.MY_PLAYER = player_obj.GetComponent<MyPlayer>();
        TControl.MY_PLAYER.POS = new Vec2(r, c);

        player_obj.layer = LayerMask.NameToLayer("player");
        player_obj.tag = "player";

    }
    public static void AddAMonster(MapEntityInfo info)
    {
        // A monster with no path cells is never spawned, because its first path cell is the spawn
        // point.
        if (info.PATH.Count > 0)
        {
            GameObject monster = Instantiate(GetMonsterObject(info.INDEX)) as GameObject;
            monster.transform.parent = Instance.transform;
            monster.transform.localScale = Vector3.one;

            var cell_0 = info.PATH[0];
            monster.transform.localPosition = Map.POS_CENTER[cell_0.R][cell_0.C];

            var m_script = monster.GetComponent<Monster>();
            m_script.TYPE = (MonsterType)info.LEVEL;
            m_script.SetPath(info.PATH);
            m_script.ST_MONSTER_AI = info.ST_MONSTER_AI;
            monster.layer = LayerMask.NameToLayer("enemy");
            monster.tag = "enemy";

            ENEMY_LIST.Add(m_script);
        }
    }

    public static void AddAHero(MapEntityInfo info)
    {

        st_hero sthero = st_heroTable.getst_heroByID(info.INDEX);
        GameObject player_obj = Instantiate(GetHeroObject(info.INDEX)) as GameObject;
        player_obj.transform.parent = Instance.transform;
        player_obj.transform.localScale = Vector3.one;

        Vec2 player_r_c = info.POS;
        player_obj.transform.localPosition = Map.POS_CENTER[player_r_c.R][player_r_c.C];
        // A rival hero reuses the player prefab: MyPlayer is swapped for Boss, and the player2
        // layer and tag make MyPlayer treat it as an opponent. The copy's Awake took MyPlayer.I, so
        // it goes back to the player.
        Destroy(player_obj.GetComponent<MyPlayer>());
        MyPlayer.I = TControl.MY_PLAYER;
        player_obj.AddComponent<Boss>();
        Boss boss = player_obj.GetComponent<Boss>();
        boss.POS = info.POS;
        boss.TARGET = boss.POS;
        player_obj.layer = LayerMask.NameToLayer("player2");
        player_obj.tag = "player2";

        ENEMY_LIST.Add(boss);

        // The boom index is random over the boom table; integer Random.Range excludes the upper
        // bound, so with 4 booms it picks 0 to 3. The rival also gets a kim bonus of 2.
        boss.INFO = new PlayerInfo(sthero.id, UnityEngine.Random.Range(0, st_boomTable.I.VALUE.Count), 2);
    }

    /// <summary>
    /// A failed load is logged and returns null without being cached, so the next call tries
    /// Resources again.
    /// </summary>
    public static Object GetHeroObject(int index)
    {
        if (HERO_PREFAB[index] == null)
        {
            HERO_PREFAB[index] = Resources.Load("Characters/" + index);
        }
        if (HERO_PREFAB[index] == null)
        {
            Debug.Log("khong tim thay hero: " + "Characters/" + index);
        }
        return HERO_PREFAB[index];
    }
    public static Object GetMonsterObject(int index)
    {
        if (MONSTER_PREFAB[index] == null)
        {
            MONSTER_PREFAB[index] = Resources.Load("Monsters/" + index);

        }
        if (MONSTER_PREFAB[index] == null)
        {
            Debug.Log("khong tim thay monster: " + "Monsters/" + index);
        }
        return MONSTER_PREFAB[index];
    }

    /// <summary>
    /// Header lines come first, one entity per line, tab separated: PLAYER, or ENEMY with MONSTER
    /// or HERO, LEVEL1 or LEVEL2 (anything else is level 0), and INDEX followed by the prefab
    /// number. A line starting with MAP ends the header, and the next Map.ROW lines hold Map.COL
    /// numbers each.
    /// </summary>
    public static void LoadMap(string path)
    {
        List<MapEntityInfo> map_infos = new List<MapEntityInfo>();
        TextAsset data = Resources.Load(path) as TextAsset;
        string[] split_lines = data.text.Split(new char[] { '\n' });
        //PLAYER		MONSTER		LEVEL1	INDEX0
        int end_character = 0;
        MapEntityInfo entity_info = new MapEntityInfo(EntityType.PLAYER);
        for (int i = 0; i < split_lines.Length; i++)
        {
            string[] fields = split_lines[i].Split(new char[] { '\t' });
            switch (fields[0])
            {
                case "PLAYER":
                    map_infos.Add(new MapEntityInfo(EntityType.PLAYER));
                    break;
                case "ENEMY":
                    if (fields[1] == "MONSTER")
                    {
                        entity_info = new MapEntityInfo(EntityType.MONSTER);
                        entity_info.PATH_TEMP = new Dictionary<int, Vec2>();
                    }
                    else if (fields[1] == "HERO")
                    {
                        entity_info = new MapEntityInfo(EntityType.HERO);
                    }
                    int level = 0;
                    if (fields[2] == "LEVEL1")
                    {
                        level = 1;
                    }
                    else if (fields[2] == "LEVEL2")
                    {
                        level = 2;
                    }
                    entity_info.LEVEL = level;
                    if (entity_info.TYPE == EntityType.MONSTER)
                    {
                        entity_info.ST_MONSTER_AI = st_monster_aiTable.getst_monster_aiByID(entity_info.LEVEL);
                    }
                    entity_info.INDEX = int.Parse(fields[3].Replace("INDEX", string.Empty));
                    map_infos.Add(entity_info);
                    break;
                case "MAP":
                    end_character = i + 1;
                    if (end_character != map_infos.Count + 1)
                    {
                        Debug.LogError("khong load dc map character");
                    }
                    break;
            }

        }
        if (end_character == 0)
        {
            Debug.LogError("ko load dc ffile c: " + path);
        }
        //load map
        //row -> //r-> tung dong 1
        //col -> c tung cot
        int[][] map = new int[Map.ROW][];
        int row = 0;
        for (int i = 0; i < Map.ROW; i++)
        {
            // File rows run top to bottom while row indices count from the bottom: with 11 rows,
            // the first grid line fills row 10.
            row = Map.ROW - 1 - i;
            string[] fields = split_lines[i + end_character].Split(new char[] { '\t' });

            map[row] = new int[Map.COL];
            for (int j = 0; j < Map.COL; j++)
            {
                map[row][j] = int.Parse(fields[j]);
                if (map[row][j] == 0)
                {
                    //cell ko xac dinh
                    continue;
                }

                // A cell holds the entity's header position times ten plus a path step: 23 means
                // header entity 2, step 3, and 0 marks an empty cell.
                int value_char = map[row][j] / 10;
                int value_path = map[row][j] % 10;
                if (value_char >= 0)
                {
                    if (value_char >= map_infos.Count)
                    {
                        Debug.Log("MAP NAY BI LOI: " + Map.STATIC_MAP_WORLD + " " + Map.STATIC_MAP_INDEX);
                    }
                    if (map_infos[value_char] != null)
                    {
                        switch (map_infos[value_char].TYPE)
                        {
                            case EntityType.MONSTER:
                                // Each step must appear only once per monster, because
                                // Dictionary.Add throws on a repeated key.
                                map_infos[value_char].PATH_TEMP.Add(value_path, new Vec2(row, j));
                                break;
                            case EntityType.HERO:
                                // A hero has no path; if several cells name it, the last one read
                                // sets its position.
                                map_infos[value_char].POS = new Vec2(row, j);
                                break;
                            case EntityType.PLAYER:
                                // Only a cell holding exactly 1 sets the player's position, and
                                // that value decodes to entity 0, so the PLAYER line must be the
                                // first header line.
                                if (map[row][j] == 1)
                                {
                                    map_infos[value_char].POS = new Vec2(row, j);
                                }
                                break;
                        }
                    }
                }
            }
        }
        for (int i = 0; i < map_infos.Count; i++)
        {
            // Spawning happens after the whole grid is read, in header order; monster paths are
            // built from the collected steps just before each spawn.
            switch (map_infos[i].TYPE)
            {
                case EntityType.MONSTER:

                    map_infos[i].CalcPathFromPathTemp();
                    AddAMonster(map_infos[i]);
                    break;
                case EntityType.HERO:
                    AddAHero(map_infos[i]);

                    break;
                case EntityType.PLAYER:
                    // The player's prefab comes from the saved hero selection, not from the
                    // header.
                    STATIC_MY_MAN_INDEX = Inventory.SELECTED_HERO_ID.Get();
                    AddMyPlayer(STATIC_MY_MAN_INDEX, map_infos[i].POS.R, map_infos[i].POS.C);
                    break;
            }
        }
    }

    #region == CALC ==

    /// <summary>
    /// Stepping i back after RemoveAt re-examines the element that slid into the freed slot: for
    /// [A, null, B], removing at 1 goes back so B is checked at 1. Each call adds 70 again to the
    /// MAP2 cell of every enemy still dying.
    /// </summary>
    public static void CalcMAP2()
    {
        for (int i = 0; i < ENEMY_LIST.Count; i++)
        {
            if (ENEMY_LIST[i] == null)
            {
                ENEMY_LIST.RemoveAt(i);
                --i;
            }
            else
            {
                if (ENEMY_LIST[i].STAGE == EntityStage.DYING)
                {
                    Map.MAP2[ENEMY_LIST[i].POS.R][ENEMY_LIST[i].POS.C].SCORE += 70;
                }
            }
        }
    }
    #endregion
}
