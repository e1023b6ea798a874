// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component,
// MonoBehaviour, Transform): just what the game's scripts call, run by the loop in Player.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public string name;

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public override bool Equals(object other) => other is Object o && this == o;

        public override int GetHashCode() => base.GetHashCode();

        /// <summary>
        /// Here this takes effect at once, whereas Unity delays destruction until after the current
        /// Update loop. A component passed alone is only marked destroyed here and stays in its
        /// object's component list.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject go)
            {
                foreach (Transform child in go.transform.children.ToList())
                    Destroy(child.gameObject);
                go.transform.parent = null;
                go.components.ForEach(c => c.destroyed = true);
                GameObject.all.Remove(go);
            }
            obj.destroyed = true;
        }

        /// <summary>Finds components on active objects only, or on all objects with includeInactive.</summary>
        public static T[] FindObjectsOfType<T>(bool includeInactive = false) where T : Object =>
            GameObject.all.Where(g => includeInactive || g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToArray();

        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();

        public static Object FindObjectOfType(Type type) =>
            FindObjectsOfType<Component>().FirstOrDefault(type.IsInstanceOfType);
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        bool active = true;

        public string tag = "Untagged";

        public Transform transform { get; }

        public GameObject() : this("New Game Object") { }

        /// <summary>Adds the components named; naming RectTransform gives the object one in place of its Transform.</summary>
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            transform = components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            Attach(transform);
            all.Add(this);
            foreach (Type type in components.Where(t => !typeof(Transform).IsAssignableFrom(t)))
                AddComponent(type);
        }

        public bool activeSelf => active;

        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Only Awake runs here when an object becomes active; Unity also sends OnEnable, and
        /// OnDisable on hiding.
        /// </summary>
        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            active = value;
            if (!was && activeInHierarchy)
                Player.AwakeAll(this);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            Attach(c);
            if (c is MonoBehaviour mb)
                Player.Added(mb);
            return c;
        }

        void Attach(Component c)
        {
            c.gameObject = this;
            // The name is copied once, so renaming the object later leaves its components' names
            // unchanged; in Unity a component's name is always its object's name.
            c.name = name;
            components.Add(c);
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

        /// <summary>Active objects only, as in Unity.</summary>
        public static GameObject Find(string name) => all.FirstOrDefault(g => g.name == name && g.activeInHierarchy);

        /// <summary>Calls the method on every component of this object that has it.</summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (MonoBehaviour mb in components.OfType<MonoBehaviour>().ToList())
                Player.Call(mb, methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public string tag => gameObject.tag;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;

        public static void print(object message) => Debug.Log(message);

        public Coroutine StartCoroutine(IEnumerator routine) => Player.Run(this, routine);

        public Coroutine StartCoroutine(string methodName) => StartCoroutine((IEnumerator)Player.Call(this, methodName));

        public void Invoke(string methodName, float time) => Player.Later(this, methodName, time);
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal float resumeAt;
        internal int frame;
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        /// <summary>
        /// This is a plain field that ignores the parent, so moving a parent leaves its children
        /// where they are, unlike Unity's world-space position.
        /// </summary>
        public Vector3 position;

        public Quaternion rotation;

        public Vector3 localScale = new Vector3(1, 1, 1);

        public Vector3 eulerAngles => rotation.eulerAngles;

        public int childCount => children.Count;

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public void SetParent(Transform value) => parent = value;

        /// <summary>Throws when index is out of range, as Unity does.</summary>
        public Transform GetChild(int index) => children[index];
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition;
    }
}
