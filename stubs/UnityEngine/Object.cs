// Stand-in for Unity's engine: objects, components and scripts. Unity itself is not rebuilt; this
// holds only what the game's scripts, the example host and the tests call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        static int count;
        internal readonly int id = ++count;
        internal bool destroyed;
        string objectName;

        public virtual string name { get => objectName; set => objectName = value; }

        // As in Unity, a destroyed object counts as null.
        public static implicit operator bool(Object o) => !(o is null) && !o.destroyed;
        public static bool operator ==(Object a, Object b) => !a ? !b : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = original.Copy();
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        public static void Destroy(Object obj)
        {
            if (obj is GameObject go)
            {
                foreach (Transform child in go.transform.children.ToArray())
                    Destroy(child.gameObject);
                go.transform.parent = null;
                Engine.objects.Remove(go);
                foreach (Component c in go.components)
                    c.destroyed = true;
            }
            obj.destroyed = true;
        }

        public static void DontDestroyOnLoad(Object target)
        {
            Transform t = (target as GameObject)?.transform ?? ((Component)target).transform;
            while (t.parent)
                t = t.parent;
            t.gameObject.kept = true;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        bool active = true;
        public string tag = "Untagged";
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            Attach(transform);
            Engine.objects.Add(this);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && (!transform.parent || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            active = value;
            if (!value)
                Engine.StopRoutines(s => !s.gameObject.activeInHierarchy);
        }

        void Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            Attach(c);
            if (c is MonoBehaviour script && activeInHierarchy)
                Engine.Call(script, "Awake");
            return c;
        }

        public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();

        internal GameObject Copy()
        {
            GameObject copy = new GameObject(name + "(Clone)") { tag = tag, active = active };
            foreach (Component c in components.Skip(1))
                copy.Attach(c.CopyFor());
            foreach (Transform child in transform.children)
            {
                GameObject childCopy = child.gameObject.Copy();
                childCopy.name = child.name;
                childCopy.transform.parent = copy.transform;
                childCopy.transform.localPosition = child.localPosition;
                childCopy.transform.localRotation = child.localRotation;
            }
            return copy;
        }

        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

        public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();

        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();

        internal virtual Component CopyFor() => (Component)MemberwiseClone();
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartRoutine(this, routine);

        public void StopAllCoroutines() => Engine.StopRoutines(s => s == this);

        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            Engine.invokes.Add(new Engine.Repeat { owner = this, method = methodName, due = Time.now + Time.Ticks(time), rate = Time.Ticks(repeatRate) });

        public static void print(object message) => Debug.Log(message);

        internal override Component CopyFor()
        {
            MonoBehaviour copy = (MonoBehaviour)base.CopyFor();
            copy.started = false;
            return copy;
        }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal object wait;
        internal long due;
        internal int frame;
        internal bool done;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class WaitForEndOfFrame { }

    public class HideInInspector : Attribute { }
}
