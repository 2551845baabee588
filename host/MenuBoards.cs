using UnityEngine;

/// <summary>
/// What the Unity editor would have held: the menu board prefabs (campaign select, shop, hero panel, inventory, free coins, no money, pay board, old level and hero boards) and their art placeholders.
/// </summary>
public static class MenuBoards
{
    public static void Register()
    {
    }
}
