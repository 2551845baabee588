/*
 * Keeps the player's owned characters, booms and effects, the saved selection for each, and item
 * stack counts in static SuperArray containers that every scene shares. The IsHave methods scan a
 * list for an id and return its position, or -1 when absent. Items are stored as rows of two
 * values, id then count: TryToAddItem bumps or appends a row, GetNumberItem reads the count, and
 * UseItem spends one.
 */
using UnityEngine;


public class Inventory
{

    public static SuperArrayInt_List BOOMS = new SuperArrayInt_List(true, false, "xmndf"); // SO SANH VOI ID CUA BOOM GOC
    public static  SuperArrayInt_List CHARACTERS = new SuperArrayInt_List(true, false, "jdgfg");// SO SANh voi ID cua charaCTER GOC
    public static SuperArrayInt_List EFFECTS = new SuperArrayInt_List(false, false, "ejfdedfg"); //SO SANh voi ID cua EFFECT GOC

    /// <summary>
    /// The selected ids are read by MyPlayer and PlayerManger when a level starts, and written by
    /// InventoryItem when the player equips something.
    /// </summary>
    public static SuperInt SELECTED_BOOM_ID = new SuperInt(0, "vdffdr7gdfbvvddfg");
    public static SuperInt SELECTED_HERO_ID = new SuperInt(0, "vdfu5gccvvd"); //SAVE INDEX
    public static SuperInt SELECTED_EFFECT_ID = new SuperInt(-1, "dfdcvttgfg");

    //////////////////////// ITEM //////////////////////
    private static SuperArray2DInt_List ITEMS = new SuperArray2DInt_List(0, 2, -1, "fdsfdffer");

    /// <summary>
    /// Returns the position in CHARACTERS, not the id, so a caller testing ownership has to compare
    /// against -1 rather than zero.
    /// </summary>
    public static int IsHaveCharacter(int id)
    {
        for (int i = 0; i < CHARACTERS.N.Get(); i++)
        {
            if (CHARACTERS.Get(i) == id)
            {
                return i;
            }
        }
        return -1;
    }

    public static int IsHaveBoom(int id)
    {
        for (int i = 0; i < BOOMS.N.Get(); i++)
        {
            if (BOOMS.Get(i) == id)
            {
                return i;
            }
        }
        return -1;
    }

    public static int IsHaveEffect(int id)
    {
        //check tren list effect
        for (int i = 0; i < EFFECTS.N.Get(); i++)
        {
            if (EFFECTS.Get(i) == id)
            {
                return i;
            }

        }
        return -1;
    }


    /// <summary>
    /// Finds the row for id and adds one to its count; when no row matches, a new row starts at
    /// count 1.
    /// </summary>
    public static bool TryToAddItem(int id)
    {
        bool is_added = false;
        for (int i = 0; i < ITEMS.N.Get(); i++)
        {
            if (ITEMS.Get(i, 0) == id)
            {
                int val = ITEMS.Get(i, 1);
                ITEMS.Set(i, 1, val + 1);
                is_added = true;
                break;
            }
        }
        if (!is_added)
        {
            ITEMS.AddItem2values(id, 1);
        }
        return false;
    }

    public static int GetNumberItem(int id)
    {
        for (int i = 0; i < ITEMS.N.Get(); i++)
        {
            if (ITEMS.Get(i, 0) == id)
            {
                return ITEMS.Get(i, 1);
            }
        }
        return 0;
    }

    /// <summary>
    /// Rows are never removed, so an item used down to zero keeps its row, and later calls fail on
    /// the count check.
    /// </summary>
    public static bool UseItem(int id)
    {
        for (int i = 0; i < ITEMS.N.Get(); i++)
        {
            if (ITEMS.Get(i, 0) == id && ITEMS.Get(i, 1) > 0)
            {
                int val = ITEMS.Get(i, 1);
                ITEMS.Set(i, 1, val - 1);
                return true;
            }
        }
        return false;
    }

}
