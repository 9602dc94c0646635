// Stand-in for the engine's player loop: what a scene load, a frame and the engine's messages do.
// The start (app/) and the tests drive it: they build a scene between BeginScene and EndScene (as the
// engine deserializes a scene before Awake), then step frames with a time. Device stand-ins Report what
// they were asked; exceptions in scripts are logged and kept in Errors, as the engine logs and goes on.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        class InvokeCall
        {
            public MonoBehaviour owner;
            public string method;
            public float due;
        }

        class Routine
        {
            public MonoBehaviour owner;
            public readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
            public object wait;
            public float until;
            public Coroutine handle;
        }

        static readonly List<GameObject> all = new List<GameObject>();
        static readonly List<InvokeCall> invokes = new List<InvokeCall>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<Object> toDestroy = new List<Object>();
        static readonly Dictionary<string, MethodInfo[]> methods = new Dictionary<string, MethodInfo[]>();
        static readonly MethodInfo memberwise = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);
        static int nextOrder;
        static int building;
        static string pendingScene;
        internal static bool makingAsset;

        /// <summary>What the device stand-ins were asked, in order (events, URLs, movies, saved images, scenes).</summary>
        public static readonly List<string> Asked = new List<string>();
        /// <summary>Exceptions thrown by scripts, logged as the engine logs them.</summary>
        public static readonly List<string> Errors = new List<string>();
        /// <summary>Where Debug.Log and print write (the player log).</summary>
        public static TextWriter Log = TextWriter.Null;
        /// <summary>Host names the code names, mapped to a base address on this machine ("http://127.0.0.1:5071").</summary>
        public static readonly Dictionary<string, string> Hosts = new Dictionary<string, string>();
        /// <summary>The scenes of the build, by index, and what builds one by name.</summary>
        public static string[] Scenes = new string[0];
        public static Action<string> BuildScene;
        public static event Action OnReset;

        public static int loadedLevel;
        public static string loadedLevelName;

        public static void Report(string line)
        {
            Asked.Add(line);
            Log.WriteLine(line);
        }

        internal static int Register(GameObject go)
        {
            all.Add(go);
            return nextOrder++;
        }

        /// <summary>Live scene objects in creation order.</summary>
        public static IEnumerable<GameObject> Objects()
        {
            return all.Where(go => !go.destroyed && !go.asset).ToArray();
        }

        /// <summary>Builds a prefab: an asset that gets no messages and is only cloned.</summary>
        public static T Asset<T>(Func<T> build)
        {
            bool was = makingAsset;
            makingAsset = true;
            building++;
            try
            {
                return build();
            }
            finally
            {
                building--;
                makingAsset = was;
            }
        }

        public static void BeginScene()
        {
            building++;
        }

        public static void EndScene()
        {
            building--;
            if (building > 0)
                return;
            foreach (GameObject go in Objects())
                Refresh(go, false);
        }

        /// <summary>Loads the first scene of the build.</summary>
        public static void Start()
        {
            LoadNow(Scenes[0]);
        }

        internal static void LoadScene(string name)
        {
            pendingScene = name;
        }

        static void LoadNow(string name)
        {
            foreach (GameObject go in Objects())
                if (go.transform.parent == null && !go.kept)
                    DestroyNow(go);
            loadedLevel = Array.IndexOf(Scenes, name);
            loadedLevelName = name;
            BeginScene();
            BuildScene(name);
            EndScene();
            foreach (MonoBehaviour mb in Live())
                Message(mb, "OnLevelWasLoaded", loadedLevel);
            Report("scene loaded: " + name);
        }

        /// <summary>Forgets every object, call and saved-prefs cache: the next start is a new run of the app.</summary>
        public static void Reset()
        {
            foreach (GameObject go in all)
            {
                go.destroyed = true;
                foreach (Component c in go.components)
                    c.destroyed = true;
            }
            all.Clear();
            invokes.Clear();
            routines.Clear();
            toDestroy.Clear();
            Asked.Clear();
            Errors.Clear();
            building = 0;
            pendingScene = null;
            loadedLevel = 0;
            Time.time = 0;
            PlayerPrefs.Forget();
            if (OnReset != null)
                OnReset();
        }

        /// <summary>Runs frames for the given seconds of game time.</summary>
        public static void Run(float seconds)
        {
            int frames = Math.Max(1, (int)Math.Ceiling(seconds / 0.02f - 0.001f));
            for (int i = 0; i < frames; i++)
                Step(0.02f);
        }

        /// <summary>One frame: Start, FixedUpdate, Update, OnGUI, animations, due Invokes, coroutines, downloads, destroys, a scene load.</summary>
        public static void Step(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            foreach (MonoBehaviour mb in Live())
            {
                if (!mb.started && mb.isActiveAndEnabled && !mb.destroyed)
                {
                    mb.started = true;
                    Message(mb, "Start");
                }
            }
            MonoBehaviour[] live = Live();
            // In this stub each frame sends FixedUpdate exactly once, before Update and with the
            // frame's own time step; Unity runs FixedUpdate on a fixed step, zero or more times
            // per frame. OnGUI is also sent once here, where Unity sends it at least twice a
            // frame, for layout and for repaint.
            foreach (string message in new[] { "FixedUpdate", "Update", "OnGUI" })
                foreach (MonoBehaviour mb in live)
                    if (mb.started && mb.isActiveAndEnabled && !mb.destroyed)
                        Message(mb, message);
            foreach (GameObject go in Objects())
                foreach (Animation animation in go.components.OfType<Animation>().ToArray())
                    if (animation.isActiveAndEnabled && !animation.destroyed)
                        animation.Advance(deltaTime);

            foreach (InvokeCall call in invokes.Where(c => c.due <= Time.time + 0.0001f).OrderBy(c => c.due).ToArray())
            {
                if (!invokes.Remove(call) || call.owner.destroyed)
                    continue;
                Message(call.owner, call.method);
            }

            foreach (Routine r in routines.ToArray())
            {
                if (r.owner.destroyed || !r.owner.gameObject.activeInHierarchy)
                    routines.Remove(r);
                else
                    Advance(r);
            }

            WWW.FinishPending();
            Object[] doomed = toDestroy.ToArray();
            toDestroy.Clear();
            foreach (Object o in doomed)
                DestroyNow(o);

            if (pendingScene != null)
            {
                string name = pendingScene;
                pendingScene = null;
                LoadNow(name);
            }
        }

        static MonoBehaviour[] Live()
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (GameObject go in Objects())
                foreach (Component c in go.components)
                    if (c is MonoBehaviour && !c.destroyed)
                        list.Add((MonoBehaviour)c);
            return list.ToArray();
        }

        /// <summary>Brings each component's Awake / OnEnable / OnDisable up to date with its object's state.</summary>
        internal static void Refresh(GameObject go, bool children = true)
        {
            if (building > 0 || go.asset || go.destroyed)
                return;
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour)
                    UpdateState((MonoBehaviour)c);
            if (children)
                foreach (Transform child in go.transform.children.ToArray())
                    Refresh(child.gameObject);
        }

        static void UpdateState(MonoBehaviour mb)
        {
            if (mb.destroyed)
                return;
            GameObject go = mb.gameObject;
            if (!go.activeInHierarchy)
            {
                Disable(mb);
                return;
            }
            if (!mb.awoken)
            {
                mb.awoken = true;
                Message(mb, "Awake");
                if (mb.destroyed || !go.activeInHierarchy)
                    return;
            }
            if (mb.enabled && !mb.enableSent)
            {
                mb.enableSent = true;
                Message(mb, "OnEnable");
                // Sent with every OnEnable here, whatever the object holds; Unity sends
                // OnBecameVisible and OnBecameInvisible only to objects with a renderer, as a
                // camera starts or stops seeing them.
                Message(mb, "OnBecameVisible");
            }
            else if (!mb.enabled)
            {
                Disable(mb);
            }
        }

        static void Disable(MonoBehaviour mb)
        {
            if (!mb.enableSent)
                return;
            mb.enableSent = false;
            Message(mb, "OnBecameInvisible");
            Message(mb, "OnDisable");
        }

        internal static void QueueDestroy(Object obj)
        {
            toDestroy.Add(obj);
        }

        /// <summary>
        /// Sends OnDisable but never OnDestroy, both for a lone component and for a whole object;
        /// Unity also sends OnDestroy to each destroyed script whose object had been active.
        /// </summary>
        static void DestroyNow(Object obj)
        {
            if (obj.destroyed)
                return;
            GameObject go = obj as GameObject;
            if (go == null)
            {
                Component c = (Component)obj;
                if (c is MonoBehaviour)
                    Disable((MonoBehaviour)c);
                c.destroyed = true;
                c.gameObject.components.Remove(c);
                return;
            }
            foreach (Transform child in go.transform.children.ToArray())
                DestroyNow(child.gameObject);
            foreach (Component c in go.components.ToArray())
            {
                if (c is MonoBehaviour)
                    Disable((MonoBehaviour)c);
                c.destroyed = true;
            }
            if (go.transform.parent != null)
                go.transform.parent.children.Remove(go.transform);
            go.destroyed = true;
            all.Remove(go);
        }

        /// <summary>Finds a message by name on the most derived type that declares it, private ones too.</summary>
        internal static MethodInfo FindMessage(Type type, string name, int parameters)
        {
            foreach (MethodInfo m in Messages(type, name))
                if (m.GetParameters().Length == parameters)
                    return m;
            return null;
        }

        static MethodInfo[] Messages(Type type, string name)
        {
            string key = type.FullName + "." + name;
            MethodInfo[] found;
            if (methods.TryGetValue(key, out found))
                return found;
            found = new MethodInfo[0];
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(m => m.Name == name && m.GetParameters().Length < 2).ToArray();
                if (found.Length > 0)
                    break;
            }
            methods[key] = found;
            return found;
        }

        /// <summary>Calls a message on a component: with the value when the method takes one, else without.</summary>
        internal static void Message(Component c, string name, object value = null)
        {
            MethodInfo[] found = Messages(c.GetType(), name);
            if (found.Length == 0)
                return;
            MethodInfo m = found.FirstOrDefault(f => f.GetParameters().Length == (value == null ? 0 : 1)) ?? found[0];
            object[] args = m.GetParameters().Length == 0 ? null : new[] { value };
            try
            {
                object result = m.Invoke(c, args);
                if (result is IEnumerator && c is MonoBehaviour)
                    StartCoroutine((MonoBehaviour)c, (IEnumerator)result);
            }
            catch (TargetInvocationException e)
            {
                LogException(e.InnerException);
            }
        }

        public static void LogException(Exception e)
        {
            Errors.Add(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
            Log.WriteLine(e);
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float time)
        {
            invokes.Add(new InvokeCall { owner = owner, method = method, due = Time.time + time });
        }

        internal static void CancelInvoke(MonoBehaviour owner, string method)
        {
            invokes.RemoveAll(c => c.owner == owner && (method == null || c.method == method));
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Routine r = new Routine { owner = owner, handle = new Coroutine() };
            r.stack.Push(routine);
            routines.Add(r);
            Advance(r);
            return r.handle;
        }

        static bool Ready(Routine r)
        {
            if (r.wait == null)
                return true;
            if (r.wait is WaitForSeconds)
                return Time.time + 0.0001f >= r.until;
            if (r.wait is WWW)
                return ((WWW)r.wait).WaitDone();
            if (r.wait is Coroutine)
                return ((Coroutine)r.wait).done;
            return true;
        }

        static void Advance(Routine r)
        {
            while (Ready(r))
            {
                IEnumerator top = r.stack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception e)
                {
                    LogException(e);
                    moved = false;
                    r.stack.Clear();
                }
                if (!moved)
                {
                    if (r.stack.Count > 0)
                        r.stack.Pop();
                    if (r.stack.Count == 0)
                    {
                        r.handle.done = true;
                        routines.Remove(r);
                        return;
                    }
                    r.wait = null;
                    continue;
                }
                object current = top.Current;
                if (current is IEnumerator)
                {
                    r.stack.Push((IEnumerator)current);
                    r.wait = null;
                    continue;
                }
                r.wait = current;
                if (current is WaitForSeconds)
                    r.until = Time.time + ((WaitForSeconds)current).seconds;
                // null and anything else wait for the next frame
                if (r.wait == null)
                    r.wait = new WaitForSeconds(0);
                return;
            }
        }

        /// <summary>Clones a prefab or scene object's tree; references inside it point at the clones.</summary>
        internal static Object Clone(Object original)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            bool was = makingAsset;
            makingAsset = false;
            building++;
            GameObject root;
            try
            {
                root = CloneTree(source, null, map);
                foreach (KeyValuePair<Object, Object> pair in map.ToArray())
                    if (pair.Value is Component && !(pair.Value is Transform))
                        Remap((Component)pair.Value, map);
            }
            finally
            {
                building--;
                makingAsset = was;
            }
            Refresh(root);
            return original is GameObject ? root : map[original];
        }

        static GameObject CloneTree(GameObject source, GameObject parent, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(parent == null ? source.name + "(Clone)" : source.name);
            go.activeSelfValue = source.activeSelfValue;
            RectTransform from = (RectTransform)source.transform, to = (RectTransform)go.transform;
            to.anchoredPosition = from.anchoredPosition;
            to.sizeDelta = from.sizeDelta;
            to.localScale = from.localScale;
            to.position = from.position;
            to.rotation = from.rotation;
            map[source] = go;
            map[from] = to;
            foreach (Component c in source.components.Skip(1))
            {
                // A shallow copy of every field, private and unserialized ones included: lists and
                // other class objects stay shared with the original, and Remap below gives new
                // arrays of engine objects and new UnityEvent copies only. Unity's Instantiate
                // copies only serialized fields and gives the clone its own copies of them.
                Component copy = (Component)memberwise.Invoke(c, null);
                copy.destroyed = false;
                if (copy is MonoBehaviour)
                {
                    MonoBehaviour mb = (MonoBehaviour)copy;
                    mb.awoken = mb.started = mb.enableSent = false;
                }
                copy.Attach(go);
                go.components.Add(copy);
                map[c] = copy;
            }
            foreach (Transform child in source.transform.children)
            {
                GameObject childCopy = CloneTree(child.gameObject, go, map);
                childCopy.transform.SetParent(go.transform);
            }
            return go;
        }

        static void Remap(Component copy, Dictionary<Object, Object> map)
        {
            for (Type t = copy.GetType(); t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = f.GetValue(copy);
                    Object o = value as Object;
                    Object mapped;
                    // A List of engine objects is not remapped in this stub and still points at
                    // the original's objects; Unity's Instantiate points such serialized
                    // references inside the cloned tree at the clones.
                    if (!ReferenceEquals(o, null) && map.TryGetValue(o, out mapped))
                    {
                        f.SetValue(copy, mapped);
                    }
                    else if (value is Events.UnityEvent)
                    {
                        f.SetValue(copy, ((Events.UnityEvent)value).Copy());
                    }
                    else if (value is Array && typeof(Object).IsAssignableFrom(f.FieldType.GetElementType()))
                    {
                        Array array = (Array)((Array)value).Clone();
                        for (int i = 0; i < array.Length; i++)
                        {
                            Object item = array.GetValue(i) as Object;
                            if (!ReferenceEquals(item, null) && map.TryGetValue(item, out mapped))
                                array.SetValue(mapped, i);
                        }
                        f.SetValue(copy, array);
                    }
                }
            }
        }
    }

    public class YieldInstruction
    {
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal bool done;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
