// Stand-in for the Unity engine (not Unity's code): the scene objects and the lifecycle that the Slime
// scripts, the example and the tests use, with only the members that they call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool m_destroyed;

        // false for null and for a destroyed object, as in Unity
        public static implicit operator bool(Object obj) => !ReferenceEquals(obj, null) && !obj.m_destroyed;
        public static bool operator ==(Object a, Object b) => ReferenceEquals(a, b) || (!a && !b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => ReferenceEquals(this, other);
        public override int GetHashCode() => base.GetHashCode();
        public override string ToString() => name + " (" + GetType().FullName + ")";

        /// <summary>
        /// This takes effect at once, while Unity destroys at the end of the frame. A destroyed
        /// component also stays in its object's list here, so GetComponent can still return it.
        /// </summary>
        public static void Destroy(Object obj)
        {
            obj.m_destroyed = true;
            if (obj is GameObject go)
            {
                go.transform.SetParent(null);
                foreach (var g in go.Tree(true)) g.Kill();
            }
        }

        // the stand-in has one scene, which is never unloaded
        public static void DontDestroyOnLoad(Object target) { }

        // copies the GameObject tree of original under parent, its components' references pointed into the copy
        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            var map = new Dictionary<Object, Object>();
            var copy = Copy(original as GameObject ?? ((Component)(Object)original).gameObject, map);
            foreach (var c in map.Values.OfType<Component>())
                for (var type = c.GetType(); type != typeof(Component); type = type.BaseType)
                    foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (field.GetValue(c) is Object value && map.TryGetValue(value, out var mapped))
                            field.SetValue(c, mapped);
            copy.transform.SetParent(parent);
            foreach (var go in map.Values.OfType<GameObject>()) go.m_inScene = true;
            return (T)map[original];
        }

        static GameObject Copy(GameObject source, Dictionary<Object, Object> map)
        {
            var go = new GameObject(source.name) { m_inScene = false, activeSelf = source.activeSelf };
            map[source] = go;
            map[source.transform] = go.transform;
            foreach (var c in source.m_components.Skip(1))
            {
                var clone = (Component)c.MemberwiseClone();
                clone.gameObject = go;
                if (clone is MonoBehaviour b) b.m_awoken = false;
                go.m_components.Add(clone);
                map[c] = clone;
            }
            foreach (var child in source.transform.m_children)
                Copy(child.gameObject, map).transform.SetParent(go.transform);
            return go;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> m_components = new List<Component>();
        // false for a prefab that the host has put in Resources: it is no part of the scene
        internal bool m_inScene = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            m_components.Add(transform);
            Engine.s_objects.Add(this);
        }

        public Transform transform { get; }
        public bool activeSelf { get; internal set; } = true;
        public bool activeInHierarchy => activeSelf && !m_destroyed && (transform.parent ? transform.parent.gameObject.activeInHierarchy : m_inScene);

        // Unity's old property
        public bool active { get => activeSelf; set => SetActive(value); }

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            activeSelf = value;
            if (was != activeInHierarchy) Changed(!was);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            m_components.Add(c);
            if (activeInHierarchy && c is MonoBehaviour b) b.Enable();
            return c;
        }

        public T GetComponent<T>() => m_components.OfType<T>().FirstOrDefault();

        /// <summary>
        /// Compares the whole name only, unlike Unity's GameObject.Find, which treats a name
        /// containing '/' as a path.
        /// </summary>
        public static GameObject Find(string name) => Engine.s_objects.Find(go => go.name == name && go.activeInHierarchy);

        // calls the method on each script of the object, with the value where it takes one
        public void SendMessage(string methodName, object value = null)
        {
            object[] args = value == null ? new object[0] : new[] { value };
            bool received = false;
            foreach (var b in m_components.OfType<MonoBehaviour>().ToList())
                received |= b.Call(methodName, args);
            if (!received) Console.WriteLine("SendMessage " + methodName + " has no receiver!");
        }

        // this object's activeInHierarchy became on: the lifecycle runs on it and its active children
        internal void Changed(bool on)
        {
            foreach (var b in m_components.OfType<MonoBehaviour>().ToList())
                if (on) b.Enable(); else b.Call("OnDisable");
            foreach (var child in transform.m_children.ToList())
                if (child.gameObject.activeSelf) child.gameObject.Changed(on);
        }

        internal IEnumerable<GameObject> Tree(bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy) yield break;
            yield return this;
            foreach (var child in transform.m_children.ToList())
                foreach (var go in child.gameObject.Tree(includeInactive)) yield return go;
        }

        internal void Kill()
        {
            m_destroyed = true;
            m_components.ForEach(c => c.m_destroyed = true);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public T[] GetComponentsInChildren<T>(bool includeInactive) =>
            gameObject.Tree(includeInactive).SelectMany(go => go.m_components.OfType<T>()).ToArray();
    }

    public class Transform : Component
    {
        internal readonly List<Transform> m_children = new List<Transform>();

        public Transform parent { get; private set; }
        public int childCount => m_children.Count;
        public Transform GetChild(int index) => m_children[index];
        /// <summary>
        /// Looks only at direct children, while Unity's Transform.Find also takes a path such as
        /// "a/b".
        /// </summary>
        public Transform Find(string name) => m_children.Find(t => t.gameObject.name == name);

        public void SetParent(Transform newParent)
        {
            bool was = gameObject.activeInHierarchy;
            parent?.m_children.Remove(this);
            parent = newParent;
            newParent?.m_children.Add(this);
            if (was != gameObject.activeInHierarchy) gameObject.Changed(!was);
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool m_awoken;

        public static void print(object message) => Console.WriteLine(message);

        // calls back on the next frame: the stand-in's frames have no length
        public void Invoke(string methodName, float time) => Engine.Later(() => { if (this) Call(methodName); });

        internal void Enable()
        {
            if (!m_awoken)
            {
                m_awoken = true;
                Call("Awake");
                Engine.s_toStart.Add(this);
            }
            Call("OnEnable");
        }

        internal bool Call(string methodName, params object[] args)
        {
            var method = GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length <= args.Length);
            method?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args.Take(method.GetParameters().Length).ToArray(), null);
            return method != null;
        }
    }

    // The host's side (the example, the tests): what the Unity player does between the scripts' calls.
    public static class Engine
    {
        internal static readonly List<GameObject> s_objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> s_toStart = new List<MonoBehaviour>();
        static List<Action> s_later = new List<Action>();

        internal static void Later(Action action) => s_later.Add(action);

        // one frame: Start for each active script that has not started, then what was left for this frame
        public static void Frame()
        {
            MonoBehaviour next;
            while ((next = s_toStart.Find(b => b.gameObject.activeInHierarchy)) is not null)
            {
                s_toStart.Remove(next);
                next.Call("Start");
            }
            var due = s_later;
            s_later = new List<Action>();
            due.ForEach(action => action());
        }

        // destroys every object, forgets what was waiting and the host's assets
        public static void Clear()
        {
            s_objects.ForEach(go => go.Kill());
            s_objects.Clear();
            s_toStart.Clear();
            s_later.Clear();
            Resources.s_assets.Clear();
        }
    }
}
