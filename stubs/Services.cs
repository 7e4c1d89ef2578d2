// Stand-in for the Unity engine's frame services (time, input, screen, settings, saved prefs,
// logging, coroutine waits, scene loading): not Unity, only what the game's scripts use. The
// values come from Engine (Engine.cs), which runs the frames.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
        /// <summary>
        /// Unity smooths this value over recent frames; this stub returns the raw deltaTime
        /// unchanged.
        /// </summary>
        public static float smoothDeltaTime => deltaTime;
        public static float time => (float)Engine.now;
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
    }

    public enum KeyCode
    {
        Escape,
    }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    public static class Input
    {
        public static int touchCount => Engine.touches.Count;

        public static Touch GetTouch(int index) => Engine.touches[index];

        public static bool GetKeyDown(KeyCode key) => Engine.keys.Contains(key);
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1080 by 1920 here, whereas Unity reports the current screen or window size.
        /// </summary>
        public static int width => 1080;
        public static int height => 1920;
        public static int sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class QualitySettings
    {
        public static int vSyncCount, antiAliasing, shadowCascades;
        public static float shadowDistance;
    }

    public static class Application
    {
        public static int targetFrameRate;

        /// <summary>
        /// Only prints a line, where Unity's Application.Quit closes the player; OpenURL below
        /// likewise prints the address instead of opening it.
        /// </summary>
        public static void Quit() => Console.WriteLine("Application.Quit: the player asked to quit");

        public static void OpenURL(string url) => Console.WriteLine("Application.OpenURL: " + url);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    /// <summary>Saved settings, kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> saved = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0) => saved.TryGetValue(key, out object v) && v is int i ? i : defaultValue;

        public static void SetInt(string key, int value) => saved[key] = value;

        public static float GetFloat(string key, float defaultValue = 0) => saved.TryGetValue(key, out object v) && v is float f ? f : defaultValue;

        public static void SetFloat(string key, float value) => saved[key] = value;

        public static void DeleteAll() => saved.Clear();
    }

    /// <summary>There is no screen: labels draw nothing.</summary>
    public static class GUI
    {
        public static void Label(Rect position, string text)
        {
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class Coroutine
    {
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Engine.LoadScene(sceneName);
    }
}
