// Stand-in for the Unity engine's static services (Time, PlayerPrefs, Application, Input, Screen,
// GUI, Debug): not Unity, only what this project's scripts call. GUI records what it drew, for the
// host to print or check.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime, time, timeScale = 1;
    }

    // Held in memory for the process, where Unity keeps them on disk; a missing key reads 0.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

        public static int GetInt(string key) => prefs.GetValueOrDefault(key) is int i ? i : 0;
        public static float GetFloat(string key) => prefs.GetValueOrDefault(key) is float f ? f : 0;
        public static void SetInt(string key, int value) => prefs[key] = value;
        public static void SetFloat(string key, float value) => prefs[key] = value;
        public static void DeleteAll() => prefs.Clear();
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; }

        // Scenes are not written: the frame ends by emptying the scene, and the host builds the next.
        public static void LoadLevel(string name) => Host.loading = loadedLevelName = name;
        public static void Quit() => Host.quit = true;
    }

    public static class Input
    {
        public static float GetAxis(string name) => Host.axes.GetValueOrDefault(name);
    }

    public static class Screen
    {
        public static int width => 1280;
        public static int height => 720;
        public static bool showCursor { get; set; } = true;
    }

    public class GUIStyle
    {
    }

    public static class GUI
    {
        public static void Box(Rect position, string text, GUIStyle style) => Host.drawn.Add((position, text));

        // True in the frame in which the host clicked inside it.
        public static bool Button(Rect position, string text, GUIStyle style)
        {
            Host.drawn.Add((position, text));
            return Host.click is Vector2 p && position.Contains(p);
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }
}
