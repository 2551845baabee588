using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The generic builder: an object holding a component of a given type, whose public fields typed as
/// an engine component or GameObject each get a child object of their own (arrays and lists as many
/// as counts names for the field), and whose sprite and clip fields get blank placeholders. Fields
/// typed as game classes, positions, sizes, tags and flags are left for the caller to set by hand.
/// </summary>
public static class Builder
{
    static readonly Assembly engine = typeof(GameObject).Assembly;

    public static T Make<T>(Transform parent = null, params object[] counts) where T : Component
    {
        return (T)Make(typeof(T), parent, counts);
    }

    /// <summary>counts: field name, count, field name, count...</summary>
    public static Component Make(Type type, Transform parent, params object[] counts)
    {
        GameObject go = new GameObject(type.Name);
        go.SetActive(false);
        if (parent != null) go.transform.SetParent(parent, false);
        Component c = go.AddComponent(type);
        Fill(c, counts);
        go.SetActive(true);
        return c;
    }

    public static void Fill(Component c, params object[] counts)
    {
        for (Type t = c.GetType(); t.Assembly != engine; t = t.BaseType)
            foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
            {
                Type ft = f.FieldType;
                if (f.GetValue(c) == null && ft == typeof(string)) f.SetValue(c, "");
                Type element = ft.IsArray ? ft.GetElementType() : ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>) ? ft.GetGenericArguments()[0] : null;
                if (element == null)
                {
                    if (f.GetValue(c) == null && Engine(ft)) f.SetValue(c, Part(ft, f.Name, c.transform));
                    continue;
                }
                int n = 0;
                for (int i = 0; i + 1 < counts.Length; i += 2) if ((string)counts[i] == f.Name) n = (int)counts[i + 1];
                if (!Engine(element)) n = 0;
                IList list = ft.IsArray ? Array.CreateInstance(element, n) : (IList)Activator.CreateInstance(ft);
                for (int i = 0; i < n; i++)
                {
                    object part = Part(element, f.Name + i, c.transform);
                    if (ft.IsArray) list[i] = part; else list.Add(part);
                }
                if (f.GetValue(c) == null || n > 0) f.SetValue(c, list);
            }
    }

    static bool Engine(Type t)
    {
        return t.Assembly == engine && typeof(UnityEngine.Object).IsAssignableFrom(t) && t != typeof(UnityEngine.Object);
    }

    /// <summary>A child object for a component or GameObject field; a blank asset for a sprite or clip.</summary>
    public static UnityEngine.Object Part(Type t, string name, Transform parent)
    {
        if (!typeof(Component).IsAssignableFrom(t) && t != typeof(GameObject))
        {
            UnityEngine.Object asset = (UnityEngine.Object)Activator.CreateInstance(t);
            asset.name = name;
            return asset;
        }
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent, false);
        if (t == typeof(GameObject)) return go;
        if (t == typeof(Transform)) return go.transform;
        return go.AddComponent(t == typeof(Collider2D) ? typeof(BoxCollider2D) : t);
    }

    /// <summary>A blank placeholder asset of the asked type (art and sound are not drawn or heard).</summary>
    public static UnityEngine.Object Blank(string path, Type type)
    {
        if (type == typeof(Sprite)) return new Sprite { name = path };
        if (type == typeof(AudioClip) || type == null && path.StartsWith("audioclip/")) return new AudioClip { name = path };
        return null;
    }
}
