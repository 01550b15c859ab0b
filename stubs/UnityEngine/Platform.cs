// Stand-in for the Unity engine's platform services (time, screen, touch input, prefs, application,
// log, scenes): only what the game's scripts call.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine.Events;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float fixedDeltaTime = Host.FrameTime;
        public static float timeScale = 1f;
        public static float timeSinceLevelLoad { get; internal set; }
    }

    public enum ScreenOrientation { Portrait, LandscapeLeft, LandscapeRight }

    public static class Screen
    {
        /// <summary>
        /// Fixed here at 480 by 800 in portrait; Unity reports the real screen or window size.
        /// </summary>
        public static int width = 480;
        public static int height = 800;
        public static ScreenOrientation orientation = ScreenOrientation.Portrait;
    }

    public enum TouchPhase { Began, Moved, Ended }

    public struct Touch
    {
        public Vector2 position;
        public Vector2 deltaPosition;
        public TouchPhase phase;
    }

    public static class Input
    {
        internal static List<Touch> touches = new List<Touch>();

        public static int touchCount { get { return touches.Count; } }
        public static Touch GetTouch(int index) { return touches[index]; }
        public static Vector3 mousePosition { get { return touches.Count > 0 ? (Vector3)touches[0].position : Vector3.zero; } }
    }

    public static class PlayerPrefs
    {
        internal static Dictionary<string, float> values = new Dictionary<string, float>();

        public static float GetFloat(string key, float defaultValue = 0f)
        {
            float value;
            return values.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetFloat(string key, float value) { values[key] = value; }
    }

    public enum SystemLanguage { English, Spanish, Unknown }

    public static class Application
    {
        static string dataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "Assembly-CSharp");

        /// <summary>
        /// The host may point it elsewhere; the folder is made when it is read.
        /// </summary>
        public static string persistentDataPath
        {
            get { Directory.CreateDirectory(dataPath); return dataPath; }
            set { dataPath = value; }
        }

        /// <summary>
        /// Always true in this stub; Unity gives true only when running inside its editor.
        /// </summary>
        public static bool isEditor { get { return true; } }

        /// <summary>
        /// Read from the LANG setting, as the device's language.
        /// </summary>
        public static SystemLanguage systemLanguage
        {
            get
            {
                string lang = Environment.GetEnvironmentVariable("LANG") ?? "";
                if (lang.StartsWith("es")) return SystemLanguage.Spanish;
                return lang.StartsWith("en") || lang == "" || lang.StartsWith("C") ? SystemLanguage.English : SystemLanguage.Unknown;
            }
        }

        /// <summary>
        /// Only logs the address, where Unity opens it in the device's browser.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
    }

    public enum LoadSceneMode { Single }

    public static class SceneManager
    {
        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        /// <summary>
        /// Takes effect at the start of the next frame.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex) { Host.pendingScene = sceneBuildIndex; }

        public static Scene GetActiveScene() { return new Scene { buildIndex = Host.activeScene }; }

        internal static void RaiseSceneLoaded(Scene scene)
        {
            if (sceneLoaded != null) sceneLoaded(scene, LoadSceneMode.Single);
        }
    }
}
