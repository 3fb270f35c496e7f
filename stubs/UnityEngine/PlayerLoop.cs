// Stand-in for the Unity engine: the frame driver. It holds the scene and runs, one fixed frame at
// a time, what Unity's player loop runs: Awake/OnEnable at activation, Start, FixedUpdate, Update,
// due Invokes, coroutines, tweens, animation events, destroys and a pending scene load. The host
// registers the scenes, builds prefabs and drives the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        public const float FrameTime = 0.02f;

        // Every line the game logs; Print shows it (the console by default).
        public static readonly List<string> Output = new List<string>();
        public static Action<string> Print = Console.WriteLine;

        class Routine { public MonoBehaviour owner; public IEnumerator body; public string method; public double until; public int frame; public bool done; }
        class Call_ { public MonoBehaviour owner; public string method; public double at; public float repeat; public bool done; }
        class Doom { public Object target; public double at; }

        internal static readonly List<GameObject> roots = new List<GameObject>();
        static readonly List<MonoBehaviour> live = new List<MonoBehaviour>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<Call_> invokes = new List<Call_>();
        static readonly List<Doom> dooms = new List<Doom>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static string pendingLoad;
        static bool building;
        internal static double time, unscaledTime;
        static int frame;

        /// <summary>Clears the scene and every schedule; the next load starts a new run.</summary>
        public static void Reset()
        {
            foreach (GameObject root in roots.ToArray()) MarkDestroyed(root);
            roots.Clear(); live.Clear(); routines.Clear(); invokes.Clear(); dooms.Clear(); scenes.Clear(); Output.Clear();
            LeanTween.Clear();
            Animation.playing.Clear();
            pendingLoad = null;
            time = unscaledTime = 0;
            frame = 0;
            Time.timeScale = 1f;
            Input.mousePosition = Vector3.zero;
        }

        public static void Register(string sceneName, Action build) { scenes[sceneName] = build; }

        public static void UsePrefsFile(string path) { PlayerPrefs.Open(path); }

        /// <summary>Takes a built object out of the scene: it is a prefab, woken only in its copies.</summary>
        public static GameObject Prefab(GameObject go)
        {
            roots.Remove(go);
            SetInScene(go, false);
            return go;
        }

        /// <summary>Runs whole frames for the given scaled-or-not seconds of play.</summary>
        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / FrameTime); i > 0; i--) Frame();
        }

        public static void Frame()
        {
            frame++;
            float delta = FrameTime * Time.timeScale;
            time += delta;
            unscaledTime += FrameTime;
            foreach (MonoBehaviour mb in live.ToArray())
            {
                if (!mb.started && Running(mb))
                {
                    mb.started = true;
                    if (Call(mb, "Start") is IEnumerator start) StartCoroutine(mb, start, null);
                }
            }
            // FixedUpdate runs once per frame whenever timeScale is above zero, so it follows
            // frames rather than scaled time. At timeScale 0.5 each frame adds 0.01 scaled
            // seconds, so it runs once per 0.01 scaled seconds, whereas Unity runs it once per
            // fixedDeltaTime of scaled time.
            if (Time.timeScale > 0f) Each("FixedUpdate");
            Each("Update");
            foreach (Call_ call in invokes.ToArray())
            {
                if (call.done || time < call.at) continue;
                if (call.repeat > 0f) call.at += call.repeat; else call.done = true;
                if (Running(call.owner)) Call(call.owner, call.method); else call.done = true;
            }
            invokes.RemoveAll(c => c.done);
            foreach (Routine r in routines.ToArray())
            {
                if (!r.done && r.frame < frame && time >= r.until) Step(r);
            }
            routines.RemoveAll(r => r.done);
            LeanTween.Tick(delta, FrameTime);
            Animation.Tick(delta);
            foreach (Doom d in dooms.ToArray())
            {
                if (time >= d.at)
                {
                    dooms.Remove(d);
                    DestroyNow(d.target);
                }
            }
            if (pendingLoad != null) LoadNow();
        }

        static bool Running(MonoBehaviour mb) { return !mb.destroyed && mb.gameObject.enabledNow; }

        static void Each(string method)
        {
            foreach (MonoBehaviour mb in live.ToArray())
            {
                if (mb.started && Running(mb) && Method(mb.GetType(), method) != null) Call(mb, method);
            }
        }

        // ---------- calls by name ----------

        static MethodInfo Method(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name == name && m.GetParameters().Length <= 1 && (found == null || m.GetParameters().Length == 0)) found = m;
                }
            }
            methods[(type, name)] = found;
            return found;
        }

        internal static object Call(MonoBehaviour mb, string name, object arg = null)
        {
            MethodInfo m = Method(mb.GetType(), name);
            if (m == null) return null;
            try
            {
                return m.Invoke(mb, m.GetParameters().Length == 0 ? null : new[] { arg });
            }
            catch (TargetInvocationException e)
            {
                Report(e.InnerException);
                return null;
            }
        }

        internal static void Report(Exception e)
        {
            string[] trace = (e.StackTrace ?? "").Split('\n');
            Log(e.GetType().Name + ": " + e.Message + (trace.Length > 0 ? "\n" + trace[0].TrimEnd() : ""));
        }

        internal static void Log(string line)
        {
            Output.Add(line);
            Print(line);
        }

        /// <summary>
        /// SendMessage, and the host's touches and collisions: every script of an active object with
        /// the method gets it, with the argument where the method takes one.
        /// </summary>
        public static void Send(GameObject go, string method, object arg, bool requireReceiver)
        {
            if (go == null || !go.activeInHierarchy) return;
            bool received = false;
            foreach (Component c in go.components.ToArray())
            {
                if (c is MonoBehaviour mb && Method(mb.GetType(), method) != null)
                {
                    received = true;
                    Call(mb, method, arg);
                }
            }
            if (!received && requireReceiver) Log("SendMessage " + method + " has no receiver!");
        }

        // ---------- coroutines and Invokes ----------

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body, string method)
        {
            if (body == null) return null;
            if (!owner.gameObject.activeInHierarchy)
            {
                Log("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Routine r = new Routine { owner = owner, body = body, method = method };
            routines.Add(r);
            Step(r);
            return new Coroutine();
        }

        static void Step(Routine r)
        {
            bool more;
            try
            {
                more = r.body.MoveNext();
            }
            catch (Exception e)
            {
                Report(e);
                more = false;
            }
            if (!more) r.done = true;
            if (r.done) return;
            r.frame = frame;
            // Any yielded value other than WaitForSeconds waits just one frame here, and that
            // includes a yielded Coroutine, whereas Unity waits for a yielded Coroutine to finish
            // before resuming.
            r.until = r.body.Current is WaitForSeconds wait ? time + wait.seconds : time;
        }

        internal static void StopCoroutines(MonoBehaviour owner, string method)
        {
            foreach (Routine r in routines)
            {
                if (r.owner == owner && r.method == method) r.done = true;
            }
        }

        internal static void Invoke(MonoBehaviour owner, string method, float delay, float repeat)
        {
            invokes.Add(new Call_ { owner = owner, method = method, at = time + delay, repeat = repeat });
        }

        internal static void CancelInvoke(MonoBehaviour owner, string method)
        {
            foreach (Call_ call in invokes)
            {
                if (call.owner == owner && call.method == method) call.done = true;
            }
        }

        static void StopAll(MonoBehaviour owner)
        {
            foreach (Routine r in routines) if (ReferenceEquals(r.owner, owner)) r.done = true;
            foreach (Call_ call in invokes) if (ReferenceEquals(call.owner, owner)) call.done = true;
        }

        // ---------- scene, activation and the hierarchy ----------

        internal static void AddRoot(GameObject go)
        {
            roots.Add(go);
            go.inScene = true;
        }

        // A new object is in the scene and, outside a scene build, active at once.
        internal static void Place(GameObject go)
        {
            AddRoot(go);
            Refresh(go);
        }

        static bool Live(GameObject go) { return go.inScene && !go.destroyed && !building && go.activeInHierarchy; }

        // Brings the object's enabled state in line with the hierarchy: wakes or puts to sleep.
        static void Refresh(GameObject go)
        {
            if (Live(go)) Activate(go); else Deactivate(go);
        }

        static void Activate(GameObject go)
        {
            if (go.enabledNow) return;
            go.enabledNow = true;
            foreach (Component c in go.components.ToArray())
            {
                if (!go.enabledNow) return;
                Wake(c);
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                if (!go.enabledNow) return;
                Refresh(child.gameObject);
            }
        }

        static void Deactivate(GameObject go)
        {
            if (!go.enabledNow) return;
            go.enabledNow = false;
            foreach (Transform child in go.transform.children.ToArray()) Deactivate(child.gameObject);
            foreach (Component c in go.components.ToArray())
            {
                if (c is MonoBehaviour mb)
                {
                    Call(mb, "OnDisable");
                    StopAll(mb);
                }
                else
                {
                    c.Disabled();
                }
            }
        }

        internal static void SetActive(GameObject go, bool value)
        {
            if (go.self == value) return;
            go.self = value;
            Refresh(go);
        }

        // A component added to an active object wakes at once.
        internal static void Added(Component c)
        {
            if (c.gameObject.enabledNow) Wake(c);
        }

        // A script gets Awake once, then OnEnable; an engine component does its own enable work.
        static void Wake(Component c)
        {
            if (c is MonoBehaviour mb)
            {
                if (!mb.awoken)
                {
                    mb.awoken = true;
                    live.Add(mb);
                    Call(mb, "Awake");
                }
                if (c.gameObject.enabledNow) Call(mb, "OnEnable");
            }
            else
            {
                c.Enabled();
            }
        }

        internal static void SetParent(Transform t, Transform parent)
        {
            Vector3 world = t.position;
            if (t.parentTransform is null) roots.Remove(t.gameObject); else t.parentTransform.children.Remove(t);
            t.parentTransform = parent;
            if (parent is null) roots.Add(t.gameObject); else parent.children.Add(t);
            t.position = world;
            SetInScene(t.gameObject, parent is null || parent.gameObject.inScene);
            Refresh(t.gameObject);
        }

        static void SetInScene(GameObject go, bool inScene)
        {
            go.inScene = inScene;
            foreach (Transform child in go.transform.children) SetInScene(child.gameObject, inScene);
        }

        internal static GameObject Find(string path) { return Find(path, false); }

        /// <summary>GameObject.Find, or with inactive objects too (for the host's show).</summary>
        public static GameObject Find(string path, bool inactiveToo)
        {
            string[] parts = path.Split('/');
            foreach (GameObject root in roots.ToArray())
            {
                GameObject found = Search(root.transform, parts, inactiveToo);
                if (found != null) return found;
            }
            return null;
        }

        static GameObject Search(Transform t, string[] parts, bool inactiveToo)
        {
            if (!t.gameObject.self && !inactiveToo) return null;
            Transform up = t;
            // A path with a leading slash never matches here, whereas in Unity "/a/b" finds b
            // under the root a. For "/a/b" the parts are "", "a" and "b": b and a match, then up
            // is the root's null parent, so the loop ends before i reaches 0 with a match.
            for (int i = parts.Length - 1; i >= 0 && up != null && up.name == parts[i]; i--)
            {
                up = up.parentTransform;
                if (i == 0) return t.gameObject;
            }
            foreach (Transform child in t.children)
            {
                GameObject found = Search(child, parts, inactiveToo);
                if (found != null) return found;
            }
            return null;
        }

        internal static Camera MainCamera()
        {
            foreach (GameObject root in roots)
            {
                Camera camera = FindCamera(root.transform);
                if (camera != null) return camera;
            }
            return null;
        }

        static Camera FindCamera(Transform t)
        {
            if (!t.gameObject.self) return null;
            if (t.gameObject.tag == "MainCamera" && t.GetComponent<Camera>() != null) return t.GetComponent<Camera>();
            foreach (Transform child in t.children)
            {
                Camera camera = FindCamera(child);
                if (camera != null) return camera;
            }
            return null;
        }

        // ---------- Instantiate, Destroy and scene loads ----------

        /// <summary>
        /// A deep copy of the object with its children and components: the copy's references into
        /// the copied hierarchy point at the copies. It is named "name(Clone)", placed in the scene
        /// and woken there.
        /// </summary>
        internal static GameObject Instantiate(GameObject original, Vector3? position)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            List<(Component, Component)> pairs = new List<(Component, Component)>();
            GameObject copy = Copy(original, map, pairs);
            foreach ((Component from, Component to) in pairs) CopyFields(from, to, map);
            copy.name = original.name + "(Clone)";
            AddRoot(copy);
            SetInScene(copy, true);
            if (position.HasValue) copy.transform.position = position.Value;
            Refresh(copy);
            return copy;
        }

        static GameObject Copy(GameObject original, Dictionary<Object, Object> map, List<(Component, Component)> pairs)
        {
            GameObject copy = new GameObject(original.name, false);
            copy.tag = original.tag;
            copy.self = original.self;
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localScale = original.transform.localScale;
            map[original] = copy;
            map[original.transform] = copy.transform;
            foreach (Component c in original.components)
            {
                if (c is Transform) continue;
                Component made = (Component)Activator.CreateInstance(c.GetType());
                copy.Attach(made);
                map[c] = made;
                pairs.Add((c, made));
            }
            foreach (Transform child in original.transform.children)
            {
                GameObject childCopy = Copy(child.gameObject, map, pairs);
                childCopy.transform.parentTransform = copy.transform;
                copy.transform.children.Add(childCopy.transform);
            }
            return copy;
        }

        // The stand-ins' components are copied whole; a game script keeps its public fields, as
        // Unity serializes them.
        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            // Engine components get all their fields copied, but a game script keeps only its
            // public fields, with no regard to attributes, unlike Unity. A private
            // [SerializeField] field is not copied and a public [NonSerialized] one is. A List or
            // other class value is shared with the original rather than rebuilt, and an array is
            // only a shallow clone with its references remapped.
            bool engine = from.GetType().Assembly == typeof(Component).Assembly;
            for (Type t = from.GetType(); t != typeof(Component) && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!engine && !f.IsPublic) continue;
                    object value = f.GetValue(from);
                    if (value is Object o && map.TryGetValue(o, out Object inner))
                    {
                        value = inner;
                    }
                    else if (value is Array array && !(value is string))
                    {
                        Array copied = (Array)array.Clone();
                        for (int i = 0; i < copied.Length; i++)
                        {
                            if (copied.GetValue(i) is Object element && map.TryGetValue(element, out Object mapped)) copied.SetValue(mapped, i);
                        }
                        value = copied;
                    }
                    f.SetValue(to, value);
                }
            }
        }

        internal static void Destroy(Object target, float delay)
        {
            if (target == null) return;
            dooms.Add(new Doom { target = target, at = time + delay });
        }

        static void DestroyNow(Object target)
        {
            if (target == null) return;
            if (target is GameObject go)
            {
                // Marked first, so that an OnDisable cannot wake the hierarchy that is going away.
                MarkDestroyed(go);
                // No OnDestroy is ever sent here, whereas Unity calls it on each script of a
                // destroyed object. The scripts of an enabled object get only OnDisable, through
                // this Deactivate.
                Deactivate(go);
                if (go.transform.parentTransform is null) roots.Remove(go); else go.transform.parentTransform.children.Remove(go.transform);
            }
            else
            {
                // A destroyed component is only marked here, and it gets no OnDisable, whereas
                // Unity removes it and calls OnDisable and OnDestroy on a script. It stays in the
                // component list, so GetComponent can still return it, and it then compares equal
                // to null.
                target.destroyed = true;
            }
        }

        static void MarkDestroyed(GameObject go)
        {
            go.destroyed = true;
            foreach (Component c in go.components)
            {
                c.destroyed = true;
                if (c is MonoBehaviour mb)
                {
                    live.Remove(mb);
                    StopAll(mb);
                }
            }
            foreach (Transform child in go.transform.children) MarkDestroyed(child.gameObject);
        }

        internal static void Load(string sceneName) { pendingLoad = sceneName; }

        /// <summary>
        /// Everything not kept by DontDestroyOnLoad goes; the registered scene is built, then woken.
        /// </summary>
        static void LoadNow()
        {
            string sceneName = pendingLoad;
            pendingLoad = null;
            if (!scenes.ContainsKey(sceneName))
            {
                Log("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings.");
                return;
            }
            foreach (GameObject root in roots.ToArray())
            {
                if (!root.kept) DestroyNow(root);
            }
            Application.loadedLevelName = sceneName;
            building = true;
            try
            {
                scenes[sceneName]();
            }
            finally
            {
                building = false;
            }
            foreach (GameObject root in roots.ToArray()) Refresh(root);
        }
    }
}
