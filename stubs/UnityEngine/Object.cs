// Stand-in for the Unity engine (UnityEngine): objects, the hierarchy and scripts. It renders
// nothing; the rules the game's scripts rely on are kept (a destroyed object equals null, Find by
// name or path, Instantiate's deep copy). Only the members that the game and its host call.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        string objectName = "";
        internal bool destroyed;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        // A destroyed object compares equal to null, as in Unity.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }
        /// <summary>
        /// Equals is plain reference equality here, so a destroyed object's Equals(null) is false,
        /// unlike Unity, whose Equals compares the way == does.
        /// </summary>
        public override bool Equals(object other) { return ReferenceEquals(this, other); }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override string ToString() { return name; }

        /// <summary>
        /// Only a GameObject is copied here: for a component, original as GameObject is null and
        /// PlayerLoop.Instantiate throws, whereas Unity copies the component's GameObject and
        /// returns the copied component.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)(Object)PlayerLoop.Instantiate(original as GameObject, null);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            // The rotation is ignored here, unlike Unity, which gives the copy that rotation.
            return (T)(Object)PlayerLoop.Instantiate(original as GameObject, position);
        }

        public static void Destroy(Object obj) { PlayerLoop.Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t) { PlayerLoop.Destroy(obj, t); }

        public static void DontDestroyOnLoad(Object target)
        {
            // Only a GameObject is kept here and a component argument is ignored, whereas Unity
            // keeps the component's GameObject.
            if (target is GameObject go) go.kept = true;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool self = true, inScene, enabledNow, kept;
        public string tag = "Untagged";
        public Transform transform { get; private set; }
        public GameObject gameObject { get { return this; } }

        public GameObject() : this("New Game Object") { }

        public GameObject(string name) : this(name, true) { }

        // A copy being made by Instantiate is placed in the scene and woken only when it is whole.
        internal GameObject(string name, bool placed)
        {
            this.name = name;
            transform = new Transform();
            Attach(transform);
            if (placed) PlayerLoop.Place(this);
        }

        public bool activeSelf { get { return self; } }
        public bool activeInHierarchy { get { return self && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); } }
        public bool active { get { return activeInHierarchy; } }

        public void SetActive(bool value) { PlayerLoop.SetActive(this, value); }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            Attach(component);
            PlayerLoop.Added(component);
            return component;
        }

        internal void Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T found) return found;
            }
            return default(T);
        }

        public static GameObject Find(string name) { return PlayerLoop.Find(name); }

        public void SendMessage(string methodName) { PlayerLoop.Send(this, methodName, null, true); }
        public void SendMessage(string methodName, object value) { PlayerLoop.Send(this, methodName, value, true); }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

        // The engine's own components do their enable and disable work here (an Animation plays).
        internal virtual void Enabled() { }
        internal virtual void Disabled() { }
    }

    /// <summary>
    /// Positions are translation only: the world position is the parent's plus the local one.
    /// </summary>
    public class Transform : Component, IEnumerable
    {
        internal Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;

        public Vector3 position
        {
            get { return parentTransform is null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform is null ? value : value - parentTransform.position; }
        }

        // Setting the parent keeps the world position.
        public Transform parent
        {
            get { return parentTransform; }
            set { PlayerLoop.SetParent(this, value); }
        }

        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }

        // A path of child names, "a/b"; inactive children are found too.
        public Transform Find(string path)
        {
            Transform current = this;
            foreach (string part in path.Split('/'))
            {
                current = current.children.Find(c => c.name == part);
                if (current is null) return null;
            }
            return current;
        }

        public Transform FindChild(string path) { return Find(path); }

        public IEnumerator GetEnumerator()
        {
            for (int i = 0; i < children.Count; i++) yield return children[i];
        }
    }

    /// <summary>
    /// Scripts have no enabled flag here, unlike Unity's MonoBehaviour, so a script gets its
    /// updates only while its GameObject is enabled in the scene.
    /// </summary>
    public class MonoBehaviour : Component
    {
        internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine) { return PlayerLoop.StartCoroutine(this, routine, null); }

        public Coroutine StartCoroutine(string methodName)
        {
            return PlayerLoop.StartCoroutine(this, PlayerLoop.Call(this, methodName) as IEnumerator, methodName);
        }

        public void StopCoroutine(string methodName) { PlayerLoop.StopCoroutines(this, methodName); }
        public void Invoke(string methodName, float time) { PlayerLoop.Invoke(this, methodName, time, 0f); }
        public void InvokeRepeating(string methodName, float time, float repeatRate) { PlayerLoop.Invoke(this, methodName, time, repeatRate); }
        public void CancelInvoke(string methodName) { PlayerLoop.CancelInvoke(this, methodName); }
        public static void print(object message) { Debug.Log(message); }
    }

    public sealed class Coroutine { }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}
