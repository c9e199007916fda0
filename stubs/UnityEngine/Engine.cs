// Stand-in for Unity's player loop: the lifecycle called by reflection, coroutines, deferred
// Destroy, Instantiate, and a SynchronizationContext like Unity's. Engine is not Unity's API: it
// is the small surface the example host and the tests use to reset, load, run frames and quit.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Plugins.AntiAddictionUIKit;
using UnityEngine.Advertisements;

namespace UnityEngine.Host
{
    public static class Engine
    {
        static int nextId;
        internal static readonly Dictionary<int, Object> objects = new Dictionary<int, Object>();
        internal static readonly List<GameObject> gameObjects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly HashSet<Object> doomed = new HashSet<Object>();
        static readonly List<MonoBehaviour> pendingStarts = new List<MonoBehaviour>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static readonly FrameContext context = new FrameContext();
        static bool loaded;

        internal static int frameCount;
        internal static float deltaTime;
        internal static string webHost;

        /// <summary>Game time in seconds since the reset.</summary>
        public static double Time { get; private set; }
        /// <summary>Application.persistentDataPath: UNITY_DATA_PATH, or save/ in the current folder.</summary>
        public static string DataPath { get; private set; }
        /// <summary>Every Debug line since the reset.</summary>
        public static readonly List<string> Log = new List<string>();
        /// <summary>Print Debug lines to the console as they happen.</summary>
        public static bool Echo;

        /// <summary>Forgets every object and reads the settings again; ids start from 1.</summary>
        public static void Reset()
        {
            foreach (var obj in objects.Values)
                obj.destroyed = true;
            nextId = 0;
            objects.Clear();
            gameObjects.Clear();
            behaviours.Clear();
            doomed.Clear();
            pendingStarts.Clear();
            loaded = false;
            frameCount = 0;
            deltaTime = 0;
            Time = 0;
            Log.Clear();
            DataPath = Path.GetFullPath(Environment.GetEnvironmentVariable("UNITY_DATA_PATH") ?? "save");
            Directory.CreateDirectory(DataPath);
            webHost = Environment.GetEnvironmentVariable("UNITY_WEB_HOST")?.TrimEnd('/');
            PlayerPrefs.Reload();
            Random.InitState(Environment.TickCount);
            Advertisement.Reset();
            AntiAddictionUIKit.Reset();
            context.Clear();
            SynchronizationContext.SetSynchronizationContext(context);
        }

        /// <summary>Marks a built object as a prefab: out of the scene, no callbacks, no searches.</summary>
        public static void MarkPrefab(GameObject gameObject) => gameObject.prefab = true;

        /// <summary>The host has wired the scene: Awake and OnEnable for every active behaviour.</summary>
        public static void Load()
        {
            SynchronizationContext.SetSynchronizationContext(context);
            loaded = true;
            foreach (var gameObject in SceneObjects().ToList())
            {
                if (!gameObject.activeInHierarchy)
                    continue;
                foreach (var behaviour in gameObject.components.OfType<MonoBehaviour>().ToList())
                    Enable(behaviour);
            }
        }

        /// <summary>Runs frames of the given length until that much game time has passed.</summary>
        public static void Tick(double seconds, float frameLength = 0.05f)
        {
            int frames = (int)Math.Round(seconds / frameLength);
            for (int i = 0; i < frames; i++)
                Frame(frameLength);
        }

        /// <summary>One frame: due Starts, Updates, coroutines, posted continuations, destroys.</summary>
        public static void Frame(float frameLength)
        {
            SynchronizationContext.SetSynchronizationContext(context);
            frameCount++;
            deltaTime = frameLength;
            Time += frameLength;
            // Only Start and Update run as frame callbacks here; Unity also calls FixedUpdate on
            // its fixed timestep and LateUpdate after Update.
            RunStarts();
            foreach (var behaviour in behaviours.ToList())
                if (behaviour.started && behaviour.live)
                    Call(behaviour, "Update");
            foreach (var behaviour in behaviours.ToList())
            {
                foreach (var routine in behaviour.routines.ToList())
                    if (behaviour.live && !routine.done && routine.Ready())
                        routine.Step();
                behaviour.routines.RemoveAll(r => r.done);
            }
            context.Drain();
            FlushDestroys();
        }

        static void RunStarts()
        {
            while (pendingStarts.Count > 0)
            {
                var due = pendingStarts.ToList();
                pendingStarts.Clear();
                foreach (var behaviour in due.Where(b => b.live && !b.started && !b.destroyed))
                {
                    behaviour.started = true;
                    if (Call(behaviour, "Start") is IEnumerator routine)
                        behaviour.StartCoroutine(routine);
                }
            }
        }

        /// <summary>OnApplicationQuit for every live behaviour.</summary>
        public static void Quit()
        {
            SynchronizationContext.SetSynchronizationContext(context);
            foreach (var behaviour in behaviours.ToList())
                if (behaviour.live)
                    Call(behaviour, "OnApplicationQuit");
            context.Drain();
        }

        /// <summary>
        /// Runs a host action (a click, typed text) as Unity runs a button: exceptions are logged, and
        /// the Starts it made due run before the next input, as they do in Unity.
        /// </summary>
        public static void Run(Action action)
        {
            SynchronizationContext.SetSynchronizationContext(context);
            try
            {
                action();
            }
            catch (Exception e)
            {
                Debug.LogException(e is TargetInvocationException t ? t.InnerException : e);
            }
            RunStarts();
        }

        /// <summary>Components in the scene that are not destroyed or due to be, in creation order.</summary>
        public static IEnumerable<Component> LiveComponents() =>
            SceneObjects().SelectMany(g => g.components).Where(c => !doomed.Contains(c) && !doomed.Contains(c.gameObject))
                .OrderBy(c => c.id);

        public static IEnumerable<GameObject> SceneObjects() => gameObjects.Where(InScene);

        internal static int Register(Object obj)
        {
            objects[++nextId] = obj;
            return nextId;
        }

        internal static bool InScene(GameObject gameObject)
        {
            if (gameObject.destroyed)
                return false;
            var root = gameObject.transform;
            while (root.parent != null)
                root = root.parent;
            return !root.gameObject.prefab;
        }

        internal static void ComponentAdded(Component component)
        {
            if (component is MonoBehaviour behaviour && loaded && InScene(component.gameObject) &&
                component.gameObject.activeInHierarchy)
                Enable(behaviour);
        }

        internal static void Instantiated(GameObject root)
        {
            if (loaded && root.activeSelf)
                Walk(root, true);
        }

        internal static void ActivationChanged(GameObject gameObject, bool wasActive)
        {
            if (loaded && InScene(gameObject) && gameObject.activeInHierarchy != wasActive)
                Walk(gameObject, !wasActive);
        }

        static void Walk(GameObject gameObject, bool active)
        {
            foreach (var behaviour in gameObject.components.OfType<MonoBehaviour>().ToList())
            {
                if (active)
                    Enable(behaviour);
                else
                    Disable(behaviour);
            }
            foreach (var child in gameObject.transform.children.ToList())
                if (child.gameObject.activeSelf)
                    Walk(child.gameObject, active);
        }

        static void Enable(MonoBehaviour behaviour)
        {
            if (behaviour.live || behaviour.destroyed)
                return;
            behaviour.live = true;
            if (!behaviour.awoken)
            {
                behaviour.awoken = true;
                Call(behaviour, "Awake");
            }
            Call(behaviour, "OnEnable");
            if (!behaviour.started && !pendingStarts.Contains(behaviour))
                pendingStarts.Add(behaviour);
        }

        static void Disable(MonoBehaviour behaviour)
        {
            if (!behaviour.live)
                return;
            behaviour.live = false;
            behaviour.StopAllCoroutines();
            Call(behaviour, "OnDisable");
        }

        internal static MethodInfo FindMethod(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out var found))
                return found;
            for (var t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                found = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic |
                                          BindingFlags.DeclaredOnly, Type.EmptyTypes);
            return methods[(type, name)] = found;
        }

        static object Call(MonoBehaviour behaviour, string name)
        {
            var method = FindMethod(behaviour.GetType(), name);
            if (method == null)
                return null;
            try
            {
                return method.Invoke(behaviour, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
                return null;
            }
        }

        internal static void QueueDestroy(Object obj)
        {
            if (obj != null)
                doomed.Add(obj);
        }

        static void FlushDestroys()
        {
            var due = doomed.ToList();
            doomed.Clear();
            foreach (var obj in due)
            {
                if (obj is GameObject gameObject)
                {
                    gameObject.transform.parent?.children.Remove(gameObject.transform);
                    gameObject.transform.parentTransform = null;
                    DestroyTree(gameObject);
                }
                else if (obj is Component component)
                {
                    component.gameObject.components.Remove(component);
                    Kill(component);
                }
                else
                {
                    Kill(obj);
                }
            }
        }

        static void DestroyTree(GameObject gameObject)
        {
            foreach (var child in gameObject.transform.children.ToList())
                DestroyTree(child.gameObject);
            foreach (var component in gameObject.components)
                Kill(component);
            Kill(gameObject);
            gameObjects.Remove(gameObject);
        }

        static void Kill(Object obj)
        {
            // A destroyed behaviour gets neither OnDisable nor OnDestroy here, while Unity calls
            // both when it destroys an enabled behaviour.
            obj.destroyed = true;
            objects.Remove(obj.id);
            if (obj is MonoBehaviour behaviour)
            {
                behaviour.live = false;
                behaviour.StopAllCoroutines();
                behaviours.Remove(behaviour);
            }
        }

        /// <summary>Runs posted continuations inside the frame loop, as Unity's context does.</summary>
        sealed class FrameContext : SynchronizationContext
        {
            readonly ConcurrentQueue<(SendOrPostCallback, object)> queue = new ConcurrentQueue<(SendOrPostCallback, object)>();

            public override void Post(SendOrPostCallback callback, object state) => queue.Enqueue((callback, state));
            /// <summary>
            /// Send always runs the callback at once on the calling thread, while Unity's context
            /// does so only on the main thread and otherwise blocks until the main loop has run it.
            /// </summary>
            public override void Send(SendOrPostCallback callback, object state) => callback(state);
            public override SynchronizationContext CreateCopy() => this;

            public void Clear() => queue.Clear();

            public void Drain()
            {
                while (queue.TryDequeue(out var work))
                {
                    try
                    {
                        work.Item1(work.Item2);
                    }
                    catch (Exception e)
                    {
                        Debug.LogException(e);
                    }
                }
            }
        }
    }

    /// <summary>Instantiate: copies a prefab or scene object with its children and components.</summary>
    static class Cloner
    {
        public static T Clone<T>(T original, Vector3 position) where T : Object
        {
            var source = original as GameObject ?? ((Component)(Object)original).gameObject;
            var map = new Dictionary<Object, Object>();
            var root = CopyTree(source, null, map);
            root.name = source.name + "(Clone)";
            root.transform.position = position;
            foreach (var pair in map)
                if (pair.Key is Component component && !(component is Transform))
                    CopyFields(component, pair.Value, map);
            Engine.Instantiated(root);
            return (T)map[original];
        }

        static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name) { tag = source.tag };
            if (!source.activeSelf)
                copy.SetActive(false);
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (var component in source.components.Where(c => !(c is Transform)))
            {
                var clone = (Component)Activator.CreateInstance(component.GetType(), true);
                copy.Attach(clone);
                map[component] = clone;
            }
            if (parent != null)
            {
                copy.transform.parentTransform = parent;
                parent.children.Add(copy.transform);
            }
            foreach (var child in source.transform.children)
                CopyTree(child.gameObject, copy.transform, map);
            return copy;
        }

        static void CopyFields(Component source, Object target, Dictionary<Object, Object> map)
        {
            for (var type = source.GetType(); type != typeof(MonoBehaviour) && type != typeof(Behaviour) &&
                                              type != typeof(Component); type = type.BaseType)
            {
                // Every instance field is copied, private and non-serialized ones included, and
                // reference values such as lists end up shared between original and clone; Unity's
                // Instantiate copies only serialized fields and gives the clone its own copies of
                // serialized lists and classes.
                foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public |
                                                     BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    field.SetValue(target, Remap(field.GetValue(source), map));
            }
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object obj)
                return map.TryGetValue(obj, out var copy) ? copy : obj;
            // Only Object arrays have their elements remapped to the clone's objects; references
            // held in a List or a nested class still point at the original, whereas Unity remaps
            // those too.
            if (value is Object[] array)
            {
                var copies = (Object[])array.Clone();
                for (int i = 0; i < copies.Length; i++)
                    copies[i] = (Object)Remap(copies[i], map);
                return copies;
            }
            return value;
        }
    }
}

namespace UnityEngine
{
    /// <summary>A running coroutine: a stack of iterators, resumed when what it waits for is done.</summary>
    public sealed class Coroutine
    {
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool done;
        object waitFor;
        double resumeAt;
        int steppedFrame;

        internal Coroutine(IEnumerator routine) => stack.Push(routine);

        internal bool Ready()
        {
            if (Host.Engine.frameCount <= steppedFrame)
                return false;
            if (waitFor is Coroutine other)
                return other.done;
            return Host.Engine.Time + 1e-6 >= resumeAt;
        }

        internal void Step()
        {
            steppedFrame = Host.Engine.frameCount;
            while (stack.Count > 0 && !done)
            {
                var top = stack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    done = true;
                    return;
                }
                if (!moved)
                {
                    stack.Pop();
                    continue;
                }
                if (top.Current is IEnumerator nested)
                {
                    stack.Push(nested);
                    continue;
                }
                waitFor = top.Current;
                // WaitForSecondsRealtime counts game time here rather than unscaled real time, and
                // any other yielded value resumes on the next frame, whereas Unity resumes
                // WaitForEndOfFrame at the end of the same frame.
                resumeAt = Host.Engine.Time + (waitFor is WaitForSeconds wait ? wait.seconds :
                    waitFor is WaitForSecondsRealtime real ? real.seconds : 0);
                return;
            }
            done = true;
        }
    }
}
