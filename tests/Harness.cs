using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Reflection.Emit;
using UnityEngine;

/// <summary>Drives the game through host/ as a player would, with a fresh world per start.</summary>
public static class Harness
{
    public static string Prefs;

    /// <summary>A new program start on a new saved-values file (or the same one, for a restart).</summary>
    public static void Start(bool keepPrefs = false, int seed = 1)
    {
        if (!keepPrefs || Prefs == null) Prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".json");
        ResetStatics();
        Engine.Output = null;
        Program.Start(Prefs, seed);
    }

    /// <summary>Static fields of the scripts start over, as in a new process.</summary>
    static void ResetStatics()
    {
        List<Type> types = new List<Type>(typeof(GamePlay).Assembly.GetTypes()).FindAll(t => !t.ContainsGenericParameters);
        foreach (Type t in types)
            foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                if (!f.IsLiteral && !f.IsInitOnly) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
        foreach (Type t in types)
        {
            if (t.TypeInitializer == null) continue;
            // Reflection will not run a type initializer twice; a call from emitted code does.
            DynamicMethod rerun = new DynamicMethod("rerun", null, Type.EmptyTypes, t.Module, true);
            ILGenerator il = rerun.GetILGenerator();
            il.Emit(OpCodes.Call, t.TypeInitializer);
            il.Emit(OpCodes.Ret);
            ((Action)rerun.CreateDelegate(typeof(Action)))();
        }
    }

    /// <summary>Runs typed commands; returns what the program printed meanwhile.</summary>
    public static string Run(params string[] commands)
    {
        int from = Engine.Log.Count;
        foreach (string c in commands) Program.Run(c);
        return string.Join("\n", Engine.Log.GetRange(from, Engine.Log.Count - from));
    }
}
