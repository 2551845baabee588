using UnityEngine;

/// <summary>
/// What the Unity editor would have held: the prefabs and scenes the remaining scripts load by name (old end panels, avatar, effects, Shop and MapStage1-5 scenes) and the hand-set parts of components placed with `add`.
/// </summary>
public static class OtherScenes
{
    public static void Register()
    {
    }
}
