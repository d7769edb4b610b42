// Stand-in of the Unity engine (not Unity's code): objects, components and the hierarchy, with only
// the members the scripts, the example and the tests call. Engine.cs runs them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var map = new Dictionary<Object, Object>();
            var copy = Clone(((GameObject)(Object)original).transform, null, map);
            copy.gameObject.name += "(Clone)";
            foreach (var c in map.Values.OfType<Component>()) Remap(c, map);
            copy.position = position;
            copy.rotation = rotation;
            return (T)(Object)copy.gameObject;
        }

        static Transform Clone(Transform t, Transform parent, Dictionary<Object, Object> map)
        {
            var go = new GameObject(t.gameObject.name) { activeSelf = t.gameObject.activeSelf };
            map[t.gameObject] = go;
            map[t] = go.transform;
            go.transform.local = t.local;
            go.transform.localScale = t.localScale;
            go.transform.localRotation = t.localRotation;
            go.transform.parentTo(parent);
            foreach (var c in t.gameObject.components)
            {
                var copy = (Component)c.MemberwiseClone();
                if (copy is MonoBehaviour mb) mb.started = false;
                go.components.Add(copy);
                map[c] = copy;
            }
            foreach (var child in t.children) Clone(child, go.transform, map);
            return go.transform;
        }

        // References inside the copied hierarchy point at the copies, as the engine's clone does.
        static void Remap(Component c, Dictionary<Object, Object> map)
        {
            for (var type = c.GetType(); type != typeof(object); type = type.BaseType)
                foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    var v = f.GetValue(c);
                    if (v is Object o && map.TryGetValue(o, out var copy)) f.SetValue(c, copy);
                    else if (v is Object[] array && array.Any(e => e != null && map.ContainsKey(e)))
                    {
                        var a = (Object[])array.Clone();
                        for (int i = 0; i < a.Length; i++) if (a[i] != null && map.TryGetValue(a[i], out var e)) a[i] = e;
                        f.SetValue(c, a);
                    }
                }
        }

        public static void Destroy(Object obj) { if (obj is GameObject go) Engine.toDestroy.Add(go); }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public readonly Transform transform;
        public bool activeSelf { get; internal set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public void SetActive(bool value) { activeSelf = value; }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() where T : class => components.OfType<T>().ToArray();

        /// <summary>Depth first from this object, whether active or not.</summary>
        public T GetComponentInChildren<T>() where T : class =>
            GetComponent<T>() ?? transform.children.Select(c => c.gameObject.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);

        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();

        public T GetComponentInParent<T>() where T : class
        {
            for (var t = transform; t != null; t = t.parent)
                if (t.gameObject.GetComponent<T>() is T found) return found;
            return null;
        }

    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void Invoke(string methodName, float time) => Engine.Schedule(this, methodName, time);
    }

    /// <summary>Position is the world position; a child keeps its offset from its parent.</summary>
    public class Transform : Component
    {
        internal Vector3 local;
        internal readonly List<Transform> children = new List<Transform>();
        Transform _parent;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Quaternion localRotation = Quaternion.identity;

        public Vector3 position
        {
            get => _parent == null ? local : _parent.position + local;
            set => local = _parent == null ? value : value - _parent.position;
        }

        public Quaternion rotation { get => localRotation; set => localRotation = value; }

        public Transform parent
        {
            get => _parent;
            set { var world = position; parentTo(value); position = world; }
        }

        internal void parentTo(Transform value)
        {
            _parent?.children.Remove(this);
            _parent = value;
            value?.children.Add(this);
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
    }
}
