// Stand-in for the Unity engine's object model (Object, GameObject, Component, Transform,
// Behaviour, MonoBehaviour, ScriptableObject): only the members that the game's scripts, the
// example and the tests call. Host runs their life cycle.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // A destroyed object compares equal to null and is false as a bool, as in Unity.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return o != null; }
        public override bool Equals(object o) { return ReferenceEquals(this, o); }
        public override int GetHashCode() { return base.GetHashCode(); }

        public static void Destroy(Object obj) { Host.destroying.Add(obj); }

        public static Object[] FindObjectsOfType(Type type)
        {
            List<Object> found = new List<Object>();
            foreach (GameObject go in Host.objects)
                if (go.activeInHierarchy)
                    found.AddRange(go.components.FindAll(type.IsInstanceOfType));
            Array array = Array.CreateInstance(type, found.Count);
            Array.Copy(found.ToArray(), array, found.Count);
            return (Object[])array;
        }

        public static Object FindObjectOfType(Type type)
        {
            Object[] found = FindObjectsOfType(type);
            return found.Length > 0 ? found[0] : null;
        }

        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            Host.objects.Add(this);
            transform = AddComponent<Transform>();
        }

        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        public void SetActive(bool value)
        {
            active = value;
            if (value && !Host.building) Host.Wake(this, true);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T found) return found;
            return default(T);
        }

        /// <summary>
        /// Searches inactive children too in this stub. Unity's GetComponentInChildren without the
        /// includeInactive flag returns only components on active game objects.
        /// </summary>
        public T GetComponentInChildren<T>()
        {
            T found = GetComponent<T>();
            foreach (Transform child in transform.children)
                if (found == null) found = child.gameObject.GetComponentInChildren<T>();
            return found;
        }

        public void SendMessage(string methodName)
        {
            foreach (Component c in components.ToArray()) Host.Send(c, methodName);
        }

        /// <summary>
        /// Unity's GameObject.Find also accepts a slash-separated hierarchy path. This stub only
        /// compares the whole name.
        /// </summary>
        public static GameObject Find(string name)
        {
            return Host.objects.Find(go => go.name == name && go.activeInHierarchy);
        }

        /// <summary>
        /// A tag that is not defined in the project gives an empty array in this stub, unlike
        /// Unity, which throws an exception.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Host.objects.FindAll(go => go.tag == tag && go.activeInHierarchy).ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        internal bool awoken, started;

        public Transform transform { get { return gameObject.transform; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public bool CompareTag(string tag) { return gameObject.tag == tag; }
        // What `show` prints of this component, or null.
        internal virtual string Describe() { return null; }
    }

    public class Transform : Component
    {
        public Vector3 position, eulerAngles;
        internal readonly List<Transform> children = new List<Transform>();

        public Transform parent { get; private set; }

        public void SetParent(Transform p)
        {
            if ((object)parent != null) parent.children.Remove(this);
            parent = p;
            if ((object)p != null) p.children.Add(this);
        }

        public void LookAt(Transform target)
        {
            Vector3 d = target.position - position;
            float pitch = -MathF.Atan2(d.y, MathF.Sqrt(d.x * d.x + d.z * d.z)), yaw = MathF.Atan2(d.x, d.z);
            eulerAngles = new Vector3(Mathf.Repeat(pitch * 180 / MathF.PI, 360), Mathf.Repeat(yaw * 180 / MathF.PI, 360), 0);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public static void print(object message) { Debug.Log(message); }

        public void StartCoroutine(IEnumerator routine)
        {
            Host.Step(new Host.Routine { owner = this, body = routine });
        }

        public void Invoke(string methodName, float time)
        {
            Host.routines.Add(new Host.Routine { owner = this, method = methodName, at = Host.time + time, frame = Time.frameCount });
        }
    }

    public class ScriptableObject : Object { }
}
