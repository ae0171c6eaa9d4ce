// Stand-in for the Unity engine: the scene's objects, its messages and the frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class YieldInstruction
    {
    }

    public class WaitForSeconds : YieldInstruction
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class WaitForEndOfFrame : YieldInstruction
    {
    }

    public class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal bool done;
        internal int readyFrame;
        internal float readyTime;
        internal bool atEndOfFrame;
    }

    internal static class Scene
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Component> components = new List<Component>();
        static readonly HashSet<Component> awake = new HashSet<Component>();
        static readonly HashSet<Component> started = new HashSet<Component>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Object> toDestroy = new List<Object>();
        static readonly List<(MonoBehaviour owner, string method, float time, int frame)> invokes =
            new List<(MonoBehaviour, string, float, int)>();
        internal static int frameCount;
        static bool inEndOfFrame;

        internal static bool isAwake(Component c)
        {
            return awake.Contains(c);
        }

        /// <summary>
        /// Calls a message by name, private or public, on the most derived class that has it, and
        /// returns its result; an exception is written as an error line.
        /// </summary>
        internal static object send(Component c, string message)
        {
            for (Type t = c.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (m == null) continue;
                object result = null;
                call(() => result = m.Invoke(c, null));
                return result;
            }
            return null;
        }

        internal static void call(Action a)
        {
            try
            {
                a();
            }
            catch (Exception e)
            {
                while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
                Debug.LogError(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
            }
        }

        static bool isEnabled(Component c)
        {
            return !(c is Behaviour b) || b.enabled;
        }

        /// <summary>
        /// Awake on the first activation, then OnEnable.
        /// </summary>
        internal static void wake(Component c)
        {
            if (c.destroyed) return;
            if (awake.Add(c)) send(c, "Awake");
            if (!c.destroyed && isEnabled(c) && c.gameObject.activeInHierarchy) send(c, "OnEnable");
        }

        static void collect(GameObject go, List<GameObject> list)
        {
            if (!go.activeSelf) return;
            list.Add(go);
            foreach (Transform child in go.transform.children.ToArray()) collect(child.gameObject, list);
        }

        /// <summary>
        /// Runs Awake/OnEnable or OnDisable on the object and its active children when its place in
        /// the active hierarchy changed.
        /// </summary>
        internal static void activeChanged(GameObject go, bool wasActive)
        {
            bool now = go.activeInHierarchy;
            if (now == wasActive) return;
            List<GameObject> list = new List<GameObject>();
            if (now) collect(go, list);
            else
            {
                list.Add(go);
                foreach (Transform child in go.transform.children.ToArray()) collect(child.gameObject, list);
            }
            foreach (GameObject o in list)
            {
                foreach (Component c in o.components.ToArray())
                {
                    if (c is Transform) continue;
                    if (now) wake(c);
                    else if (awake.Contains(c) && isEnabled(c)) send(c, "OnDisable");
                }
            }
        }

        internal static void destroyLater(Object obj)
        {
            if (!toDestroy.Contains(obj)) toDestroy.Add(obj);
        }

        static void destroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject go)
            {
                if (go.activeInHierarchy) go.SetActive(false);
                foreach (Transform child in go.transform.children.ToArray()) destroyNow(child.gameObject);
                foreach (Component c in go.components.ToArray())
                {
                    if (!(c is Transform)) destroyNow(c);
                }
                go.transform.SetParent(null);
                objects.Remove(go);
                go.transform.destroyed = true;
                go.destroyed = true;
            }
            else
            {
                Component c = (Component)obj;
                if (c.gameObject.activeInHierarchy && awake.Contains(c) && isEnabled(c)) send(c, "OnDisable");
                if (awake.Contains(c)) send(c, "OnDestroy");
                c.gameObject.components.Remove(c);
                components.Remove(c);
                awake.Remove(c);
                started.Remove(c);
                c.destroyed = true;
            }
        }

        /// <summary>
        /// Copies the object, its children and their components with their serialized field
        /// values; references inside the copied tree point to the copies.
        /// </summary>
        internal static GameObject copy(GameObject original, Transform parent)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject root = copyTree(original, map);
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                if (pair.Key is Component c && !(c is Transform)) Serializer.copyFields(c, (Component)pair.Value, map);
            }
            if (parent != null) root.transform.SetParent(parent);
            root.inScene = true;
            activeChanged(root, false);
            return root;
        }

        static GameObject copyTree(GameObject original, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(original.name + (map.Count == 0 ? "(Clone)" : ""));
            go.inScene = false;
            if (!original.activeSelf) go.SetActive(false);
            map[original] = go;
            map[original.transform] = go.transform;
            go.transform.localPosition = original.transform.localPosition;
            go.transform.rotation = original.transform.rotation;
            go.transform.localScale = original.transform.localScale;
            foreach (Component c in original.components)
            {
                if (c is Transform || c.destroyed) continue;
                Component n = (Component)Activator.CreateInstance(c.GetType());
                n.owner = go;
                Serializer.fillDefaults(n);
                if (c is Behaviour b) ((Behaviour)n).enabled = b.enabled;
                go.components.Add(n);
                components.Add(n);
                map[c] = n;
            }
            foreach (Transform child in original.transform.children)
            {
                GameObject cgo = copyTree(child.gameObject, map);
                cgo.transform.SetParent(go.transform);
                cgo.inScene = true;
            }
            return go;
        }

        internal static Coroutine startCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine co = new Coroutine();
            co.owner = owner;
            co.routine = routine;
            coroutines.Add(co);
            step(co);
            return co;
        }

        static void step(Coroutine co)
        {
            bool more = false;
            call(() => more = co.routine.MoveNext());
            if (!more)
            {
                co.done = true;
                return;
            }
            object y = co.routine.Current;
            // Any other value, a Coroutine included, resumes on the next frame, unlike Unity,
            // where yielding a Coroutine waits until it ends.
            co.readyFrame = frameCount + 1;
            co.readyTime = 0f;
            co.atEndOfFrame = false;
            if (y is WaitForSeconds w) co.readyTime = Time.time + w.seconds;
            else if (y is WaitForEndOfFrame)
            {
                co.atEndOfFrame = true;
                co.readyFrame = inEndOfFrame ? frameCount + 1 : frameCount;
            }
        }

        static bool alive(Coroutine co)
        {
            return !co.done && co.owner && co.owner.gameObject.activeInHierarchy;
        }

        static void resume(bool endOfFrame)
        {
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (!alive(co)) continue;
                if (co.atEndOfFrame != endOfFrame || co.readyFrame > frameCount || co.readyTime > Time.time) continue;
                step(co);
            }
            coroutines.RemoveAll(co => !alive(co));
        }

        internal static void invoke(MonoBehaviour owner, string method, float time)
        {
            invokes.Add((owner, method, Time.time + time, frameCount));
        }

        static void runInvokes()
        {
            foreach (var inv in invokes.ToArray())
            {
                if (inv.frame >= frameCount || inv.time > Time.time) continue;
                invokes.Remove(inv);
                if (inv.owner && inv.owner.gameObject.activeInHierarchy) send(inv.owner, inv.method);
            }
        }

        internal static void frame()
        {
            frameCount++;
            Input.beginFrame();
            foreach (Component c in components.ToArray())
            {
                if (c.destroyed || started.Contains(c) || !awake.Contains(c) || !isEnabled(c) || !c.gameObject.activeInHierarchy) continue;
                started.Add(c);
                // A Start that yields runs as a coroutine.
                if (send(c, "Start") is IEnumerator routine) startCoroutine((MonoBehaviour)c, routine);
            }
            // Only Update is sent; LateUpdate and FixedUpdate, which Unity also calls, are never
            // sent here.
            foreach (Component c in components.ToArray())
            {
                if (c.destroyed || !started.Contains(c) || !isEnabled(c) || !c.gameObject.activeInHierarchy) continue;
                send(c, "Update");
            }
            resume(false);
            runInvokes();
            inEndOfFrame = true;
            resume(true);
            inEndOfFrame = false;
            destroyPending();
        }

        static void destroyPending()
        {
            while (toDestroy.Count > 0)
            {
                Object o = toDestroy[0];
                toDestroy.RemoveAt(0);
                destroyNow(o);
            }
        }

        internal static void clear()
        {
            foreach (GameObject go in objects.ToArray())
            {
                if (go.transform.parent == null) destroyNow(go);
            }
            toDestroy.Clear();
            destroyPending();
            objects.Clear();
            components.Clear();
            awake.Clear();
            started.Clear();
            coroutines.Clear();
            invokes.Clear();
            SceneManagement.SceneManager.loaded.Clear();
            frameCount = 0;
        }
    }

    /// <summary>
    /// What the engine's serializer leaves in a component's fields.
    /// </summary>
    internal static class Serializer
    {
        internal static IEnumerable<FieldInfo> fields(Type type)
        {
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
                    if (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) yield return f;
                }
            }
        }

        static bool isSerializableClass(Type t)
        {
            return t.IsClass && !typeof(Object).IsAssignableFrom(t) && !typeof(Delegate).IsAssignableFrom(t)
                && t.IsDefined(typeof(SerializableAttribute), false) && t.GetConstructor(Type.EmptyTypes) != null;
        }

        /// <summary>
        /// Arrays, lists, UnityEvents and [Serializable] classes are never null; strings are "".
        /// </summary>
        internal static void fillDefaults(object target)
        {
            foreach (FieldInfo f in fields(target.GetType()))
            {
                if (f.GetValue(target) != null) continue;
                Type t = f.FieldType;
                if (t == typeof(string)) f.SetValue(target, "");
                else if (t.IsArray) f.SetValue(target, Array.CreateInstance(t.GetElementType(), 0));
                else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(target, Activator.CreateInstance(t));
                else if (typeof(Events.UnityEventBase).IsAssignableFrom(t) || isSerializableClass(t)) f.SetValue(target, Activator.CreateInstance(t));
            }
        }

        static object remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o && map.TryGetValue(o, out Object n)) return n;
            if (value is Array a && typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
            {
                Array c = (Array)a.Clone();
                for (int i = 0; i < c.Length; i++) c.SetValue(remap(c.GetValue(i), map), i);
                return c;
            }
            return value;
        }

        internal static void copyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            foreach (FieldInfo f in fields(from.GetType()))
            {
                // Lists and [Serializable] class instances stay shared with the original, as do
                // arrays of anything but engine objects, unlike Unity, whose Instantiate gives the
                // copy its own.
                f.SetValue(to, remap(f.GetValue(from), map));
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        /// <summary>
        /// Only Additive exists; Unity also has Single, which unloads the scenes already open.
        /// </summary>
        Additive
    }

    /// <summary>
    /// A scene is built by what the host registered under its name and kept by its root object;
    /// loads are additive.
    /// </summary>
    public static class SceneManager
    {
        internal static readonly Dictionary<string, Func<GameObject>> builders = new Dictionary<string, Func<GameObject>>();
        internal static readonly Dictionary<string, GameObject> loaded = new Dictionary<string, GameObject>();

        public static void LoadScene(string sceneName, LoadSceneMode mode)
        {
            if (!builders.TryGetValue(sceneName, out Func<GameObject> build))
            {
                Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings");
                return;
            }
            // The scene is built at once, unlike Unity, where LoadScene finishes in the next
            // frame.
            loaded[sceneName] = build();
        }

        /// <summary>
        /// The scene's root object goes at the end of the frame, as Destroy does.
        /// </summary>
        public static void UnloadSceneAsync(string sceneName)
        {
            // Returns nothing to wait on, unlike Unity, which gives an AsyncOperation.
            if (loaded.Remove(sceneName, out GameObject root)) Object.Destroy(root);
        }
    }
}
