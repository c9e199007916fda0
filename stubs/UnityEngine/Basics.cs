// Stand-in for Unity's plain engine types: maths values, time, random numbers, logging, the data
// folder, PlayerPrefs, Resources, input, the yield instructions and the editor attributes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using UnityEngine.Host;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero => new Vector3(0, 0, 0);
    }

    public struct Quaternion
    {
        /// <summary>
        /// This Quaternion has no components, so identity is an empty value rather than Unity's (0,
        /// 0, 0, 1).
        /// </summary>
        public static Quaternion identity => new Quaternion();
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color red => new Color(1, 0, 0);
        public static Color green => new Color(0, 1, 0);
        public static Color blue => new Color(0, 0, 1);
        public static Color yellow => new Color(1, 0.92f, 0.016f);
        public static Color white => new Color(1, 1, 1);
        public static Color black => new Color(0, 0, 0);
    }

    public static class Time
    {
        /// <summary>The length of the current frame in seconds.</summary>
        public static float deltaTime => Engine.deltaTime;
    }

    public static class Mathf
    {
        public static float Round(float value) => (float)Math.Round(value);
    }

    public static class Input
    {
        /// <summary>
        /// Always the origin here, while Unity gives the pointer's current screen position.
        /// </summary>
        public static Vector3 mousePosition => Vector3.zero;
    }

    public static class Random
    {
        static System.Random generator = new System.Random();

        public static void InitState(int seed) => generator = new System.Random(seed);

        /// <summary>
        /// NextDouble never returns 1, while Unity's Random.value can return both 0 and 1.
        /// </summary>
        public static float value => (float)generator.NextDouble();

        /// <summary>An int from min up to, but not including, max.</summary>
        public static int Range(int min, int max) => max > min ? generator.Next(min, max) : min;
    }

    public static class Debug
    {
        public static void Log(object message) => Write(message == null ? "Null" : message.ToString());

        public static void LogError(object message) => Write("Error: " + message);

        public static void LogException(Exception exception)
        {
            var where = exception.StackTrace?.Split('\n').FirstOrDefault()?.Trim();
            Write(exception.GetType().Name + ": " + exception.Message + (where == null ? "" : " (" + where + ")"));
        }

        static void Write(string line)
        {
            Engine.Log.Add(line);
            if (Engine.Echo)
                Console.WriteLine(line);
        }
    }

    public static class Application
    {
        public static string persistentDataPath => Engine.DataPath;
    }

    /// <summary>Kept as JSON in PlayerPrefs.json in the data folder, written on every change.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string> values = new Dictionary<string, string>();

        static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");

        internal static void Reload()
        {
            values = File.Exists(FilePath)
                ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath))
                : new Dictionary<string, string>();
        }

        public static string GetString(string key, string defaultValue = "") =>
            values.TryGetValue(key, out var value) ? value : defaultValue;

        public static void SetString(string key, string value)
        {
            values[key] = value;
            // The whole table is written to disk on every SetString, where Unity writes prefs at
            // quit or on PlayerPrefs.Save.
            File.WriteAllText(FilePath, JsonSerializer.Serialize(values));
        }
    }

    public static class Resources
    {
        /// <summary>Every object of the type in the running scene, inactive ones included.</summary>
        public static T[] FindObjectsOfTypeAll<T>() where T : Object
        {
            // Only objects in the running scene are searched, while Unity's FindObjectsOfTypeAll
            // also returns prefabs and other loaded assets.
            var sceneObjects = Engine.SceneObjects().ToList();
            return sceneObjects.OfType<T>().Concat(sceneObjects.SelectMany(g => g.components).OfType<T>()).ToArray();
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class WaitForSecondsRealtime
    {
        internal readonly float seconds;
        public WaitForSecondsRealtime(float seconds) => this.seconds = seconds;
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class CreateAssetMenuAttribute : Attribute
    {
        public string fileName { get; set; }
        public string menuName { get; set; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class TextAreaAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspectorAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.All)]
    public class SerializeField : Attribute
    {
    }
}
