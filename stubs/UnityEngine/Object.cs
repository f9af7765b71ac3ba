// Stand-in for the Unity engine (not Unity): objects, game objects, components and transforms,
// kept in the world list that World runs frame by frame.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        internal bool destroyed;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        // A destroyed object compares equal to null, as in Unity.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.destroyed;
            bool bNull = (object)b == null || b.destroyed;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public override bool Equals(object other)
        {
            if (other == null) return destroyed;
            return other is Object o && this == o;
        }

        public override int GetHashCode() { return base.GetHashCode(); }

        public static implicit operator bool(Object o) { return o != null; }

        public override string ToString() { return name; }

        internal object ShallowCopy() { return MemberwiseClone(); }

        public static void Destroy(Object obj) { World.Destroy(obj, 0f); }

        public static void Destroy(Object obj, float t) { World.Destroy(obj, t); }

        public static void DontDestroyOnLoad(Object target)
        {
            // Any object is marked to be kept here, including a child. Unity applies
            // DontDestroyOnLoad only to root objects or to components on them.
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if ((object)go != null) go.keep = true;
        }

        public static Object Instantiate(Object original) { return World.Instantiate(original, null, null); }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            return World.Instantiate(original, position, rotation);
        }

        public static T Instantiate<T>(T original) where T : Object { return (T)World.Instantiate(original, null, null); }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return (T)World.Instantiate(original, position, rotation);
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        internal bool asset;
        internal bool keep;
        string tagName = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            Transform t = new Transform();
            t.go = this;
            components.Add(t);
            World.objects.Add(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public GameObject gameObject { get { return this; } }
        /// <summary>
        /// Any string is accepted as a tag here, whereas Unity throws for a tag that is not
        /// defined.
        /// </summary>
        public string tag { get { return tagName; } set { tagName = value; } }
        public bool activeSelf { get { return active; } }

        internal bool activeInHierarchy
        {
            get
            {
                for (Transform t = transform; (object)t != null; t = t.parentT)
                    if (!t.go.active) return false;
                return true;
            }
        }

        internal bool isAsset { get { return transform.root.go.asset; } }

        internal bool live { get { return !destroyed && !isAsset && activeInHierarchy; } }

        public void SetActive(bool value)
        {
            if (active == value) return;
            bool was = activeInHierarchy;
            active = value;
            World.ActiveChanged(this, was);
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (!c.destroyed && c is T found) return found;
            return default(T);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.go = this;
            components.Add(c);
            World.Added(c);
            return c;
        }

        /// <summary>
        /// Names are compared whole here, so a path such as "a/b" finds nothing. Unity's
        /// GameObject.Find also accepts a hierarchy path.
        /// </summary>
        public static GameObject Find(string name)
        {
            foreach (GameObject go in World.objects)
                if (go.name == name && go.live) return go;
            return null;
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            List<GameObject> found = new List<GameObject>();
            foreach (GameObject go in World.objects)
                if (go.tagName == tag && go.live) found.Add(go);
            return found.ToArray();
        }

        public void SendMessage(string methodName) { World.Send(this, methodName, null, false); }

        public void SendMessage(string methodName, object value) { World.Send(this, methodName, value, true); }
    }

    public class Component : Object
    {
        internal GameObject go;

        public GameObject gameObject { get { return go; } }
        public Transform transform { get { return go.transform; } }
        public override string name { get { return go.name; } set { go.name = value; } }
        public string tag { get { return go.tag; } set { go.tag = value; } }

        public T GetComponent<T>() { return go.GetComponent<T>(); }

        public bool CompareTag(string tag) { return go.tag == tag; }
    }

    public class Behaviour : Component
    {
        bool on = true;

        public bool enabled { get { return on; } set { on = value; } }
        public bool isActiveAndEnabled { get { return on && go.activeInHierarchy; } }
    }

    public class Transform : Component, IEnumerable
    {
        internal Transform parentT;
        internal readonly List<Transform> children = new List<Transform>();
        Vector3 lp;
        Quaternion lr = Quaternion.identity;
        Vector3 ls = new Vector3(1f, 1f, 1f);

        public Vector3 localPosition { get { return lp; } set { lp = value; } }
        public Quaternion localRotation { get { return lr; } set { lr = value; } }
        public Vector3 localScale { get { return ls; } set { ls = value; } }

        internal Transform root { get { Transform t = this; while ((object)t.parentT != null) t = t.parentT; return t; } }

        internal Vector3 lossyScale
        {
            get { return (object)parentT == null ? ls : Vector3.Scale(parentT.lossyScale, ls); }
        }

        public Vector3 position
        {
            get { return (object)parentT == null ? lp : parentT.TransformPoint(lp); }
            set { lp = (object)parentT == null ? value : parentT.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return (object)parentT == null ? lr : parentT.rotation * lr; }
            set { lr = (object)parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value; }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value); }
        }

        public Vector3 up { get { return rotation * Vector3.up; } }

        internal Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }

        internal Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 d = Quaternion.Inverse(rotation) * (p - position);
            Vector3 s = lossyScale;
            return new Vector3(s.x == 0 ? 0 : d.x / s.x, s.y == 0 ? 0 : d.y / s.y, s.z == 0 ? 0 : d.z / s.z);
        }

        public Transform parent
        {
            get { return parentT; }
            set
            {
                for (Transform t = value; (object)t != null; t = t.parentT)
                    if (ReferenceEquals(t, this)) return;
                bool was = go.activeInHierarchy;
                Vector3 p = position;
                Quaternion r = rotation;
                Vector3 s = lossyScale;
                if ((object)parentT != null) World.RemoveRef(parentT.children, this);
                parentT = value;
                if ((object)value != null) value.children.Add(this);
                Vector3 ps = (object)value == null ? new Vector3(1f, 1f, 1f) : value.lossyScale;
                ls = new Vector3(ps.x == 0 ? s.x : s.x / ps.x, ps.y == 0 ? s.y : s.y / ps.y, ps.z == 0 ? s.z : s.z / ps.z);
                rotation = r;
                position = p;
                World.ActiveChanged(go, was);
            }
        }

        public Transform Find(string name)
        {
            Transform t = this;
            foreach (string part in name.Split('/'))
            {
                Transform next = null;
                foreach (Transform c in t.children)
                    if (c.go.name == part) { next = c; break; }
                if ((object)next == null) return null;
                t = next;
            }
            return t;
        }

        public Transform FindChild(string name) { return Find(name); }

        public Transform GetChild(int index) { return children[index]; }

        /// <summary>
        /// The loop walks a copy of the child list taken when it starts, so children added, removed
        /// or reparented during the loop do not change it. Unity's enumerator reads the live child
        /// list by index.
        /// </summary>
        public IEnumerator GetEnumerator() { return new List<Transform>(children).GetEnumerator(); }

        public void Translate(Vector3 translation) { position = position + rotation * translation; }

        public void Rotate(Vector3 eulers) { lr = lr * Quaternion.Euler(eulers); }
    }
}
