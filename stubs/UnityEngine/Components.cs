// Stand-in for Unity's engine: renderers, camera, animator, audio, UI and scene loading, with only
// the members the game's scripts, the example and the tests call. Nothing is drawn or heard.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine
{
    public class Material : Object
    {
        public Material(string name) { this.name = name; }
    }

    public class Renderer : Component
    {
        Material shared;
        Material own;
        public bool enabled = true;

        /// <summary>Reading gives this renderer's own copy, named "name (Instance)", made once.</summary>
        public Material material
        {
            get => own ?? (shared == null ? null : own = new Material(shared.name + " (Instance)"));
            set { shared = value; own = null; }
        }

        internal override Component CopyFor()
        {
            Renderer copy = (Renderer)base.CopyFor();
            copy.own = null;
            return copy;
        }
    }

    public class MeshRenderer : Renderer { }

    public class TrailRenderer : Renderer { }

    public class TextMesh : Component
    {
        public string text = "";
    }

    public class Camera : Behaviour
    {
        /// <summary>The active camera on an object tagged MainCamera.</summary>
        public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera").Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c && c.enabled);
    }

    public class Animator : Behaviour
    {
        /// <summary>The last state played, for the host to show.</summary>
        public string state { get; private set; }

        public void Play(string stateName, int layer, float normalizedTime) => state = stateName;
    }

    public class AudioSource : Behaviour
    {
        float level = 1;

        public float volume { get => level; set => level = Mathf.Clamp(value, 0, 1); }
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
    }

    public class RectTransform : Component
    {
        public Vector2 anchoredPosition;
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> calls = new List<UnityAction>();

        public void AddListener(UnityAction call) => calls.Add(call);
        public void Invoke() => calls.ForEach(c => c());
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic { }

    public class Button : Behaviour
    {
        public bool interactable = true;
        public UnityEvent onClick = new UnityEvent();
    }

    public class Slider : Behaviour
    {
        float max = 1;
        float current;

        public float minValue => 0;
        public float maxValue { get => max; set { max = value; this.value = current; } }
        /// <summary>Kept within 0..maxValue.</summary>
        public float value { get => current; set => current = Mathf.Clamp(value, minValue, max); }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        static Scene active;
        static int pending = -1;

        /// <summary>The host registers each scene in build order with the code that builds it.</summary>
        public static void AddScene(string name, Action build) => scenes.Add((name, build));

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void LoadScene(int sceneBuildIndex) => pending = sceneBuildIndex;

        public static Scene GetActiveScene() => active;

        internal static void Reset()
        {
            scenes.Clear();
            pending = -1;
        }

        internal static void Apply()
        {
            if (pending < 0)
                return;
            int index = pending;
            pending = -1;
            foreach (GameObject o in Engine.objects.Where(o => !o.transform.parent && !o.kept).ToArray())
                Object.Destroy(o);
            Engine.DropDestroyed();
            active.name = scenes[index].name;
            scenes[index].build();
        }
    }
}
