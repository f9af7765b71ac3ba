// Stand-in for the Unity engine (not Unity): application, time, input, screen, logging, JSON,
// scene management and the UI text.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization.Metadata;

namespace UnityEngine
{
    public static class Application
    {
        public static string loadedLevelName { get { return World.sceneName; } }

        public static string persistentDataPath
        {
            get
            {
                Directory.CreateDirectory(Host.DataPath);
                return Host.DataPath;
            }
        }

        /// <summary>
        /// Unlike Unity, which opens the link, this stub only records and prints the URL.
        /// </summary>
        public static void OpenURL(string url)
        {
            World.openedUrls.Add(url);
            Console.WriteLine("OpenURL " + url);
        }

        /// <summary>
        /// Unlike Unity, which closes the player, this stub only sets a flag.
        /// </summary>
        public static void Quit() { World.quitting = true; }

        // The index is the line of scenes.txt, the build's scene list.
        public static AsyncOperation LoadLevelAsync(int index) { return World.LoadSceneAsync(index); }
    }

    public static class Time
    {
        public static float deltaTime { get { return World.deltaTime; } }
        public static float timeScale { get { return World.timeScale; } set { World.timeScale = value; } }
    }

    public static class Screen
    {
        /// <summary>
        /// The size is fixed at 1080 by 1920 here, whereas Unity reports the real screen.
        /// </summary>
        public static int width { get { return 1080; } }
        public static int height { get { return 1920; } }
    }

    public enum KeyCode
    {
        Escape = 27
    }

    public static class Input
    {
        public static Vector3 mousePosition { get { return World.mousePosition; } }

        /// <summary>
        /// Only button 0 can read true in this stub, while Unity reports every mouse button.
        /// </summary>
        public static bool GetMouseButton(int button) { return button == 0 && World.mouseHeld; }

        public static bool GetKeyDown(KeyCode key) { return World.keysDown.Contains(key); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Handheld
    {
        public static void Vibrate() { World.vibrations++; }
    }

    public static class JsonUtility
    {
        // Public fields only, as Unity serializes them.
        static readonly JsonSerializerOptions options = new JsonSerializerOptions
        {
            IncludeFields = true,
            TypeInfoResolver = new DefaultJsonTypeInfoResolver
            {
                Modifiers =
                {
                    info =>
                    {
                        foreach (JsonPropertyInfo p in info.Properties.Where(p => p.AttributeProvider is PropertyInfo).ToList())
                            info.Properties.Remove(p);
                    }
                }
            }
        };

        public static string ToJson(object obj) { return obj == null ? "" : JsonSerializer.Serialize(obj, obj.GetType(), options); }

        public static T FromJson<T>(string json)
        {
            if (string.IsNullOrWhiteSpace(json)) return default(T);
            return JsonSerializer.Deserialize<T>(json, options);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        internal Scene(string name) { this.name = name; }

        public string name { get; }
    }

    public enum LoadSceneMode { Single, Additive }

    public static class SceneManager
    {
        /// <summary>Raised after a load, so the host can build the new scene's objects.</summary>
        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene() { return new Scene(World.sceneName); }

        // Loads at the end of the frame.
        public static void LoadScene(string sceneName) { World.LoadScene(sceneName); }

        internal static void Loaded(string name)
        {
            if (sceneLoaded != null) sceneLoaded(new Scene(name), LoadSceneMode.Single);
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text { get; set; } = "";
        public Color color { get; set; } = Color.white;
    }
}
