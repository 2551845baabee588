using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// What the Unity editor would have held: the menu board prefabs (campaign select, shop, hero panel, inventory, free coins, no money, pay board, old level and hero boards) and their art placeholders.
/// </summary>
public static class MenuBoards
{
    public static void Register()
    {
        Board<SelectLevelStage>(b => b.item_demo = Builder.Make<SelectLevelStageItem>(b.transform));
        Board<SelectLevelMap>(b =>
        {
            ScrollRect scroll = Builder.Make<ScrollRect>(b.transform);
            GridLayoutGroup grid = Builder.Make<GridLayoutGroup>(scroll.transform);
            grid.cellSize = new Vector2(200, 200);
            scroll.content = grid.gameObject.AddComponent<RectTransform>();
            b.item_demo = Builder.Make<SelectLevelMapItem>(scroll.content, "Stars", 3);
            b.item_demo.gameObject.AddComponent<RectTransform>();
        });
        Board<Shop>(b =>
        {
            Builder.Fill(b, "SelectTab", 3);
            ShopItem[] rows = Tabs<ShopItem>(b.SelectTab, r => r.IMAGE_QUIPED);
            b.hero_demo = rows[0]; b.boom_demo = rows[1]; b.item_demo = rows[2];
            Builder.Make<ShopButtonManager>(b.transform);
        });
        Board<TWInventory>(b =>
        {
            Builder.Fill(b, "SelectTab", 3, "Speed", 7, "Boomb", 7, "Strength", 7);
            InventoryItem[] rows = Tabs<InventoryItem>(b.SelectTab, r => r.IMAGE_QUIPED);
            b.hero_demo = rows[0]; b.boom_demo = rows[1]; b.item_demo = rows[2];
        });
        Board<TWHeroInfo>(b => Builder.Fill(b, "Speed", 7, "Boomb", 7, "Strength", 7));
        Board<TWFreeGem>(b =>
        {
            Builder.Fill(b, "VALUE", 10);
            for (int i = 0; i < 10; i++) b.VALUE[i].text = ((i + 1) * 100).ToString();
        });
        Board<TWNoMoney>(b => { });
        // Placed with `add`, the pay board asks 100 coins and its callback says so.
        Board<WBuy>(b => Builder.Fill(b, "ICONS", 2), b => { b.value = 100; b.onyes = () => Debug.Log("WBuy: paid, callback ran"); b.Init(); });
        Board<TWSelectLevel>(b =>
        {
            b.BUTTONS = new TWSelectLevelButton[60];
            for (int i = 0; i < 60; i++) b.BUTTONS[i] = Button<TWSelectLevelButton>(b, i / 20, i % 20);
            Builder.Make<NewUIPage2>(b.transform);
        });
        Board<TWSelectMap>(b =>
        {
            b.BUTTONS = new TWSelectMapButton[15];
            for (int i = 0; i < 15; i++) b.BUTTONS[i] = Button<TWSelectMapButton>(b, i / 5, i % 5);
            Builder.Make<NewUIPage1>(b.transform);
        });
        Board<TWHeroManager>(b =>
        {
            b.BUTTONS = new TWHeroManagerButton[5];
            for (int i = 0; i < 5; i++)
            {
                b.BUTTONS[i] = Builder.Make<TWHeroManagerButton>(b.transform);
                b.BUTTONS[i].IMAGE_SELECTED.gameObject.SetActive(false);
            }
        });
        Board<TWHeroUpgrade>(b =>
        {
            b.BUTTONS = new TWHeroUpgradeButton1[5];
            for (int i = 0; i < 5; i++) b.BUTTONS[i] = Builder.Make<TWHeroUpgradeButton1>(b.transform);
        });
        // The shop and inventory rows show a model loaded by the row's type and prefab name.
        string[] folders = { "Hero", "Boom", "Item", "Effect" };
        foreach (st_shopitem s in st_shopitemTable.I.VALUE.Values)
            Engine.RegisterPrefab("ShopItem/" + folders[s.type] + "/" + s.prefab, () => Builder.Make<SpriteRenderer>().gameObject);
    }

    /// <summary>A board prefab named like its class; `add` places the same board (then `placed` sets what a caller would).</summary>
    static void Board<T>(Action<T> parts, Action<T> placed = null) where T : Component
    {
        Engine.RegisterPrefab(typeof(T).Name, () => { T b = Builder.Make<T>(); parts(b); return b.gameObject; });
        Scenes.AddSetups[typeof(T)] = c => { parts((T)c); if (placed != null) placed((T)c); };
    }

    /// <summary>The row templates of a three-tab board, one a tab; the first tab shows, rows show the equip mark only where the board sets it.</summary>
    static R[] Tabs<R>(List<GameObject> tabs, Func<R, Image> equipMark) where R : Component
    {
        R[] rows = new R[3];
        for (int i = 0; i < 3; i++)
        {
            rows[i] = Builder.Make<R>(tabs[i].transform);
            equipMark(rows[i]).gameObject.SetActive(false);
            tabs[i].SetActive(i == 0);
        }
        return rows;
    }

    /// <summary>A page button of the old level boards: pages side by side on the 1280 x 720 canvas, five buttons a row.</summary>
    static T Button<T>(Component board, int page, int k) where T : Component
    {
        T button = Builder.Make<T>(board.transform);
        button.gameObject.AddComponent<RectTransform>().localPosition = new Vector3((page - 1) * 1280 + k % 5 * 200 - 400, 150 - k / 5 * 100, 0);
        return button;
    }
}
