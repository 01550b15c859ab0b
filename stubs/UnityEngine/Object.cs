// Stand-in for the Unity engine's object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform): only what the game's scripts call. The frames and scenes that drive it
// are in Host.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public class ExecuteInEditMode : Attribute { }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public Type type;
        public RequireComponent(Type requiredComponent) { type = requiredComponent; }
    }

    public class Object
    {
        internal bool destroyed;
        string objectName;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
        public static bool operator ==(Object a, Object b) { return IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b); }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        public override bool Equals(object other) { return base.Equals(other); }
        public override int GetHashCode() { return base.GetHashCode(); }

        /// <summary>
        /// Copies the hierarchy of a GameObject or of a component's GameObject; components are made
        /// afresh by type. Returns the clone's counterpart of the original.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            GameObject clone = source.CloneInto(null);
            clone.name = source.name + "(Clone)";
            Host.Wake(clone);
            if (original is GameObject) return (T)(Object)clone;
            return (T)(Object)clone.GetComponent(original.GetType());
        }

        /// <summary>
        /// Destruction happens at the end of the frame, or t seconds of game time later.
        /// </summary>
        public static void Destroy(Object obj, float t = 0f)
        {
            if (!IsNull(obj)) Host.destroyQueue.Add(new KeyValuePair<Object, float>(obj, Host.time + t));
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? ((Component)target).gameObject;
            // A child object marks its whole root here, whereas Unity applies this only to root
            // objects.
            go.transform.root.gameObject.keptOnLoad = true;
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return (T[])FindObjectsOfType(typeof(T));
        }

        /// <summary>
        /// Components of active scene objects; the array's element type is the given type.
        /// </summary>
        public static Object[] FindObjectsOfType(Type type)
        {
            List<Component> found = Host.components.Where(c => type.IsInstanceOfType(c) && c.gameObject.activeInHierarchy).ToList();
            Array result = Array.CreateInstance(type, found.Count);
            for (int i = 0; i < found.Count; i++) result.SetValue(found[i], i);
            return (Object[])result;
        }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool inScene, keptOnLoad;
        bool active = true;

        public string tag = "Untagged";
        public Transform transform { get; private set; }

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            this.inScene = inScene;
            if (inScene) Host.objects.Add(this);
            transform = new Transform();
            Attach(transform);
        }

        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public bool CompareTag(string other) { return tag == other; }

        public void SetActive(bool value)
        {
            if (active == value) return;
            active = value;
            Host.Wake(this);
        }

        void Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            if (inScene) Host.components.Add(c);
        }

        internal Component AddComponentQuietly(Type type)
        {
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(r.type) == null) AddComponentQuietly(r.type);
            Component c = (Component)Activator.CreateInstance(type, true);
            Attach(c);
            return c;
        }

        public Component AddComponent(Type type)
        {
            Component c = AddComponentQuietly(type);
            Host.Wake(this);
            return c;
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component GetComponent(Type type) { return components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed); }
        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public T[] GetComponents<T>() { return components.Where(c => !c.destroyed).OfType<T>().ToArray(); }

        internal IEnumerable<GameObject> Hierarchy(bool includeInactive)
        {
            if (!includeInactive && inScene && !activeInHierarchy) yield break;
            yield return this;
            foreach (Transform child in transform.children.ToArray())
                foreach (GameObject go in child.gameObject.Hierarchy(includeInactive))
                    yield return go;
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            return Hierarchy(includeInactive).SelectMany(go => go.GetComponents<T>()).ToArray();
        }

        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            return GetComponentsInChildren<T>(includeInactive).FirstOrDefault();
        }

        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T found = t.gameObject.GetComponent<T>();
                if (found != null) return found;
            }
            return default(T);
        }

        /// <summary>
        /// A name with slashes is matched whole here, whereas Unity reads it as a path.
        /// </summary>
        public static GameObject Find(string name) { return Host.objects.FirstOrDefault(go => go.name == name && go.activeInHierarchy); }
        /// <summary>
        /// A tag that is not defined just finds nothing in this stub, whereas Unity throws.
        /// </summary>
        public static GameObject FindWithTag(string tag) { return Host.objects.FirstOrDefault(go => go.tag == tag && go.activeInHierarchy); }

        internal GameObject CloneInto(Transform parent)
        {
            GameObject clone = new GameObject(name, true) { tag = tag, active = active };
            clone.transform.parent_ = parent;
            if (parent != null) parent.children.Add(clone.transform);
            clone.transform.localPosition = transform.localPosition;
            clone.transform.localScale = transform.localScale;
            clone.transform.localEuler = transform.localEuler;
            foreach (Component c in components.Where(c => !(c is Transform) && !c.destroyed))
            {
                Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
                if (c is Behaviour) ((Behaviour)copy).isEnabled = ((Behaviour)c).isEnabled;
                clone.Attach(copy);
            }
            foreach (Transform child in transform.children)
                child.gameObject.CloneInto(clone.transform);
            return clone;
        }
    }

    public class Component : Object
    {
        internal bool awoken;
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

        public bool CompareTag(string tag) { return gameObject.CompareTag(tag); }
        public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
        public T GetComponentInChildren<T>(bool includeInactive = false) { return gameObject.GetComponentInChildren<T>(includeInactive); }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return gameObject.GetComponentsInChildren<T>(includeInactive); }
        public T GetComponentInParent<T>() { return gameObject.GetComponentInParent<T>(); }
    }

    public class Behaviour : Component
    {
        internal bool isEnabled = true;
        internal bool live, started;

        public bool enabled
        {
            get { return isEnabled; }
            set { isEnabled = value; Host.Wake(gameObject); }
        }
    }

    public class Coroutine { }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>
        /// Runs the routine to its first yield now, then one step a frame while this object is active.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            // An inactive object can start a routine in this stub, whereas Unity refuses with an
            // error.
            if (routine.MoveNext()) Host.coroutines.Add(new KeyValuePair<MonoBehaviour, IEnumerator>(this, routine));
            return new Coroutine();
        }

        public static void print(object message) { Debug.Log(message); }
    }

    public class Transform : Component, IEnumerable
    {
        internal Transform parent_;
        internal List<Transform> children = new List<Transform>();
        internal Vector3 localEuler;

        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

        public Transform parent { get { return parent_; } set { SetParent(value); } }
        public Transform root { get { return parent_ == null ? this : parent_.root; } }

        float WorldAngle { get { return rotation.eulerAngles.z * Mathf.Deg2Rad; } }

        static Vector3 Turn(Vector3 v, float radians)
        {
            float c = (float)Math.Cos(radians), s = (float)Math.Sin(radians);
            return new Vector3(v.x * c - v.y * s, v.x * s + v.y * c, v.z);
        }

        public Vector3 position
        {
            get
            {
                if (parent_ == null) return localPosition;
                Vector3 s = parent_.lossyScale;
                return parent_.position + Turn(new Vector3(localPosition.x * s.x, localPosition.y * s.y, localPosition.z * s.z), parent_.WorldAngle);
            }
            set
            {
                if (parent_ == null) { localPosition = value; return; }
                Vector3 d = Turn(value - parent_.position, -parent_.WorldAngle), s = parent_.lossyScale;
                localPosition = new Vector3(Divide(d.x, s.x), Divide(d.y, s.y), Divide(d.z, s.z));
            }
        }

        static float Divide(float a, float b) { return b == 0 ? 0 : a / b; }

        public Vector3 lossyScale
        {
            get
            {
                if (parent_ == null) return localScale;
                Vector3 s = parent_.lossyScale;
                return new Vector3(localScale.x * s.x, localScale.y * s.y, localScale.z * s.z);
            }
        }

        public Quaternion rotation
        {
            get { return new Quaternion(parent_ == null ? localEuler : parent_.rotation.eulerAngles + localEuler); }
            set { localEuler = parent_ == null ? value.eulerAngles : value.eulerAngles - parent_.rotation.eulerAngles; }
        }

        public void SetParent(Transform newParent) { SetParent(newParent, true); }

        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            Vector3 pos = position, scale = lossyScale;
            Quaternion rot = rotation;
            if (parent_ != null) parent_.children.Remove(this);
            parent_ = newParent;
            if (newParent != null) newParent.children.Add(this);
            if (worldPositionStays)
            {
                position = pos;
                rotation = rot;
                Vector3 s = newParent == null ? new Vector3(1, 1, 1) : newParent.lossyScale;
                localScale = new Vector3(Divide(scale.x, s.x), Divide(scale.y, s.y), Divide(scale.z, s.z));
            }
            Host.Wake(gameObject);
        }

        /// <summary>
        /// A direct child by name, active or not.
        /// </summary>
        public Transform Find(string childName) { return children.FirstOrDefault(c => c.name == childName && !c.destroyed); }

        public void Translate(float x, float y, float z) { position += Turn(new Vector3(x, y, z), WorldAngle); }
        public void Rotate(Vector3 eulers) { localEuler += eulers; }
        public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }

        public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }
    }
}
