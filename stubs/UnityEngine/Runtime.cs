// Stand-in for the Unity engine's clock, log, device and saved settings.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1f;
    }

    public static class Debug
    {
        /// <summary>
        /// Goes to standard error, as the player's log does.
        /// </summary>
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    public static class Handheld
    {
        /// <summary>
        /// There is no device: it writes that it vibrates to standard output.
        /// </summary>
        public static void Vibrate()
        {
            Console.WriteLine("Handheld.Vibrate: the device vibrates");
        }
    }

    /// <summary>
    /// Kept in memory for the run; a missing key reads as 0 or "".
    /// </summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key) => values.GetValueOrDefault(key) is int value ? value : 0;
        public static string GetString(string key) => values.GetValueOrDefault(key) as string ?? "";
        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetString(string key, string value) => values[key] = value;
    }
}
