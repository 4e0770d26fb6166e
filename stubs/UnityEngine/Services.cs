// Stand-in for the Unity engine's services that the scripts call: saved preferences, resources
// beside the program, the log, random numbers, JSON and the inspector's attributes.
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace UnityEngine
{
    /// <summary>Keeps its values in memory for as long as the program runs.</summary>
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out object value) && value is int number ? number : defaultValue;

        public static void SetInt(string key, int value) => values[key] = value;

        public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out object value) && value is string text ? text : defaultValue;

        public static void SetString(string key, string value) => values[key] = value;

        public static void DeleteAll() => values.Clear();
    }

    public class TextAsset : Object
    {
        public string text { get; }

        public TextAsset(string text = "")
        {
            this.text = text;
        }

        public override string ToString() => text;
    }

    public static class Resources
    {
        /// <summary>Reads Resources/&lt;path&gt;.json beside the program; null when there is none.</summary>
        public static Object Load(string path)
        {
            string file = Path.Combine(System.AppContext.BaseDirectory, "Resources", path + ".json");
            return File.Exists(file) ? new TextAsset(File.ReadAllText(file)) : null;
        }
    }

    /// <summary>Unity's log is not the screen, so it goes to standard error.</summary>
    public static class Debug
    {
        public static void Log(object message) => System.Console.Error.WriteLine(message);
    }

    public static class Random
    {
        private static readonly System.Random random = new System.Random();

        /// <summary>An int from min up to, not including, max.</summary>
        public static int Range(int min, int max) => random.Next(min, max);
    }

    /// <summary>Hands on to Newtonsoft.Json.</summary>
    public static class JsonUtility
    {
        public static string ToJson(object obj) => JsonConvert.SerializeObject(obj);

        public static T FromJson<T>(string json) => JsonConvert.DeserializeObject<T>(json);
    }

    public class HeaderAttribute : System.Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    public class SerializeField : System.Attribute
    {
    }
}
