using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// What the Unity editor would have held for the menus: the MainMenu scene, the dialog board
/// prefabs TW opens, and the sound manager prefab the scripts load from Resources.
/// </summary>
public static class Scenes
{
    /// <summary>Hand-set parts for components placed by the `add` command, by type.</summary>
    public static readonly Dictionary<Type, Action<Component>> AddSetups = new Dictionary<Type, Action<Component>>();

    public static void Register()
    {
        Engine.RegisterScene("MainMenu", MainMenu);
        foreach (Type board in new[] { typeof(TWWarning), typeof(TWWarningYN), typeof(TWWarningInput), typeof(TWLoading) })
            Engine.RegisterPrefab(board.Name, () => Builder.Make(board, null).gameObject);
        Engine.RegisterPrefab("Common/SoundManager", () => Builder.Make<SoundManager>().gameObject);
        MissionScene.Register();
        MenuBoards.Register();
        OtherScenes.Register();
    }

    /// <summary>The camera and the board root every scene has.</summary>
    public static TW Common()
    {
        Builder.Make<Camera>().gameObject.tag = "MainCamera";
        return Builder.Make<TW>();
    }

    static void MainMenu()
    {
        MainMenu menu = Builder.Make<MainMenu>(null, "AUDIO_SPRITES", 2);
        menu.AUDIO_SPRITES[0].name = "sound on";
        menu.AUDIO_SPRITES[1].name = "sound off";
        Builder.Make<MainUI>();
        Builder.Make<MoneyUI>();
        Builder.Make<RateForMoneyButton>();
        Common();
    }

    /// <summary>The `add` command: places a component as a scene would hold it.</summary>
    public static void Add(Type type)
    {
        Component c = Builder.Make(type, null);
        Action<Component> setup;
        if (AddSetups.TryGetValue(type, out setup)) setup(c);
    }
}
