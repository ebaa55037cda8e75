// Stand-in for the Unity engine (UnityEngine): Object, GameObject, Component, Behaviour, MonoBehaviour and coroutines.
// No rendering; the Host class (Host.cs) runs the frame loop that calls the game's messages.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
    public class Object
    {
        static int lastId;
        [NonSerialized] internal int id = ++lastId;
        [NonSerialized] internal bool destroyed;
        public virtual string name { get; set; }

        static bool Dead(Object o) => (object)o == null || o.destroyed;
        public static bool operator ==(Object a, Object b) => Dead(a) ? Dead(b) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !Dead(o);
        public override bool Equals(object o) => ReferenceEquals(this, o) || (o == null && destroyed);
        public override int GetHashCode() => id;
        public override string ToString() => name + " (" + GetType().Name + ")";

        public static void Destroy(Object o) { if (o) Host.doomed.Add(o); }

        public static T Instantiate<T>(T original, Transform parent) where T : Object => Instantiate(original, parent, false);

        // Copies the whole hierarchy: components and their fields (public ones of the game's scripts, all of the
        // stand-in components'); references into the copied hierarchy point at the copy. Awake runs on the copy.
        public static T Instantiate<T>(T original, Transform parent, bool instantiateInWorldSpace) where T : Object
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject src = original as GameObject ?? ((Component)(Object)original).gameObject;
            var map = new Dictionary<Object, Object>();
            var pairs = new List<(Component, Component)>();
            GameObject copy = Clone(src, map, pairs);
            foreach (var (a, b) in pairs) CopyFields(a, b, map);
            copy.name = src.name + "(Clone)";
            if (parent == null || instantiateInWorldSpace) { copy.transform.position = src.transform.position; copy.transform.rotation = src.transform.rotation; }
            if (parent != null) copy.transform.SetParent(parent, instantiateInWorldSpace);
            Host.Activated(copy);
            return (T)map[original];
        }

        static GameObject Clone(GameObject s, Dictionary<Object, Object> map, List<(Component, Component)> pairs)
        {
            var g = new GameObject(s.name, s.transform is RectTransform) { activeSelf = s.activeSelf, layer = s.layer };
            map[s] = g;
            foreach (Component c in s.components)
            {
                Component d = c == s.transform ? g.transform : g.Attach((Component)Activator.CreateInstance(c.GetType(), true));
                map[c] = d;
                pairs.Add((c, d));
            }
            foreach (Transform ch in s.transform.children) Clone(ch.gameObject, map, pairs).transform.Link(g.transform);
            return g;
        }

        static void CopyFields(object a, object b, Dictionary<Object, Object> map)
        {
            // Only public fields of the game's scripts are copied, so a private field marked
            // SerializeField keeps its field-initializer value on the copy, unlike Unity, which
            // copies it. A public field of a type Unity does not serialize, such as a Dictionary,
            // is handed over as the same instance because Remap returns it unchanged; in Unity the
            // copy keeps its own.
            for (Type t = a.GetType(); t != typeof(Object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsDefined(typeof(NonSerializedAttribute)) && (f.IsPublic || t.Namespace?.StartsWith("UnityEngine") == true))
                        f.SetValue(b, Remap(f.GetValue(a), map));
        }

        static object Remap(object v, Dictionary<Object, Object> map)
        {
            switch (v)
            {
                case Object o: return map.TryGetValue(o, out Object n) ? n : o;
                case UnityEvent e: return e.CopyFor(map);
                case Array a:
                    var arr = (Array)a.Clone();
                    for (int i = 0; i < arr.Length; i++) arr.SetValue(Remap(arr.GetValue(i), map), i);
                    return arr;
                case IList l when v.GetType().IsGenericType:
                    var list = (IList)Activator.CreateInstance(v.GetType());
                    foreach (object x in l) list.Add(Remap(x, map));
                    return list;
                default: return v;
            }
        }
    }

    public class GameObject : Object
    {
        public bool activeSelf { get; internal set; } = true;
        public int layer { get; set; }
        internal bool asset;
        internal List<Component> components = new List<Component>();
        public Transform transform { get; private set; }
        public GameObject gameObject => this;

        public GameObject(string name = "New Game Object", params Type[] components) : this(name, Array.IndexOf(components, typeof(RectTransform)) >= 0)
        {
            foreach (Type t in components) if (t != typeof(RectTransform) && t != typeof(Transform)) AddComponent(t);
        }

        internal GameObject(string name, bool rect)
        {
            this.name = name;
            transform = (Transform)Attach(rect ? new RectTransform() : new Transform());
            Host.all.Add(this);
        }

        internal Component Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            if (c is MonoBehaviour b) Host.behaviours.Add(b);
            if (c is Rigidbody r) Host.bodies.Add(r);
            if (c is Collider k) Host.colliders.Add(k);
            return c;
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        internal bool IsAsset
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent) if (t.gameObject.asset) return true;
                return false;
            }
        }

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            activeSelf = value;
            if (value) Host.Activated(this);
            else foreach (Coroutine c in Host.coroutines) if (!c.owner.gameObject.activeInHierarchy) c.done = true;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            if (type.Namespace == "UnityEngine.UI" || typeof(UI.Graphic).IsAssignableFrom(type)) transform = transform.ToRect();
            Component c = Attach((Component)Activator.CreateInstance(type, true));
            if (c is MonoBehaviour b && !Host.loading && activeInHierarchy && !IsAsset) Host.Awake(b);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components) if (c is T t) return t;
            return default;
        }

        public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);
    }

    public class Component : Object
    {
        [NonSerialized] GameObject go;
        public GameObject gameObject { get => go; internal set => go = value; }
        public Transform transform => go.transform;
        public override string name { get => go.name; set => go.name = value; }
        public T GetComponent<T>() => go.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        bool on = true;
        /// <summary>
        /// Setting enabled only stores the flag here, while Unity also sends OnEnable or OnDisable
        /// when the object is active.
        /// </summary>
        public bool enabled { get => on; set => on = value; }
        public bool isActiveAndEnabled => on && gameObject.activeInHierarchy;
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string name;
        internal bool done;
        internal int frame;
        internal double until;
    }

    public sealed class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine) => Host.StartCoroutine(this, routine, null);
        public Coroutine StartCoroutine(string methodName) => Host.StartCoroutine(this, (IEnumerator)Host.Send(this, methodName), methodName);
        public Coroutine StartCoroutine(string methodName, object value) => Host.StartCoroutine(this, (IEnumerator)Host.Send(this, methodName, value), methodName);

        public void StopCoroutine(string methodName)
        {
            foreach (Coroutine c in Host.coroutines) if (c.owner == this && c.name == methodName) c.done = true;
        }

        public void Invoke(string methodName, float time) => Host.invokes.Add((this, methodName, Host.time + time));
        public void CancelInvoke(string methodName) => Host.invokes.RemoveAll(i => i.owner == this && i.name == methodName);
    }
}
