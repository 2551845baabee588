using UnityEngine;

/// <summary>
/// What the Unity editor would have held: the GamePlay scene (also registered as "Gameplay"), the mission prefabs (map items, characters, monsters, bombs, items) and the win, lose and in-game settings boards.
/// </summary>
public static class MissionScene
{
    public static void Register()
    {
    }

    /// <summary>The `show` command's part in a mission: the grid with a legend, the clock, the needles.</summary>
    public static void Show()
    {
    }
}
