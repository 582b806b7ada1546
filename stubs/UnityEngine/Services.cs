// Stand-in for the Unity engine (not Unity's code): input, the log, the application, JSON, the web and scenes.
using System;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public enum KeyCode { Space = 32, A = 97, Z = 122, UpArrow = 273, DownArrow = 274, RightArrow = 275 }

    public enum TouchPhase { Began, Moved, Stationary, Ended }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    // Keys and touches given to Engine count for the one frame that follows.
    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) { return Engine.keys.Contains(key); }
        public static Touch[] touches { get { return Engine.touches.ToArray(); } }
        public static int touchCount { get { return Engine.touches.Count; } }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.Error.WriteLine(message); }
    }

    public static class Application
    {
        // The folder named by UNITY_PERSISTENT_DATA_PATH, else one under the user's local data.
        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH")
                    ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "IxnoRa");
                Directory.CreateDirectory(path);
                return path;
            }
        }

        // No browser here: what would be opened is written to the log.
        public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
        public static void ExternalEval(string script) { Debug.Log("ExternalEval " + script); }
        public static void Quit() { Engine.QuitRequested = true; }
    }

    public static class JsonUtility
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        public static string ToJson(object obj) { return JsonSerializer.Serialize(obj, obj.GetType(), options); }

        public static T FromJson<T>(string json)
        {
            try
            {
                return JsonSerializer.Deserialize<T>(json, options);
            }
            catch (JsonException e)
            {
                throw new ArgumentException(e.Message, e);
            }
        }
    }

    // No ad server can be reached from here: the download is done at once, with a blank texture.
    public class WWW : System.IDisposable
    {
        public WWW(string url) { }
        public Texture texture { get { return new Texture(); } }
        public void Dispose() { }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public enum LoadSceneMode { Single }

    public static class SceneManager
    {
        static Scene active;
        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        // At the end of the frame the loaded scene's objects go, and sceneLoaded creates the new scene's.
        public static void LoadScene(string sceneName) { Engine.sceneToLoad = sceneName; }

        public static Scene GetActiveScene() { return active; }

        internal static void Loaded(string name)
        {
            active = new Scene { name = name };
            sceneLoaded?.Invoke(active, LoadSceneMode.Single);
        }

        internal static void Clear() { sceneLoaded = null; active = default; }
    }
}
