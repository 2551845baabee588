using System;
using UnityEngine;

/// <summary>
/// What the Unity editor would have held: the prefabs and scenes the remaining scripts load by name (old end panels, avatar, effects, Shop and MapStage1-5 scenes) and the hand-set parts of components placed with `add`.
/// </summary>
public static class OtherScenes
{
    public static void Register()
    {
        Engine.RegisterPrefab("GamePlay/winPanel", () => Builder.Make<WinPanel>().gameObject);
        Engine.RegisterPrefab("GamePlay/losePanel", () => Builder.Make<LosePanel>().gameObject);
        Engine.RegisterPrefab("Avatar/0", () => Builder.Make<SpriteRenderer>().gameObject);
        foreach (st_effect e in st_effectTable.I.VALUE.Values)
        {
            string name = e.prefab;
            Engine.RegisterPrefab("Effect/" + name, () => { GameObject g = Builder.Make<SpriteRenderer>().gameObject; g.name = name; return g; });
        }
        Engine.RegisterScene("Shop", () => Board("Shop"));
        for (int i = 1; i <= 5; i++)
        {
            int stage = i;
            Engine.RegisterScene("MapStage" + stage, () => Board("SelectLevelMap").GetComponent<SelectLevelMap>().Init(stage));
        }

        // Hand-set parts of components placed with `add`, as the scenes that held them had them.
        Setup<EndPanel>(p => { if (GameObject.Find("UI") == null) new GameObject("UI"); });
        Setup<GameSoundEffect>(g => g.audio2 = g.gameObject.AddComponent<AudioSource>());
        Setup<SoundTheme>(t => t.gameObject.AddComponent<AudioSource>().clip = new AudioClip { name = "theme" });
        Setup<JoyStick_sample>(s => { if (UnityEngine.Object.FindObjectOfType<TJoyStick>() == null) Builder.Make<TJoyStick>().transform.position = new Vector3(150, 150, 0); });
        Setup<OffColliderWater>(o => o.gameObject.AddComponent<BoxCollider2D>());
        // The bars are chosen by flags set before Awake: the label is placed again with time and star bars on.
        Setup<PropLabel>(p => { p.useTime = p.useStar = true; UnityEngine.Object.Instantiate(p.gameObject); UnityEngine.Object.DestroyImmediate(p.gameObject); });
        Setup<InstanceBoom>(b =>
        {
            BoomSet set = null;
            Engine.BuildTemplate(() => (set = Builder.Make<BoomSet>()).gameObject);
            set.HOST = Builder.Make<Entity>(b.transform);
            set.HOST.INFO = new PlayerInfo();
            b.BoomSet = set.gameObject;
            b.top1 = 2; b.bottom1 = 1; b.right1 = 1;
        });
    }

    /// <summary>A scene of the board root with one board open.</summary>
    static GameObject Board(string name)
    {
        TW.I = Scenes.Common();
        return TW.AddTWByName_s(name);
    }

    static void Setup<T>(Action<T> setup) where T : Component
    {
        Scenes.AddSetups[typeof(T)] = c => setup((T)c);
    }
}
