// Stands in for Unity's object model: Object, GameObject, Component, Transform, MonoBehaviour, with Unity's "fake null".
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using StandIn;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public string name { get; set; }

        static bool IsNull(Object o) => o is null || o.destroyed;

        public static bool operator ==(Object a, Object b)
        {
            if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !IsNull(o);
        public override bool Equals(object o) => o is Object u ? this == u : o is null && destroyed;
        public override int GetHashCode() => base.GetHashCode();
        public override string ToString() => name;

        /// <summary>
        /// Destruction takes effect at once in this stub, and OnDestroy runs during the call; Unity
        /// delays the actual destruction until after the current Update loop.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (IsNull(obj)) return;
            if (obj is GameObject go) go.DestroyTree();
            else if (obj is Component c) c.gameObject.RemoveComponent(c);
            else obj.destroyed = true;
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null) go.transform.root.gameObject.keepOnLoad = true;
        }

        public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));

        public static Object FindObjectOfType(Type type)
        {
            foreach (GameObject go in GameObject.all.ToArray())
            {
                if (!go.activeInHierarchy) continue;
                foreach (Component c in go.components)
                    if (type.IsInstanceOfType(c) && !c.destroyed) return c;
            }
            return null;
        }

        public static T Instantiate<T>(T original) where T : Object => Instantiate(original, null);

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(object)original).gameObject;
            GameObject copy = source.Clone(parent);
            if (original is GameObject) return (T)(object)copy;
            return (T)(object)copy.components[source.components.IndexOf((Component)(object)original)];
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            T copy = Instantiate(original, null);
            Transform t = copy as Transform ?? (copy as GameObject)?.transform ?? (copy as Component)?.transform;
            t.position = position;
            t.rotation = rotation;
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
        internal virtual Component CloneTo(GameObject go)
        {
            Component c = (Component)MemberwiseClone();
            c.gameObject = go;
            return c;
        }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// Setting enabled here only stores the flag, whereas Unity also sends OnEnable or
        /// OnDisable and stops Update calls on a disabled behaviour.
        /// </summary>
        public bool enabled { get; set; } = true;
    }

    public class Transform : Component, IEnumerable
    {
        internal Transform _parent;
        internal readonly List<Transform> children = new List<Transform>();
        /// <summary>
        /// These position and rotation properties are independent stored values in this stub, so
        /// setting one never changes another; in Unity, world and local values are derived from
        /// each other through the parent chain.
        /// </summary>
        public Vector3 position { get; set; }
        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = Vector3.one;
        public Vector3 localEulerAngles { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        public Quaternion rotation { get; set; } = Quaternion.identity;
        public int childCount => children.Count;
        public Transform root => _parent == null ? this : _parent.root;

        public Transform parent
        {
            get => _parent;
            set => SetParent(value);
        }

        public void SetParent(Transform p)
        {
            _parent?.children.Remove(this);
            _parent = p;
            p?.children.Add(this);
        }

        public Transform GetChild(int index) => children[index];

        public Transform Find(string path)
        {
            Transform t = this;
            foreach (string part in path.Split('/'))
            {
                t = t.children.FirstOrDefault(c => c.gameObject.name == part);
                if (t == null) return null;
            }
            return t;
        }

        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
        internal override Component CloneTo(GameObject go) => go.transform;
    }

    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool keepOnLoad;
        internal bool isAsset;
        bool active = true;

        public Transform transform { get; }

        public GameObject() : this("New Game Object") { }

        public GameObject(string name) : this(name, false) { }

        internal GameObject(string name, bool asset)
        {
            this.name = name;
            isAsset = asset;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            if (!asset) all.Add(this);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (active == value) return;
            // Unlike Unity, changing activity here sends no OnEnable or OnDisable to the object's
            // behaviours.
            active = value;
            // As in Unity, a deactivated object's coroutines stop.
            if (!value)
                foreach (GameObject go in Tree())
                    foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>())
                        mb.StopAllCoroutines();
        }

        /// <summary>
        /// Only the object's own name is matched here; Unity's GameObject.Find also accepts a
        /// hierarchy path with '/' separators.
        /// </summary>
        public static GameObject Find(string name) => all.FirstOrDefault(g => g.name == name && g.activeInHierarchy);

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            c.name = name;
            components.Add(c);
            // Awake runs here even when the object is inactive; Unity delays Awake on an inactive
            // object until it is first activated.
            if (c is MonoBehaviour mb && !isAsset) mb.Wake();
            return c;
        }

        public T GetComponent<T>() => (T)(object)components.FirstOrDefault(c => c is T && !c.destroyed);

        /// <summary>
        /// This search includes inactive objects in the tree, while Unity's default overload skips
        /// components on inactive GameObjects.
        /// </summary>
        public T GetComponentInChildren<T>()
        {
            foreach (GameObject go in Tree())
            {
                T found = go.GetComponent<T>();
                if (found != null) return found;
            }
            return default;
        }

        internal IEnumerable<GameObject> Tree()
        {
            yield return this;
            foreach (Transform child in transform.children.ToList())
                foreach (GameObject go in child.gameObject.Tree())
                    yield return go;
        }

        internal void RemoveComponent(Component c)
        {
            if (c is MonoBehaviour mb) mb.Die();
            c.destroyed = true;
            components.Remove(c);
        }

        internal void DestroyTree()
        {
            foreach (GameObject go in Tree().Reverse().ToList())
            {
                foreach (Component c in go.components.ToList())
                    if (c is MonoBehaviour mb) mb.Die();
                foreach (Component c in go.components) c.destroyed = true;
                go.destroyed = true;
                all.Remove(go);
            }
            transform.SetParent(null);
        }

        internal GameObject Clone(Transform parent)
        {
            // The copy always starts active and its children are also renamed with "(Clone)";
            // Unity keeps the source's active state and renames only the root of the copy.
            GameObject copy = new GameObject(name + "(Clone)");
            foreach (Component c in components)
            {
                if (c is Transform) continue;
                Component cc = c.CloneTo(copy);
                copy.components.Add(cc);
            }
            foreach (Transform child in transform.children)
                child.gameObject.Clone(copy.transform);
            copy.transform.SetParent(parent);
            foreach (MonoBehaviour mb in copy.components.OfType<MonoBehaviour>().ToList()) mb.Wake();
            return copy;
        }
    }

    public class Coroutine : YieldInstruction
    {
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal readonly IEnumerator root;
        internal object waitingOn;
        internal bool done;
        internal Coroutine(IEnumerator routine)
        {
            root = routine;
            stack.Push(routine);
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal bool started;
        internal bool dead;

        internal void Wake()
        {
            Host.behaviours.Add(this);
            Host.Send(this, "Awake");
        }

        internal void Die()
        {
            if (dead) return;
            dead = true;
            Host.Send(this, "OnDestroy");
            StopAllCoroutines();
            Host.behaviours.Remove(this);
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine co = new Coroutine(routine);
            coroutines.Add(co);
            // As in Unity, the coroutine runs at once up to its first yield.
            Host.Advance(co);
            return co;
        }

        public void StopCoroutine(IEnumerator routine)
        {
            foreach (Coroutine co in coroutines.Where(c => c.root == routine).ToList())
            {
                co.done = true;
                coroutines.Remove(co);
            }
        }

        public void StopCoroutine(Coroutine routine)
        {
            if (routine == null) return;
            routine.done = true;
            coroutines.Remove(routine);
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine co in coroutines) co.done = true;
            coroutines.Clear();
        }
    }
}
