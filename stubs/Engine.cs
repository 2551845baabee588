// The stand-in engine's runtime and its small host API: object registry, messages (Awake,
// OnEnable, Start, Update, OnTriggerEnter2D), coroutines, Invoke, destruction, scene loading,
// registered assets and the frame loop. A plain stand-in for what Unity's player does. Not Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<MonoBehaviour> awakeOrder = new List<MonoBehaviour>();
        static readonly List<MonoBehaviour> pendingAwake = new List<MonoBehaviour>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<KeyValuePair<Object, double>> destroyQueue = new List<KeyValuePair<Object, double>>();
        static readonly List<Tuple<MonoBehaviour, string, double>> invokes = new List<Tuple<MonoBehaviour, string, double>>();
        static readonly Dictionary<string, Func<GameObject>> prefabBuilders = new Dictionary<string, Func<GameObject>>();
        static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        static HashSet<long> touching = new HashSet<long>();
        static int suppressAwake;
        static string sceneToLoad;

        internal static double now;
        internal static float delta;
        internal static bool BuildingTemplate;
        static bool buildingScene;

        /// <summary>Where Debug.Log, opened addresses and played sounds go (the host prints them).</summary>
        public static Action<string> Output = Console.WriteLine;
        /// <summary>Every line given to Output, kept for whoever reads them back.</summary>
        public static readonly List<string> Log = new List<string>();
        /// <summary>Gives an asset for a path nothing registered (the host's blank placeholders), or null.</summary>
        public static Func<string, Type, Object> Placeholder;
        public static string CurrentScene { get; private set; } = "";
        public static int Frame { get; private set; }

        public static void Print(string line)
        {
            Log.Add(line);
            Output?.Invoke(line);
        }

        // ---- host API ----

        public static void RegisterScene(string name, Action build) { scenes[name] = build; }

        /// <summary>A prefab template built on first load, kept outside the scene.</summary>
        public static void RegisterPrefab(string path, Func<GameObject> build) { prefabBuilders[path] = build; }

        /// <summary>Builds a template object tree: no messages, no collisions, until instantiated.</summary>
        public static GameObject BuildTemplate(Func<GameObject> build)
        {
            bool was = BuildingTemplate;
            BuildingTemplate = true;
            try { return build(); }
            finally { BuildingTemplate = was; }
        }

        /// <summary>Clears the whole world: objects, assets, scenes, time (a fresh start).</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects.ToArray()) MarkDestroyed(go);
            objects.Clear(); awakeOrder.Clear(); pendingAwake.Clear(); coroutines.Clear();
            destroyQueue.Clear(); invokes.Clear(); prefabBuilders.Clear(); assets.Clear(); scenes.Clear();
            touching.Clear(); Log.Clear();
            sceneToLoad = null; CurrentScene = ""; now = 0; delta = 0; Frame = 0;
            Input.Clear();
        }

        /// <summary>Loads a scene at once (the host's start); scripts load at the end of a frame.</summary>
        public static void LoadSceneNow(string name)
        {
            Action build;
            if (!scenes.TryGetValue(name, out build))
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.");
                return;
            }
            foreach (GameObject go in objects.ToArray())
                if (!go.destroyed && go.transform.parent == null && !go.keep) DestroyNow(go);
            CurrentScene = name;
            buildingScene = true;
            try { build(); }
            finally { buildingScene = false; }
            MonoBehaviour[] woken = pendingAwake.ToArray();
            pendingAwake.Clear();
            foreach (MonoBehaviour mb in woken)
                if (!mb.destroyed && mb.gameObject.activeInHierarchy) Awaken(mb);
        }

        internal static void RequestScene(string name) { sceneToLoad = name; }

        /// <summary>Runs one frame of the given length.</summary>
        public static void Step(float seconds)
        {
            Frame++;
            delta = seconds;
            now += seconds;
            RunStarts();
            // Overlaps are tested once per frame here, whatever the frame's length; Unity steps 2D
            // physics on its fixed timestep, which can run several times in a frame or not at all.
            Physics();
            foreach (MonoBehaviour mb in awakeOrder.ToArray())
                if (mb.started && Runs(mb)) Send(mb, "Update", null);
            foreach (var inv in invokes.ToArray())
            {
                if (inv.Item3 > now + 1e-6) continue;
                invokes.Remove(inv);
                if (!inv.Item1.destroyed) Send(inv.Item1, inv.Item2, null);
            }
            foreach (Coroutine co in coroutines.ToArray())
                if (!co.done && co.wakeAt <= now + 1e-6 && co.startFrame < Frame) Advance(co);
            coroutines.RemoveAll(c => c.done);
            Input.EndFrame();
            foreach (var d in destroyQueue.ToArray())
            {
                if (d.Value > now + 1e-6) continue;
                destroyQueue.Remove(d);
                DestroyNow(d.Key);
            }
            if (sceneToLoad != null)
            {
                string s = sceneToLoad;
                sceneToLoad = null;
                LoadSceneNow(s);
                RunStarts(); // as the next frame would first, so the new scene is started between frames

            }
        }

        // ---- objects ----

        internal static void Register(GameObject go) { if (!go.template) objects.Add(go); }

        internal static IEnumerable<GameObject> LiveObjects()
        {
            foreach (GameObject go in objects.ToArray()) if (!go.destroyed) yield return go;
        }

        internal static IEnumerable<Component> LiveComponents()
        {
            foreach (GameObject go in LiveObjects())
                foreach (Component c in go.components.ToArray()) if (!c.destroyed) yield return c;
        }

        static bool Runs(MonoBehaviour mb)
        {
            return !mb.destroyed && mb.isEnabled && mb.gameObject.activeInHierarchy;
        }

        internal static void Added(Component c)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb == null || c.gameObject.template || suppressAwake > 0) return;
            if (buildingScene) pendingAwake.Add(mb);
            else if (c.gameObject.activeInHierarchy) Awaken(mb);
        }

        static void Awaken(MonoBehaviour mb)
        {
            if (mb.awoken) return;
            mb.awoken = true;
            awakeOrder.Add(mb);
            Send(mb, "Awake", null);
            if (Runs(mb)) Send(mb, "OnEnable", null);
        }

        internal static void ActiveChanged(GameObject go)
        {
            if (go.template) return;
            bool on = go.activeInHierarchy;
            foreach (MonoBehaviour mb in go.GetComponentsInChildren<MonoBehaviour>(true))
            {
                // Deactivation sends no OnDisable here, unlike Unity, which calls OnDisable on
                // each enabled script that goes inactive; the coroutines of those scripts are
                // ended.
                if (!mb.gameObject.activeInHierarchy) { if (!on) StopCoroutines(mb, null); continue; }
                if (buildingScene && !mb.awoken) continue;
                if (!mb.awoken) Awaken(mb);
                else if (mb.isEnabled) Send(mb, "OnEnable", null);
            }
        }

        internal static void Enabled(MonoBehaviour mb)
        {
            if (mb.awoken && Runs(mb)) Send(mb, "OnEnable", null);
        }

        static void RunStarts()
        {
            bool again = true;
            while (again)
            {
                again = false;
                foreach (MonoBehaviour mb in awakeOrder.ToArray())
                {
                    if (mb.started || !Runs(mb)) continue;
                    mb.started = true;
                    again = true;
                    Send(mb, "Start", null);
                }
            }
        }

        internal static void ScheduleDestroy(Object obj, double at) { destroyQueue.Add(new KeyValuePair<Object, double>(obj, at)); }

        /// <summary>
        /// No OnDisable or OnDestroy message is sent for a destroyed object or script, unlike
        /// Unity, which calls both before removing it.
        /// </summary>
        internal static void DestroyNow(Object obj)
        {
            if (ReferenceEquals(obj, null) || obj.destroyed) return;
            Component c = obj as Component;
            if (c is Transform) obj = c.gameObject;
            else if (c != null)
            {
                c.destroyed = true;
                c.gameObject.components.Remove(c);
                if (c is MonoBehaviour m) awakeOrder.Remove(m);
                return;
            }
            GameObject go = (GameObject)obj;
            if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
            MarkDestroyed(go);
        }

        static void MarkDestroyed(GameObject go)
        {
            go.destroyed = true;
            objects.Remove(go);
            foreach (Component c in go.components)
            {
                c.destroyed = true;
                if (c is MonoBehaviour m) awakeOrder.Remove(m);
            }
            foreach (Transform child in go.transform.children.ToArray()) MarkDestroyed(child.gameObject);
        }

        // ---- messages ----

        internal static MethodInfo Method(Type type, string name)
        {
            string key = type.FullName + ":" + name;
            MethodInfo m;
            if (methods.TryGetValue(key, out m)) return m;
            for (Type t = type; t != null && m == null; t = t.BaseType)
                foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (mi.Name == name && mi.GetParameters().Length <= 1) { m = mi; break; }
            methods[key] = m;
            return m;
        }

        /// <summary>Calls a message method by name (most derived first, private too); false when there is none.</summary>
        internal static bool Send(MonoBehaviour mb, string name, object arg)
        {
            MethodInfo m = Method(mb.GetType(), name);
            if (m == null) return false;
            object result = null;
            try
            {
                result = m.Invoke(mb, m.GetParameters().Length == 1 ? new[] { arg } : null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
            if (result is IEnumerator routine) StartCoroutine(mb, routine);
            return true;
        }

        internal static void ScheduleInvoke(MonoBehaviour mb, string name, double at)
        {
            invokes.Add(Tuple.Create(mb, name, at));
        }

        // ---- coroutines ----

        internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine)
        {
            Coroutine co = new Coroutine(mb, routine) { startFrame = Frame };
            coroutines.Add(co);
            Advance(co);
            return co;
        }

        internal static void StopCoroutines(MonoBehaviour mb, IEnumerator routine)
        {
            foreach (Coroutine co in coroutines)
                if (co.owner == (object)mb && (routine == null || co.routine == routine)) co.done = true;
        }

        static void Advance(Coroutine co)
        {
            // A coroutine started on an inactive object ends at once with no message; Unity
            // refuses to start it and logs an error.
            if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy) { co.done = true; return; }
            co.startFrame = Frame;
            while (co.stack.Count > 0)
            {
                bool more;
                try { more = co.stack.Peek().MoveNext(); }
                catch (Exception e) { Debug.LogException(e); co.done = true; return; }
                if (co.done) return;
                if (!more) { co.stack.Pop(); continue; }
                object y = co.stack.Peek().Current;
                if (y is IEnumerator inner) { co.stack.Push(inner); continue; }
                // WaitForSeconds counts this engine's own clock. Any other yielded value that is
                // not an IEnumerator, null included, resumes the routine after one frame, where
                // Unity gives yield instructions such as WaitForEndOfFrame and WaitForFixedUpdate
                // their own timing.
                co.wakeAt = y is WaitForSeconds w ? now + w.seconds : now;
                return;
            }
            co.done = true;
        }

        // ---- physics ----

        static void Physics()
        {
            // Every enabled collider counts. A pair of colliders on different objects sends
            // OnTriggerEnter2D to both sides once their axis-aligned boxes start to overlap.
            // Unlike Unity, isTrigger and Rigidbody2D are not checked and rotation is ignored, and
            // no exit, stay or OnCollisionEnter2D message is ever sent.
            List<Collider2D> live = new List<Collider2D>();
            foreach (Component c in LiveComponents())
                if (c is Collider2D col && col.isEnabled && c.gameObject.activeInHierarchy) live.Add(col);
            List<KeyValuePair<Collider2D, Bounds>> boxes = new List<KeyValuePair<Collider2D, Bounds>>();
            foreach (Collider2D c in live) boxes.Add(new KeyValuePair<Collider2D, Bounds>(c, c.bounds));
            boxes.Sort((a, b) => a.Value.min.x.CompareTo(b.Value.min.x));
            const float eps = 1e-3f;
            HashSet<long> touchingNow = new HashSet<long>();
            List<KeyValuePair<Collider2D, Collider2D>> entered = new List<KeyValuePair<Collider2D, Collider2D>>();
            for (int i = 0; i < boxes.Count; i++)
            {
                Bounds a = boxes[i].Value;
                for (int j = i + 1; j < boxes.Count && boxes[j].Value.min.x < a.max.x - eps; j++)
                {
                    Bounds b = boxes[j].Value;
                    if (b.max.x <= a.min.x + eps || b.min.y >= a.max.y - eps || a.min.y >= b.max.y - eps) continue;
                    Collider2D p = boxes[i].Key, q = boxes[j].Key;
                    if (p.gameObject == q.gameObject) continue;
                    long key = Math.Min(p.id, q.id) * 1000000007L + Math.Max(p.id, q.id);
                    touchingNow.Add(key);
                    if (!touching.Contains(key)) entered.Add(new KeyValuePair<Collider2D, Collider2D>(p, q));
                }
            }
            touching = touchingNow;
            foreach (var pair in entered)
            {
                Trigger(pair.Key, pair.Value);
                Trigger(pair.Value, pair.Key);
            }
        }

        static void Trigger(Collider2D self, Collider2D other)
        {
            if (self.destroyed || other.destroyed) return;
            foreach (Component c in self.gameObject.components.ToArray())
                if (c is MonoBehaviour mb && mb.awoken && !mb.destroyed) Send(mb, "OnTriggerEnter2D", other);
        }

        // ---- assets ----

        internal static Object LoadAsset(string path, Type type)
        {
            Object found;
            if (!assets.TryGetValue(path, out found))
            {
                Func<GameObject> build;
                if (prefabBuilders.TryGetValue(path, out build))
                {
                    found = BuildTemplate(build);
                    assets[path] = found;
                }
                else
                {
                    string file = System.IO.Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
                    if (System.IO.File.Exists(file)) found = new TextAsset(System.IO.File.ReadAllText(file)) { name = path };
                    else if (Placeholder != null) found = Placeholder(path, type);
                    if (found != null) assets[path] = found;
                }
            }
            if (found != null && type != null && !type.IsInstanceOfType(found)) return null;
            return found;
        }

        internal static List<Object> LoadAllAssets(string folder, Type type)
        {
            List<Object> all = new List<Object>();
            foreach (string key in new List<string>(prefabBuilders.Keys)) if (Under(key, folder)) LoadAsset(key, type);
            // Text files and placeholders only appear here after they were loaded once by path,
            // whereas Unity's Resources.LoadAll finds every matching asset under the folder.
            foreach (var kv in assets)
                if (Under(kv.Key, folder) && type.IsInstanceOfType(kv.Value)) all.Add(kv.Value);
            return all;
        }

        static bool Under(string key, string folder)
        {
            return folder == "" || key.StartsWith(folder.TrimEnd('/') + "/");
        }

        // ---- Instantiate ----

        internal static Object Clone(Object original, Vector3? position)
        {
            GameObject src = original as GameObject ?? ((Component)original).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            suppressAwake++;
            GameObject root;
            try
            {
                root = CopyTree(src, map);
                foreach (var kv in map)
                    if (kv.Key is Component c && !(c is Transform)) CopyFields(c, (Component)kv.Value, map);
                root.name = src.name + "(Clone)";
                if (position.HasValue) root.transform.position = position.Value;
            }
            finally { suppressAwake--; }
            if (!root.template)
            {
                if (buildingScene) { foreach (MonoBehaviour mb in root.GetComponentsInChildren<MonoBehaviour>(true)) pendingAwake.Add(mb); }
                else if (root.activeInHierarchy)
                    foreach (MonoBehaviour mb in root.GetComponentsInChildren<MonoBehaviour>()) Awaken(mb);
            }
            Object copy;
            map.TryGetValue(original, out copy);
            return copy;
        }

        static GameObject CopyTree(GameObject src, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(src.name) { tag = src.tag, layer = src.layer, active = src.active };
            map[src] = go;
            foreach (Component c in src.components)
            {
                Component copy = c == src.components[0] ? (c is RectTransform ? go.AddComponent<RectTransform>() : go.transform) : go.AddComponent(c.GetType());
                map[c] = copy;
            }
            go.transform.CopyFrom(src.transform);
            foreach (Transform child in src.transform.children)
            {
                GameObject childCopy = CopyTree(child.gameObject, map);
                childCopy.transform.SetParent(go.transform, false);
            }
            return go;
        }

        static bool Serialized(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(Vector2) || t == typeof(Vector3) || t == typeof(Vector4) || t == typeof(Color) || t == typeof(Quaternion))
                return true;
            return typeof(Object).IsAssignableFrom(t);
        }

        static object Remap(object v, Dictionary<Object, Object> map)
        {
            Object o = v as Object;
            Object to;
            return o != null && map.TryGetValue(o, out to) ? to : v;
        }

        /// <summary>
        /// Only public, non-readonly fields are copied, and only when they are primitive, enum,
        /// string, vector, Color, Quaternion or Object types, or one-dimensional arrays and Lists
        /// of those. Unlike Unity, private [SerializeField] fields and nested serializable classes
        /// keep the clone's own initial values.
        /// </summary>
        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            if (from is Behaviour b) ((Behaviour)to).isEnabled = b.isEnabled;
            for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly) continue;
                    Type ft = f.FieldType;
                    object v = f.GetValue(from);
                    if (Serialized(ft)) f.SetValue(to, Remap(v, map));
                    else if (ft.IsArray && ft.GetArrayRank() == 1 && Serialized(ft.GetElementType()))
                    {
                        if (v == null) continue;
                        Array a = (Array)v, copy = Array.CreateInstance(ft.GetElementType(), a.Length);
                        for (int i = 0; i < a.Length; i++) copy.SetValue(Remap(a.GetValue(i), map), i);
                        f.SetValue(to, copy);
                    }
                    else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>) && Serialized(ft.GetGenericArguments()[0]))
                    {
                        if (v == null) continue;
                        IList copy = (IList)Activator.CreateInstance(ft);
                        foreach (object e in (IList)v) copy.Add(Remap(e, map));
                        f.SetValue(to, copy);
                    }
                }
            }
        }
    }
}
