/*
 * Host entry point: parses options, sets project tags, layers and screen size, registers every
 * scene and prefab, and loads the main menu. It then reads commands from standard input line by
 * line. Each command acts through reflection on the game's assembly and advances time only through
 * Engine.Step at a fixed 1/30 second frame.
 */
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: does the engine's part. Builds the scenes and prefabs, runs the stand-in engine's
/// frames at a fixed frame time, and reads typed commands (listed in README.md) until the input
/// ends. Options: --prefs FILE (where PlayerPrefs are kept), --seed N (Random.InitState).
/// </summary>
public static class Program
{
    public const float FrameTime = 1f / 30;
    static readonly Assembly game = typeof(GamePlay).Assembly;

    public static int Main(string[] args)
    {
        string prefs = "game.prefs";
        int? seed = null;
        // Options are read in name/value pairs; an unknown name is skipped with its value, and a
        // trailing lone word is ignored. A non-numeric seed makes int.Parse throw.
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            if (args[i] == "--prefs") prefs = args[i + 1];
            else if (args[i] == "--seed") seed = int.Parse(args[i + 1]);
        }
        Start(prefs, seed);
        string line;
        while ((line = Console.In.ReadLine()) != null) Run(line);
        return 0;
    }

    /// <summary>Project settings, scenes and prefabs, then the main menu.</summary>
    public static void Start(string prefsFile, int? seed)
    {
        Engine.Reset();
        PlayerPrefs.UseFile(prefsFile);
        if (seed.HasValue) UnityEngine.Random.InitState(seed.Value);
        Screen.width = 1280;
        Screen.height = 720;
        GameObject.DeclaredTags.Clear();
        GameObject.DeclaredTags.AddRange(new[] { "Untagged", "MainCamera", "player", "player2", "enemy", "tile", "water", "cell" });
        LayerMask.Layers.Clear();
        // Order fixes indices: "player" is layer 8, "player2" 9 and "enemy" 10; the empty strings
        // hold the unused slots in between.
        LayerMask.Layers.AddRange(new[] { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "player", "player2", "enemy" });
        // Placeholder lookups go to Builder.Blank, which yields blank sprites and clips.
        Engine.Placeholder = Builder.Blank;
        Scenes.Register();
        Engine.LoadSceneNow("MainMenu");
        Engine.Step(FrameTime);
    }

    public static void Frames(float seconds)
    {
        // Seconds are rounded to whole frames, with at least one: 0.1 s gives 3 frames, 0.05 s
        // rounds 1.5 to 2, and 0 gives 1.
        for (int n = Math.Max(1, (int)Math.Round(seconds / FrameTime)); n > 0; n--) Engine.Step(FrameTime);
    }

    static void Say(string text) { Engine.Print(text); }

    /// <summary>Runs one typed command.</summary>
    public static void Run(string line)
    {
        // Text after '#' is a comment; blank lines return before anything is echoed.
        int hash = line.IndexOf('#');
        string cmd = (hash >= 0 ? line.Substring(0, hash) : line).Trim();
        if (cmd == "") return;
        Say("> " + cmd);
        string[] w = cmd.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        // rest is the raw text after the command word; type, add and load use it whole.
        string rest = cmd.Substring(w[0].Length).Trim();
        switch (w[0])
        {
            case "click": Click(w); break;
            case "hold": Hold(w); break;
            case "wait":
                float s;
                // InvariantCulture makes "0.5" parse the same under any system locale.
                if (w.Length == 2 && float.TryParse(w[1], NumberStyles.Float, CultureInfo.InvariantCulture, out s)) Frames(s);
                else Say("wait takes SECONDS");
                break;
            case "type":
                InputField field = UnityEngine.Object.FindObjectOfType<InputField>();
                if (field == null) Say("there is no input field open");
                else { field.text = rest; Engine.Step(FrameTime); }
                break;
            case "key":
                KeyCode key;
                if (w.Length != 2 || !Enum.TryParse(w[1], out key)) Say("no key named " + rest);
                else { Input.PressKey(key); Engine.Step(FrameTime); }
                break;
            case "add": Add(rest); break;
            case "load": Engine.LoadSceneNow(rest); Engine.Step(FrameTime); break;
            case "show": Show.Print(); break;
            default: Say("unknown command: " + w[0] + " (click, hold, wait, type, key, add, load, show)"); break;
        }
    }

    static void Click(string[] w)
    {
        if (w.Length < 2 || w.Length > 3 || w[1].IndexOf('.') < 0) { Say("click takes TYPE.METHOD [INT] or TYPE:N.METHOD [INT]"); return; }
        // Splits at the last dot; for example, "Shop:1.OnBuy 2" gives target "Shop:1" and method
        // "OnBuy", then index 1 and argument 2 below.
        string target = w[1].Substring(0, w[1].LastIndexOf('.')), method = w[1].Substring(target.Length + 1);
        int index = 0;
        if (target.Contains(":"))
        {
            // A non-numeric index after ':' makes int.Parse throw.
            index = int.Parse(target.Substring(target.IndexOf(':') + 1));
            target = target.Substring(0, target.IndexOf(':'));
        }
        Type type = game.GetType(target);
        if (type == null) { Say("no script named " + target); return; }
        UnityEngine.Object[] found = UnityEngine.Object.FindObjectsOfType(type);
        // The index counts into the array FindObjectsOfType returned.
        if (index >= found.Length) { Say("there is no active " + target + (index > 0 ? ":" + index : "")); return; }
        MethodInfo m = null;
        foreach (MethodInfo mi in type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            if (mi.Name == method && mi.GetParameters().Length == (w.Length == 3 ? 1 : 0)) m = mi;
        if (m == null) { Say(target + " has no method " + method + (w.Length == 3 ? " taking a number" : "")); return; }
        object[] args = null;
        if (w.Length == 3)
        {
            Type p = m.GetParameters()[0].ParameterType;
            int n = int.Parse(w[2]);
            // The number becomes the enum value or the parameter type; for example, a float
            // parameter receives 2.0.
            args = new[] { p.IsEnum ? Enum.ToObject(p, n) : Convert.ChangeType(n, p) };
        }
        try { m.Invoke(found[index], args); }
        catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
        Engine.Step(FrameTime);
    }

    static void Hold(string[] w)
    {
        float seconds;
        // Any word other than the four directions gives zero, which leads to the usage message.
        Vector2 dir = w.Length < 2 ? Vector2.zero : w[1] == "up" ? new Vector2(0, 1) : w[1] == "down" ? new Vector2(0, -1) : w[1] == "left" ? new Vector2(-1, 0) : w[1] == "right" ? new Vector2(1, 0) : Vector2.zero;
        if (w.Length != 3 || dir == Vector2.zero || !float.TryParse(w[2], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
        {
            Say("hold takes up|down|left|right SECONDS");
            return;
        }
        TJoyStick stick = UnityEngine.Object.FindObjectOfType<TJoyStick>();
        if (stick == null) { Say("there is no stick on screen"); return; }
        Vector2 centre = stick.transform.position;
        // A press at the centre for one frame, a drag out by the stick's radius for the held time,
        // then a release for one frame: 2 + Frames(seconds) steps in all.
        Input.SetPointer(true, centre);
        Engine.Step(FrameTime);
        Input.SetPointer(true, centre + dir * stick.radius);
        Frames(seconds);
        Input.SetPointer(false, centre);
        Engine.Step(FrameTime);
    }

    static void Add(string typeName)
    {
        Type type = game.GetType(typeName);
        if (type == null || !typeof(Component).IsAssignableFrom(type)) { Say("no script named " + typeName); return; }
        // Builder.Make adds components by type, so a type without a parameterless constructor is
        // refused here.
        if (type.GetConstructor(Type.EmptyTypes) == null) { Say(typeName + " cannot be placed: it is only made with arguments"); return; }
        Scenes.Add(type);
        Engine.Step(FrameTime);
    }
}
