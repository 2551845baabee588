// Stand-ins for Unity's built-in components and assets: 2D box colliders, audio (records what it
// plays), sprites, animator (keeps its last trigger), camera, GUIStyle, and the UI parts Graphic,
// Text, Image, InputField, ScrollRect and GridLayoutGroup. Nothing is drawn or heard. Part of the
// plain stand-in engine in stubs/. Not Unity.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public Vector2 offset;
        public bool isTrigger;

        internal virtual Vector2 Extent { get { return Vector2.zero; } }

        public Bounds bounds
        {
            get
            {
                Vector3 s = transform.lossyScale, p = transform.position;
                Vector3 size = new Vector3(Mathf.Abs(Extent.x * s.x), Mathf.Abs(Extent.y * s.y), 0);
                return new Bounds(new Vector3(p.x + offset.x * s.x, p.y + offset.y * s.y, 0), size);
            }
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        internal override Vector2 Extent { get { return size; } }
    }

    public class Collision2D { }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool mute, loop;
        bool playing;
        /// <summary>Names of the clips this source has played, oldest first.</summary>
        public readonly List<string> Played = new List<string>();

        public bool isPlaying { get { return playing; } }

        void Record(AudioClip c)
        {
            if (c == null) return; // nothing to play
            Played.Add(c.name);
            Engine.Print("Sound: " + c.name + (mute ? " (muted)" : ""));
        }

        public void Play()
        {
            playing = clip != null;
            Record(clip);
        }

        public void PlayOneShot(AudioClip c) { Record(c); }

        public void Stop() { playing = false; }

        public void Pause() { playing = false; }
    }

    public class Sprite : Object { }

    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite;
        public int sortingOrder;
    }

    public class Animator : Behaviour
    {
        /// <summary>The last trigger set.</summary>
        public string Trigger;

        public void Play(string stateName) { }

        public void SetTrigger(string name) { Trigger = name; }
    }

    public class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                foreach (Component c in Engine.LiveComponents())
                    if (c is Camera cam && c.gameObject.tag == "MainCamera") return cam;
                return null;
            }
        }
    }

    public class GUIStyle { }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        public void SetNativeSize() { }
    }

    public class InputField : Behaviour
    {
        public string text = "";
    }

    public class ScrollRect : Behaviour
    {
        public RectTransform content;
    }

    public class GridLayoutGroup : Behaviour
    {
        public Vector2 cellSize;
    }
}
