// Stand-in for the Unity engine: only the members that the game's scripts call, with a frame loop
// (Engine.Run) that plays the engine's part without sleeping. No rendering, no physics.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>
    /// No == overload here, so an object from an unloaded scene still differs from null, unlike
    /// Unity, where a destroyed object equals null.
    /// </summary>
    public class Object
    {
        public string name;
        internal bool kept;

        public static void DontDestroyOnLoad(Object target)
        {
            // Marks only the object passed, and scene loads check the GameObject's mark, so
            // passing a component keeps nothing here; Unity keeps the component's whole
            // GameObject.
            target.kept = true;
        }
    }

    public class GameObject : Object
    {
        public bool activeSelf = true;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) { this.name = name; }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this, name = name };
            // Only Start runs, on the next frame; Awake, which Unity calls inside AddComponent,
            // and Update are never called here.
            Engine.toStart.Add(component);
            return component;
        }

        /// <summary>
        /// Only the flag changes: an inactive object still gets Start and runs coroutines here,
        /// which Unity would not do.
        /// </summary>
        public void SetActive(bool value) { activeSelf = value; }
    }

    public class Component : Object
    {
        public GameObject gameObject;
    }

    public class MonoBehaviour : Component
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine { owner = this, routine = routine };
            if (coroutine.Resume())
                Engine.coroutines.Add(coroutine);
            return coroutine;
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal float wakeTime;

        // Runs to the next yield; null waits a frame, WaitForSeconds that much game time.
        internal bool Resume()
        {
            if (!routine.MoveNext())
                return false;
            // Any other yield, a nested coroutine included, waits one frame here; Unity waits for
            // a nested coroutine to finish.
            wakeTime = Engine.time + (routine.Current is WaitForSeconds wait ? wait.seconds : 0);
            return true;
        }
    }

    public class WaitForSeconds
    {
        public float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class AsyncOperation
    {
        public bool allowSceneActivation = true;
        internal string sceneName;
    }

    /// <summary>The host side of the frame loop.</summary>
    public static class Engine
    {
        public const float Step = 1f / 64;
        public static float time;
        internal static List<Component> toStart = new List<Component>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        internal static List<AsyncOperation> loading = new List<AsyncOperation>();
        internal static string sceneToLoad;

        public static void Run(float seconds)
        {
            for (float end = time + seconds; time < end;)
            {
                time += Step;
                Frame();
            }
        }

        static void Frame()
        {
            foreach (AsyncOperation operation in loading.Where(o => o.allowSceneActivation).ToList())
            {
                loading.Remove(operation);
                Load(operation.sceneName);
            }
            List<Coroutine> waiting = coroutines.ToList();
            List<Component> starting = toStart;
            toStart = new List<Component>();
            foreach (Component component in starting)
                component.GetType().GetMethod("Start", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, null);
            foreach (Coroutine coroutine in waiting)
                if (coroutines.Contains(coroutine) && coroutine.wakeTime <= time && !coroutine.Resume())
                    coroutines.Remove(coroutine);
            if (sceneToLoad != null)
            {
                string name = sceneToLoad;
                sceneToLoad = null;
                Load(name);
            }
        }

        // A new scene ends what the old one held, but for what DontDestroyOnLoad kept.
        static void Load(string name)
        {
            toStart.RemoveAll(c => !c.gameObject.kept);
            coroutines.RemoveAll(c => !c.owner.gameObject.kept);
            Debug.Log("Scene loaded: " + name);
            SceneManager.Loaded(name);
        }
    }

    public class Logger
    {
        public bool logEnabled = true;
    }

    public static class Debug
    {
        public static Logger unityLogger = new Logger();
        public static void Log(object message) { if (unityLogger.logEnabled) Console.WriteLine(message); }
        public static void LogError(object message) { if (unityLogger.logEnabled) Console.Error.WriteLine(message); }
    }

    public static class Application
    {
        public static string productName = Assembly.GetEntryAssembly()?.GetName().Name;
        public static string persistentDataPath = Path.Combine(AppContext.BaseDirectory, "data");
    }

    /// <summary>Kept in a file under persistentDataPath, so that the next start remembers.</summary>
    public static class PlayerPrefs
    {
        static string file = Path.Combine(Application.persistentDataPath, "prefs.json");
        static Dictionary<string, string> prefs = File.Exists(file)
            ? JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(file))
            : new Dictionary<string, string>();

        public static string GetString(string key, string defaultValue = "")
        {
            return prefs.TryGetValue(key, out string value) ? value : defaultValue;
        }

        /// <summary>
        /// Writes the file on every change, where Unity writes on Save or at quit.
        /// </summary>
        public static void SetString(string key, string value) { prefs[key] = value; Save(); }
        public static void SetInt(string key, int value) { SetString(key, value.ToString()); }
        public static void DeleteKey(string key) { prefs.Remove(key); Save(); }
        public static void DeleteAll() { prefs.Clear(); Save(); }

        static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(file, JsonConvert.SerializeObject(prefs));
        }
    }

    /// <summary>An object named after the file under Resources/ beside the program; no image is decoded.</summary>
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object, new()
        {
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
            bool found = Directory.Exists(folder) && Directory.GetFiles(folder, Path.GetFileName(path) + ".*").Length > 0;
            return found ? new T { name = Path.GetFileName(path) } : null;
        }
    }

    public class Sprite : Object { }
    public class Texture : Object { }

    public static class Screen
    {
        public static int width = 1080;
        public static int height = 1920;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public enum LoadSceneMode { Single, Additive }

    public static class SceneManager
    {
        static Scene active;
        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene() { return active; }

        // The scene loads at the end of the frame.
        public static void LoadScene(string sceneName) { Engine.sceneToLoad = sceneName; }

        // The scene loads on the frame after allowSceneActivation turns true.
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            AsyncOperation operation = new AsyncOperation { sceneName = sceneName };
            Engine.loading.Add(operation);
            return operation;
        }

        internal static void Loaded(string name)
        {
            active = new Scene { name = name };
            sceneLoaded?.Invoke(active, LoadSceneMode.Single);
        }
    }
}

namespace UnityEngine.UI
{
    public class Slider : MonoBehaviour
    {
        /// <summary>
        /// Not clamped here; Unity keeps a Slider's value between minValue and maxValue.
        /// </summary>
        public float value;
        public float maxValue = 1;
    }

    public class Text : MonoBehaviour
    {
        public string text;
    }

    public class Image : MonoBehaviour
    {
        public Sprite sprite;
        public void SetNativeSize() { }
    }
}
