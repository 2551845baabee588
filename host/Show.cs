/*
 * Prints what a player would see for the `show` command: the scene and currencies, the main menu's
 * sound state, the mission grid from MissionScene.Show, each open board, then each game script not
 * under another game script as a "panel". Every row collects the Text contents owned by one game
 * script, then appends marks read from that script's public fields.
 */
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>The `show` command: prints what a player would see.</summary>
public static class Show
{
    /// <summary>
    /// Game scripts are told apart from engine and UI components by this assembly.
    /// </summary>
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
            Board((TWBoard)o, "board ");
        // Other panels on screen (outside boards, not part of another script) with texts or marks.
        foreach (Object o in Object.FindObjectsOfType(typeof(MonoBehaviour)))
            if (o.GetType().Assembly == game && !(o is TWBoard) && Owner(((MonoBehaviour)o).transform.parent) == null)
                Board((MonoBehaviour)o, "panel ");
    }

    /// <summary>The game script nearest above a transform (itself included), or null.</summary>
    static MonoBehaviour Owner(Transform t)
    {
        // Checks t itself first, then each parent; on a transform, the first game script among its
        // components wins.
        for (; t != null; t = t.parent)
            foreach (MonoBehaviour mb in t.GetComponents<MonoBehaviour>())
                if (mb.GetType().Assembly == game) return mb;
        return null;
    }

    static bool OnBoard(Transform t)
    {
        for (; t != null; t = t.parent) if (t.GetComponent<TWBoard>() != null) return true;
        return false;
    }

    static void Board(MonoBehaviour board, string kind)
    {
        Dictionary<MonoBehaviour, StringBuilder> lines = new Dictionary<MonoBehaviour, StringBuilder>();
        List<MonoBehaviour> order = new List<MonoBehaviour> { board };
        string head = kind + board.GetType().Name;
        lines[board] = new StringBuilder(head);
        // The list includes the board's own transform, so the board owns its texts; each nested
        // owner gets an indented row in the order it is first met.
        foreach (Transform t in board.GetComponentsInChildren<Transform>())
        {
            // Parts inside a board were already printed with that board.
            if (kind == "panel " && OnBoard(t)) continue;
            MonoBehaviour owner = Owner(t);
            if (!lines.ContainsKey(owner))
            {
                order.Add(owner);
                lines[owner] = new StringBuilder("  " + owner.GetType().Name);
            }
            Text text = t.GetComponent<Text>();
            // Empty texts are skipped; others append as " | name: text".
            if (text != null && text.text != "") lines[owner].Append(" | " + t.name + ": " + text.text);
        }
        // A panel leaves out rows with neither texts nor marks (map tiles, characters), and shows only when it has something.
        if (kind == "panel ") order.RemoveAll(mb => mb != board && lines[mb].ToString().Trim() == mb.GetType().Name && Marks(mb) == "");
        // A panel with only its header, no kept rows and no marks prints nothing.
        if (kind == "panel " && order.Count == 1 && lines[board].Length == head.Length && Marks(board) == "") return;
        foreach (MonoBehaviour mb in order) Engine.Print(lines[mb].ToString() + Marks(mb));
    }

    /// <summary>A row's marks: its shown GameObject and Image parts as [NAME] (lists as NAME shown/all), its Animator's last trigger.</summary>
    static string Marks(MonoBehaviour mb)
    {
        StringBuilder s = new StringBuilder();
        foreach (FieldInfo f in mb.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
        {
            object v = f.GetValue(mb);
            if (v is Animator a && a.Trigger != null) s.Append(" | " + f.Name + ": " + a.Trigger);
            else if (Part(v)) { if (Shown(v)) s.Append(" [" + f.Name + "]"); }
            else if (v is IList list && list.Count > 0 && Part(list[0]))
            {
                int on = 0;
                foreach (object o in list) if (Shown(o)) on++;
                s.Append(" | " + f.Name + " " + on + "/" + list.Count);
            }
        }
        return s.ToString();
    }

    static bool Part(object o) { return o is GameObject || o is Image; }

    /// <summary>
    /// Anything that is not a GameObject is treated as a Component, which holds for the Image case
    /// Part admits.
    /// </summary>
    static bool Shown(object o) { return o is GameObject g ? g.activeInHierarchy : ((Component)o).gameObject.activeInHierarchy; }
}
