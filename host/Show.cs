using System.Collections.Generic;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>The `show` command: prints what a player would see.</summary>
public static class Show
{
    static readonly Assembly game = typeof(GamePlay).Assembly;

    public static void Print()
    {
        Engine.Print("scene " + Engine.CurrentScene + ", coins " + PlayerInfo2.COIN.Get() + ", gems " + PlayerInfo2.GEM.Get());
        MainMenu menu = Object.FindObjectOfType<MainMenu>();
        if (menu != null)
            Engine.Print("sound icon: " + menu.IMAGE_SOUND.sprite.name + ", menu music " + (menu.AUDIOSOURCE.gameObject.activeInHierarchy ? "on" : "off")
                + ", sound manager " + (SoundManager.mutedSound ? "muted" : "playing"));
        MissionScene.Show();
        foreach (Object o in Object.FindObjectsOfType(typeof(TWBoard)))
            Board((TWBoard)o);
    }

    /// <summary>The game script nearest above a transform (itself included), or null.</summary>
    static MonoBehaviour Owner(Transform t)
    {
        for (; t != null; t = t.parent)
            foreach (MonoBehaviour mb in t.GetComponents<MonoBehaviour>())
                if (mb.GetType().Assembly == game) return mb;
        return null;
    }

    static void Board(TWBoard board)
    {
        Dictionary<MonoBehaviour, StringBuilder> lines = new Dictionary<MonoBehaviour, StringBuilder>();
        List<MonoBehaviour> order = new List<MonoBehaviour> { board };
        lines[board] = new StringBuilder("board " + board.GetType().Name);
        foreach (Transform t in board.GetComponentsInChildren<Transform>())
        {
            MonoBehaviour owner = Owner(t);
            if (!lines.ContainsKey(owner))
            {
                order.Add(owner);
                lines[owner] = new StringBuilder("  " + owner.GetType().Name);
            }
            Text text = t.GetComponent<Text>();
            if (text != null && text.text != "") lines[owner].Append(" | " + t.name + ": " + text.text);
        }
        foreach (MonoBehaviour mb in order) Engine.Print(lines[mb].ToString());
    }
}
