// Stand-in for the part of the Unity engine (UnityEngine) that src/ calls: game objects and
// components, Unity's message order (Awake, Start, Update), coroutines and scene loads, run a frame
// at a time by a host program. Unity itself is not rebuilt; Engine holds the host's entry points.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        internal static List<GameObject> Objects = new List<GameObject>();

        /// <summary>Host entry point: runs one frame of Time.deltaTime.</summary>
        public static void Frame()
        {
            // The behaviour list is taken once at the start of the frame, so an object made during
            // a frame gets its Awake only on the next one. Unity, by contrast, calls Awake at once
            // on an active object when it is added or instantiated.
            var behaviours = Objects.ToArray().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray();
            foreach (var b in behaviours.Where(b => !b.awoken && b.gameObject.activeInHierarchy))
            {
                b.awoken = true;
                Send(b, "Awake");
            }
            foreach (var b in behaviours)
            {
                if (b.awoken && !b.started && b.Running)
                {
                    b.started = true;
                    Send(b, "Start");
                }
            }
            foreach (var b in behaviours.Where(b => b.started && b.Running))
                Send(b, "Update");
            foreach (var b in behaviours)
            {
                if (!b.gameObject.activeInHierarchy) b.routines.Clear();
                foreach (var r in b.routines.ToArray())
                    if (!(r.Current is YieldInstruction y && y.Waiting()) && !r.MoveNext()) b.routines.Remove(r);
            }
            Input.pressed.Clear();
            SceneManager.Finish();
        }

        /// <summary>Host entry point: forgets every object, scene, handler, press and cached pref.</summary>
        public static void Reset()
        {
            Objects.Clear();
            Input.pressed.Clear();
            SceneManager.Reset();
            PlayerPrefs.prefs = null;
        }

        static void Send(MonoBehaviour b, string message)
        {
            for (var t = b.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
            {
                var m = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (m == null) continue;
                try { m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, null, null); }
                catch (Exception e) { Debug.LogError(e); }
                return;
            }
        }
    }

    public class Object
    {
        public virtual string name { get; set; }

        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();

        public static T[] FindObjectsOfType<T>() where T : Object =>
            Engine.Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>().ToArray();

        /// <summary>Copies the GameObject and its components; references to the original's own parts point at the copies.</summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // Only a GameObject may be passed, and its children are not copied. Unity, by
            // contrast, also accepts a component and copies the whole hierarchy.
            var source = (GameObject)original;
            var copy = new GameObject(source.name + "(Clone)") { activeSelf = source.activeSelf };
            var map = new Dictionary<Object, Object> { [source] = copy, [source.transform] = copy.transform };
            foreach (var c in source.components.Skip(1))
            {
                var clone = (Component)c.MemberwiseClone();
                if (clone is MonoBehaviour b) b.Restart();
                map[c] = clone;
                copy.components.Add(clone);
            }
            foreach (var c in copy.components.Skip(1))
                for (var t = c.GetType(); t != typeof(Object); t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (f.GetValue(c) is Object v && map.TryGetValue(v, out var n)) f.SetValue(c, n);
            copy.transform.localScale = source.transform.localScale;
            copy.transform.position = position;
            return copy;
        }

        /// <summary>Only scene loads call it, on root objects: they leave the scene with all their children.</summary>
        public static void Destroy(Object obj)
        {
            // The object leaves at once, while Unity destroys it after the current frame's
            // updates.
            var go = (GameObject)obj;
            Engine.Objects.Remove(go);
            foreach (var child in go.transform.children) Destroy(child.gameObject);
        }

        public static void DontDestroyOnLoad(Object obj) =>
            ((GameObject)obj).keep = true;

        public static void print(object message) => Debug.Log(message);
    }

    public sealed class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool keep;
        public bool activeSelf { get; internal set; } = true;
        public Transform transform => (Transform)components[0];

        public GameObject(string name)
        {
            this.name = name;
            components.Add(new RectTransform { gameObject = this });
            Engine.Objects.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public bool active => activeInHierarchy;
        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public T[] GetComponentsInChildren<T>() =>
            !activeInHierarchy ? new T[0] : components.OfType<T>().Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray();

        /// <summary>
        /// The name is matched whole, unlike Unity, which also accepts a path with slashes.
        /// </summary>
        public static GameObject Find(string name) => Engine.Objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();
    }

    public class Transform : Component
    {
        public Transform parent { get; private set; }
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;

        public Vector3 position
        {
            // Parents' rotation and scale are ignored, unlike Unity.
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        /// <summary>Keeps the world position, as Unity does by default.</summary>
        public void SetParent(Transform p)
        {
            var world = position;
            parent?.children.Remove(this);
            parent = p;
            p?.children.Add(this);
            position = world;
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        internal List<IEnumerator> routines = new List<IEnumerator>();
        internal bool Running => enabled && gameObject.activeInHierarchy;

        internal void Restart()
        {
            awoken = started = false;
            routines = new List<IEnumerator>();
        }

        /// <summary>Runs the routine up to its first yield at once; the engine goes on with it every frame.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext()) routines.Add(routine);
            return new Coroutine();
        }
    }

    public class Coroutine { }

    public class YieldInstruction
    {
        internal virtual bool Waiting() => false;
    }

    public class WaitForSeconds : YieldInstruction
    {
        float left;
        public WaitForSeconds(float seconds) => left = seconds;
        internal override bool Waiting() => (left -= Time.deltaTime) > 0;
    }

    public class WaitUntil : YieldInstruction
    {
        readonly Func<bool> predicate;
        public WaitUntil(Func<bool> predicate) => this.predicate = predicate;
        internal override bool Waiting() => !predicate();
    }
}
