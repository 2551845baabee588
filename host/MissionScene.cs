/*
 * Registers the mission scene under both spellings of its name, plus the prefab factories that
 * mission scripts load by path, all built through Builder with colliders sized from one grid cell.
 * Build creates the scene's objects in the order their Awake calls rely on and places the map's
 * edge ranges from the grid size. Tile, Character and Bomb make the map pieces, and one TWWin
 * factory serves as both the win and the lose board. Show prints the live grid and hero state for
 * the `show` command.
 */
using System.Reflection;
using System.Text;
using UnityEngine;

/// <summary>
/// What the Unity editor would have held: the GamePlay scene (also registered as "Gameplay"), the mission prefabs (map items, characters, monsters, bombs, items) and the win, lose and in-game settings boards.
/// </summary>
public static class MissionScene
{
    /// <summary>One grid cell in world units (BoomSet.explode spaces its flames so); a bomb is scaled by 160 when placed.</summary>
    public const float CellW = 36.92f, CellH = 33.88f, BombScale = 160;

    public static void Register()
    {
        Engine.RegisterScene("GamePlay", Build);
        Engine.RegisterScene("Gameplay", Build);
        // Under each of five first path segments, kinds 1 to 4 map onto Tile's cross, destroy and
        // push flags; only kind 1 is crossable.
        for (int w = 0; w < 5; w++)
        {
            Engine.RegisterPrefab("MapItem/" + w + "/1", () => Tile(true, false, false).gameObject);  // ground
            Engine.RegisterPrefab("MapItem/" + w + "/2", () => Tile(false, false, false).gameObject); // wall
            Engine.RegisterPrefab("MapItem/" + w + "/3", () => Tile(false, true, false).gameObject);  // crate
            Engine.RegisterPrefab("MapItem/" + w + "/4", () => Tile(false, false, true).gameObject);  // pushable block
        }
        for (int i = 0; i < 5; i++) Engine.RegisterPrefab("Characters/" + i, Character<MyPlayer>);
        for (int i = 0; i < 3; i++) Engine.RegisterPrefab("Monsters/" + i, Character<Monster>);
        for (int i = 0; i < 7; i++) Engine.RegisterPrefab("Boom/boom" + i, Bomb);
        foreach (int id in ItemManager.usingitems)
        {
            GameItemType type = (GameItemType)id;
            // An item is a destroyable tile carrying its item type; its trigger collider reports
            // overlaps instead of blocking movement.
            Engine.RegisterPrefab("GamePlay/Items/" + id, () =>
            {
                MapItem item = Tile(false, true, false);
                item.iItem = type;
                item.GetComponent<BoxCollider2D>().isTrigger = true;
                return item.gameObject;
            });
        }
        Engine.RegisterPrefab("TWWin", () => EndBoard("TWWin"));
        Engine.RegisterPrefab("TWLose", () => EndBoard("TWLose"));
        Engine.RegisterPrefab("TWSettingInGame", () => Builder.Make<TWSettingInGame>().gameObject);
    }

    /// <summary>Creation order is Awake order: PlayerManger before Map (Map's Awake spawns the characters), GameUI after Map (its Start reads the hero's).</summary>
    static void Build()
    {
        Scenes.Common();
        GamePlay play = Builder.Make<GamePlay>();
        play.oPausePanel.AddComponent<PausePanel>();
        // Parked at x -1000; Show prints this x, so the output reveals whether the panel has been
        // moved.
        play.oPausePanel.transform.localPosition = new Vector3(-1000, 0, 0);
        Builder.Make<PlayerManger>();
        Builder.Make<BoomManager>();
        Builder.Make<ItemManager>();
        Builder.Make<EffectManager>();
        // Two POSES children and four RANGES colliders, requested as name/count pairs for
        // Builder.Fill.
        Map map = Builder.Make<Map>(null, "POSES", 2, "RANGES", 4);
        // w and h are the grid's size in world units; for example, 10 columns give w = 369.2.
        // POSES[0] stays at the origin and POSES[1] marks the far corner.
        float w = Map.COL * CellW, h = Map.ROW * CellH;
        map.POSES[1].localPosition = new Vector3(w, h, 0);
        // Centres sit half a cell outside the top, right, bottom and left edges, in that order.
        Vector3[] centres = { new Vector3(w / 2, h + CellH / 2), new Vector3(w + CellW / 2, h / 2), new Vector3(w / 2, -CellH / 2), new Vector3(-CellW / 2, h / 2) };
        for (int i = 0; i < 4; i++)
        {
            map.RANGES[i].transform.localPosition = centres[i];
            ((BoxCollider2D)map.RANGES[i]).size = i % 2 == 0 ? new Vector2(w, CellH) : new Vector2(CellW, h);
        }
        Builder.Make<GameUI>();
        TControl control = Builder.Make<TControl>();
        // Screen point (150, 150); the `hold` command presses here and drags out from it.
        Builder.Make<TJoyStick>(control.transform).transform.position = new Vector3(150, 150, 0);
    }

    /// <summary>The win board, also the lose board; a star is lit while its image has a sprite.</summary>
    static GameObject EndBoard(string name)
    {
        TWWin board = Builder.Make<TWWin>(null, "IMAGE_STARS", 3);
        // Both boards are TWWin, so only this name (printed by Show without "(Clone)") tells them
        // apart.
        board.name = name;
        // Every star starts with a sprite, so a fresh board counts three of three until a sprite
        // is cleared.
        foreach (UnityEngine.UI.Image star in board.IMAGE_STARS) star.sprite = new Sprite { name = "star" };
        return board.gameObject;
    }

    static MapItem Tile(bool cross, bool destroy, bool push)
    {
        MapItem item = Builder.Make<MapItem>();
        item.isCross = cross;
        item.isDestroy = destroy;
        item.isPush = push;
        // "tile" is one of the tags Program.Start declares; each tile's collider covers exactly
        // one cell.
        item.tag = "tile";
        item.gameObject.AddComponent<BoxCollider2D>().size = new Vector2(CellW, CellH);
        return item;
    }

    static GameObject Character<T>() where T : Entity
    {
        T e = Builder.Make<T>();
        e.gameObject.AddComponent<Animator>();
        // At 80% of a cell (about 29.5 by 27.1), the box is smaller than the full-cell tile
        // colliders around it.
        e.gameObject.AddComponent<BoxCollider2D>().size = new Vector2(CellW * 0.8f, CellH * 0.8f);
        return e.gameObject;
    }

    /// <summary>The bomb with its bomb child; the nine flame templates are kept outside it (and the scene).</summary>
    static GameObject Bomb()
    {
        BoomSet set = Builder.Make<BoomSet>();
        set.gameObject.AddComponent<MapItem>().isBomb = true;
        // Divided by BombScale because the bomb is scaled by 160 when placed, so 36.92 / 160 ≈
        // 0.231 grows back to one cell.
        Vector2 size = new Vector2(CellW / BombScale, CellH / BombScale);
        set.gameObject.AddComponent<BoxCollider2D>().size = size;
        foreach (FieldInfo f in typeof(BoomSet).GetFields())
        {
            // Every public GameObject field except boom is a flame template.
            if (f.FieldType != typeof(GameObject) || f.Name == "boom") continue;
            GameObject flame = (GameObject)f.GetValue(set);
            // Detached from the bomb, so a flame is not moved or destroyed along with it.
            flame.transform.SetParent(null, false);
            flame.tag = "water";
            BoxCollider2D c = flame.AddComponent<BoxCollider2D>();
            c.size = size;
            c.isTrigger = true;
            flame.AddComponent<OffColliderWater>();
        }
        return set.gameObject;
    }

    /// <summary>The `show` command's part in a mission: the grid with a legend, the clock, the needles.</summary>
    public static void Show()
    {
        // Prints nothing outside a mission, where either singleton is missing.
        if (Map.I == null || GameUI.I == null) return;
        char[][] grid = new char[Map.ROW][];
        for (int r = 0; r < Map.ROW; r++)
        {
            grid[r] = new char[Map.COL];
            for (int c = 0; c < Map.COL; c++)
            {
                MapItem m = Map.MAP[r][c];
                // Precedence is bomb, item, block, crate; any other non-null cell prints '#' and
                // an empty cell prints '.'.
                grid[r][c] = m == null ? '.' : m.isBomb ? 'o' : m.iItem != GameItemType.NONE ? 'i' : m.isPush ? 'B' : m.isDestroy ? '+' : '#';
            }
        }
        // Monsters are drawn first and the hero last, so the hero's mark wins a shared cell.
        foreach (Entity e in PlayerManger.ENEMY_LIST)
            if (e != null) grid[e.POS.R][e.POS.C] = Mark(e is Boss ? 'R' : 'M', e);
        MyPlayer hero = TControl.MY_PLAYER;
        if (hero != null) grid[hero.POS.R][hero.POS.C] = Mark('@', hero);
        Engine.Print("mission " + (Map.STATIC_MAP_WORLD + 1) + "-" + (Map.STATIC_MAP_INDEX + 1) + ", clock " + GameUI.I.TEXT_TIME.text
            + (GamePlay.IS_END_GAME ? ", ended" : GamePlay.IS_PAUSE ? ", paused" : "") + ", needles " + GameUI.I.TEXT_NIDDLE.text
            + ", pause panel at x " + GamePlay.I.oPausePanel.transform.localPosition.x);
        // Rows print from the highest index down, so row 0 is the bottom line, matching the y axis
        // growing with row.
        for (int r = Map.ROW - 1; r >= 0; r--) Engine.Print("  " + new string(grid[r]));
        Engine.Print("  (# wall, + crate, B block, o bomb, i item, @ hero, M monster, R rival hero; t trapped, x dead)");
        if (hero != null && hero.INFO != null)
            Engine.Print("hero at " + hero.POS.Print() + ", bombs " + hero.INFO.NUM_BOOM_CURRENT + "/" + hero.INFO.NUM_BOOM_MAX
                + ", reach " + hero.INFO.BOOM_LENGTH + ", speed " + hero.INFO.SPEED);
        // Each open TWWin, win or lose, counts a star as lit while its image has a sprite.
        foreach (Object o in Object.FindObjectsOfType(typeof(TWWin)))
        {
            int stars = 0;
            foreach (UnityEngine.UI.Image star in ((TWWin)o).IMAGE_STARS) if (star.sprite != null) stars++;
            Engine.Print(o.name.Replace("(Clone)", "") + ": " + stars + " of 3 stars");
        }
    }

    static char Mark(char c, Entity e)
    {
        // A dying entity prints 't' and a dead one 'x', replacing its letter.
        return e.STAGE == EntityStage.DYING ? 't' : e.STAGE == EntityStage.DEAD ? 'x' : c;
    }
}
