// Stand-in for the iTween plug-in: MoveTo, ScaleTo and ValueTo as linear tweens over game time,
// with onupdate / oncomplete callbacks called by name on their target. A plain stand-in. Not iTween.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear }

    enum Kind { Move, Scale, Value }

    Kind kind;
    Hashtable args;
    object from, to;
    float duration, elapsed;
    bool local;

    public static Hashtable Hash(params object[] pairs)
    {
        Hashtable h = new Hashtable();
        for (int i = 0; i + 1 < pairs.Length; i += 2) h[pairs[i]] = pairs[i + 1];
        return h;
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        bool local = args["islocal"] is bool b && b;
        Vector3 start = local ? target.transform.localPosition : target.transform.position;
        Vector3 end = (Vector3)args["position"];
        float time = args.ContainsKey("speed") ? Vector3.Distance(start, end) / Number(args["speed"]) : Time(args);
        Launch(target, Kind.Move, args, start, end, time).local = local;
    }

    public static void ScaleTo(GameObject target, Vector3 scale, float time)
    {
        ScaleTo(target, Hash("scale", scale, "time", time));
    }

    public static void ScaleTo(GameObject target, Hashtable args)
    {
        Launch(target, Kind.Scale, args, target.transform.localScale, args["scale"], Time(args));
    }

    public static void ValueTo(GameObject target, Hashtable args)
    {
        Launch(target, Kind.Value, args, args["from"], args["to"], Time(args));
    }

    static float Number(object o) { return System.Convert.ToSingle(o); }

    static float Time(Hashtable args) { return args.ContainsKey("time") ? Number(args["time"]) : 1f; }

    static iTween Launch(GameObject target, Kind kind, Hashtable args, object from, object to, float time)
    {
        foreach (Component c in target.components)
            if (c is iTween old && old.kind == kind) Destroy(old);
        iTween t = target.AddComponent<iTween>();
        t.kind = kind;
        t.args = args;
        t.from = from;
        t.to = to;
        t.duration = time;
        return t;
    }

    static object Lerp(object a, object b, float t)
    {
        if (a is Vector2 a2) return (Vector2)Vector3.Lerp(a2, (Vector2)b, t);
        if (a is Vector3 a3) return Vector3.Lerp(a3, (Vector3)b, t);
        return Mathf.Lerp(Number(a), Number(b), t);
    }

    void Update()
    {
        if (destroyed) return;
        elapsed += UnityEngine.Time.deltaTime;
        // Progress is always linear, and the easetype, delay and looptype keys are never read,
        // while iTween eases out exponentially by default and honours those keys.
        float t = duration <= 0 ? 1 : Mathf.Clamp01(elapsed / duration);
        object value = Lerp(from, to, t);
        if (kind == Kind.Move && local) transform.localPosition = (Vector3)value;
        else if (kind == Kind.Move) transform.position = (Vector3)value;
        else if (kind == Kind.Scale) transform.localScale = (Vector3)value;
        else Call("onupdate", value);
        if (t < 1) return;
        Call("oncomplete", null);
        Destroy(this);
    }

    void Call(string key, object value)
    {
        string method = args[key] as string;
        if (method == null) return;
        GameObject target = args[key + "target"] as GameObject ?? gameObject;
        bool found = false;
        foreach (Component c in target.components.ToArray())
            if (c is MonoBehaviour mb && Engine.Method(mb.GetType(), method) != null)
                found |= Engine.Send(mb, method, value);
        if (!found) Debug.LogError("SendMessage " + method + " has no receiver!");
    }
}
