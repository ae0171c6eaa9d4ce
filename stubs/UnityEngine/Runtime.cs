// Stand-in for the Unity engine: time, input, screen, log, saved preferences, resources, animator,
// audio source and the attributes the scripts carry, and the host that runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace UnityEngine
{
    /// <summary>
    /// A simulated clock that moves 1/60 s a frame.
    /// </summary>
    public static class Time
    {
        public static float time { get { return Scene.frameCount / 60f; } }
        public static float deltaTime { get { return 1f / 60f; } }
        /// <summary>
        /// Follows the frame count, unlike Unity, where it measures real time.
        /// </summary>
        public static float realtimeSinceStartup { get { return time; } }
    }

    public static class Input
    {
        public static Vector3 mousePosition;
        static bool downPending, upPending, down, up;

        internal static void press(Vector3 point)
        {
            mousePosition = point;
            downPending = true;
        }

        internal static void release(Vector3 point)
        {
            mousePosition = point;
            upPending = true;
        }

        internal static void beginFrame()
        {
            down = downPending;
            up = upPending;
            downPending = upPending = false;
        }

        public static bool GetMouseButtonDown(int button)
        {
            // Only button 0 is tracked; other buttons always read false, unlike Unity.
            return button == 0 && down;
        }

        public static bool GetMouseButtonUp(int button)
        {
            return button == 0 && up;
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed and writable, unlike Unity, where width and height are read-only and come from the
        /// display.
        /// </summary>
        public static int width = 1024;
        public static int height = 576;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("Error: " + message);
        }
    }

    /// <summary>
    /// Kept in memory, loaded on first use from the file PLAYERPREFS_FILE names (else one in the
    /// home folder), written there by Save and when the host ends.
    /// </summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, object> values;

        static string path
        {
            get
            {
                string p = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE");
                if (string.IsNullOrEmpty(p)) p = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".unity-stand-in-playerprefs.json");
                return p;
            }
        }

        static Dictionary<string, object> prefs
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, object>();
                if (File.Exists(path))
                {
                    foreach (KeyValuePair<string, JsonNode> pair in JsonNode.Parse(File.ReadAllText(path)).AsObject())
                    {
                        string v = pair.Value.GetValue<string>();
                        string text = v.Substring(2);
                        if (v[0] == 'i') values[pair.Key] = int.Parse(text, CultureInfo.InvariantCulture);
                        else if (v[0] == 'f') values[pair.Key] = float.Parse(text, CultureInfo.InvariantCulture);
                        else values[pair.Key] = text;
                    }
                }
                return values;
            }
        }

        internal static void forget()
        {
            values = null;
        }

        public static bool HasKey(string key) { return prefs.ContainsKey(key); }
        public static void DeleteKey(string key) { prefs.Remove(key); }
        public static void SetInt(string key, int value) { prefs[key] = value; }
        public static void SetFloat(string key, float value) { prefs[key] = value; }
        public static void SetString(string key, string value) { prefs[key] = value; }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return prefs.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        }

        public static float GetFloat(string key, float defaultValue = 0f)
        {
            return prefs.TryGetValue(key, out object v) && v is float f ? f : defaultValue;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return prefs.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
        }

        public static void Save()
        {
            JsonObject o = new JsonObject();
            foreach (KeyValuePair<string, object> pair in prefs)
            {
                string type = pair.Value is int ? "i:" : pair.Value is float ? "f:" : "s:";
                o[pair.Key] = type + Convert.ToString(pair.Value, CultureInfo.InvariantCulture);
            }
            File.WriteAllText(path, o.ToJsonString());
        }
    }

    public class AudioClip : Object
    {
    }

    /// <summary>
    /// Prefabs and clips are blank placeholders named after the path's last part (missing art);
    /// a ScriptableObject is read from Resources/path.json beside the program.
    /// </summary>
    public static class Resources
    {
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();
        static GameObject assets;

        public static Object Load(string path)
        {
            // Always loads as a GameObject, unlike Unity, whose untyped Load returns whatever
            // asset the path holds.
            return Load<GameObject>(path);
        }

        public static T Load<T>(string path) where T : Object
        {
            if (loaded.TryGetValue(typeof(T).Name + path, out Object o) && o) return o as T;
            string last = path.Substring(path.LastIndexOf('/') + 1);
            if (typeof(ScriptableObject).IsAssignableFrom(typeof(T)))
            {
                string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
                if (!File.Exists(file)) return null;
                o = (Object)JsonFields.read(JsonNode.Parse(File.ReadAllText(file)), typeof(T));
            }
            else if (typeof(T) == typeof(AudioClip)) o = new AudioClip();
            else
            {
                if (!assets)
                {
                    assets = new GameObject("Resources");
                    assets.SetActive(false);
                }
                GameObject go = new GameObject(last);
                go.transform.SetParent(assets.transform);
                go.AddComponent<UI.Image>();
                o = go;
            }
            o.name = last;
            loaded[typeof(T).Name + path] = o;
            return o as T;
        }
    }

    /// <summary>
    /// Public fields by name, as the engine's JsonUtility fills them.
    /// </summary>
    internal static class JsonFields
    {
        internal static object read(JsonNode node, Type type)
        {
            if (node == null) return null;
            if (type == typeof(string)) return node.GetValue<string>();
            if (type == typeof(bool)) return node.GetValue<bool>();
            if (type == typeof(int)) return node.GetValue<int>();
            if (type == typeof(float)) return node.GetValue<float>();
            if (type.IsEnum) return Enum.ToObject(type, node.GetValue<int>());
            if (type.IsArray || (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)))
            {
                Type e = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
                IList list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(e));
                foreach (JsonNode item in node.AsArray()) list.Add(read(item, e));
                if (!type.IsArray) return list;
                Array a = Array.CreateInstance(e, list.Count);
                list.CopyTo(a, 0);
                return a;
            }
            if (typeof(Object).IsAssignableFrom(type) && !typeof(ScriptableObject).IsAssignableFrom(type)) return null;
            object target = Activator.CreateInstance(type);
            foreach (KeyValuePair<string, JsonNode> pair in node.AsObject())
            {
                FieldInfo f = type.GetField(pair.Key, BindingFlags.Instance | BindingFlags.Public);
                if (f != null) f.SetValue(target, read(pair.Value, f.FieldType));
            }
            return target;
        }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, int> integers = new Dictionary<string, int>();

        /// <summary>
        /// Any name is stored, unlike Unity, which only sets a parameter the controller defines.
        /// </summary>
        public void SetInteger(string name, int value)
        {
            integers[name] = value;
        }

        public int GetInteger(string name)
        {
            return integers.TryGetValue(name, out int v) ? v : 0;
        }

        public AnimatorControllerParameter[] parameters
        {
            // Lists only the names set so far, unlike Unity, which lists every parameter of the
            // controller.
            get
            {
                List<AnimatorControllerParameter> list = new List<AnimatorControllerParameter>();
                foreach (string name in integers.Keys) list.Add(new AnimatorControllerParameter { name = name });
                return list.ToArray();
            }
        }
    }

    public class AnimatorControllerParameter
    {
        public string name;
    }

    /// <summary>
    /// No sound device: playing only sets isPlaying.
    /// </summary>
    public class AudioSource : Behaviour
    {
        public float volume = 1f;
        public AudioClip clip;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute
    {
        /// <summary>
        /// The text is dropped, unlike Unity, which keeps it in a header field.
        /// </summary>
        public HeaderAttribute(string header)
        {
        }
    }

    /// <summary>
    /// Only the parameterless form exists, unlike Unity, which also takes a height.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class SpaceAttribute : Attribute
    {
    }

    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public RequireComponent(Type type)
        {
        }
    }

    public class CreateAssetMenuAttribute : Attribute
    {
        public string menuName;
        public string fileName;
    }

    /// <summary>
    /// Plays the engine's part for the example and the tests: frames, the pointer, and the scene's
    /// end.
    /// </summary>
    public static class Host
    {
        public static bool pointerOverUI;

        public static void frame()
        {
            Scene.frame();
        }

        public static void run(float seconds)
        {
            int frames = (int)Math.Ceiling(seconds * 60f - 1E-03f);
            for (int i = 0; i < frames; i++) Scene.frame();
        }

        /// <summary>
        /// What builds the scene of that name when it is loaded, and returns its root object.
        /// </summary>
        public static void registerScene(string name, Func<GameObject> build)
        {
            SceneManagement.SceneManager.builders[name] = build;
        }

        /// <summary>
        /// The root objects of the scenes loaded now.
        /// </summary>
        public static IEnumerable<GameObject> loadedScenes
        {
            get { return SceneManagement.SceneManager.loaded.Values; }
        }

        public static void mouseDown(Vector3 point)
        {
            Input.press(point);
        }

        public static void mouseMove(Vector3 point)
        {
            Input.mousePosition = point;
        }

        public static void mouseUp(Vector3 point)
        {
            Input.release(point);
        }

        /// <summary>
        /// Runs the PointerDown entries of the object's EventTrigger.
        /// </summary>
        public static void pointerDown(GameObject go)
        {
            EventSystems.EventTrigger trigger = go.GetComponent<EventSystems.EventTrigger>();
            if (!trigger) return;
            EventSystems.PointerEventData data = new EventSystems.PointerEventData(EventSystems.EventSystem.current);
            foreach (EventSystems.EventTrigger.Entry entry in trigger.triggers.ToArray())
            {
                if (entry.eventID == EventSystems.EventTriggerType.PointerDown) Scene.call(() => entry.callback.Invoke(data));
            }
        }

        /// <summary>
        /// Every object destroyed, with OnDisable and OnDestroy; saved preferences are read again
        /// from their file on next use.
        /// </summary>
        public static void clearScene()
        {
            Scene.clear();
            PlayerPrefs.forget();
            pointerOverUI = false;
            Input.mousePosition = Vector3.zero;
            Input.beginFrame();
        }

        /// <summary>
        /// The program ends: preferences are saved, as the engine does on quit, and the scene is
        /// cleared.
        /// </summary>
        public static void quit()
        {
            PlayerPrefs.Save();
            clearScene();
        }

    }
}
