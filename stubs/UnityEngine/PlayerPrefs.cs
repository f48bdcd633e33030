// Stand-in for the Unity engine (not Unity's code): PlayerPrefs, kept in a file, and JsonUtility,
// handed on to System.Text.Json.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        class Store
        {
            public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
        }

        static Store s_store = new Store();
        static string s_file;

        // the file that keeps the prefs between runs, a setting of the host's: setting it reads what the file holds
        public static string FilePath
        {
            get => s_file;
            set
            {
                s_file = value;
                s_store = File.Exists(value) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(value)) : new Store();
            }
        }

        public static int GetInt(string key, int defaultValue = 0) => s_store.ints.TryGetValue(key, out int value) ? value : defaultValue;
        public static void SetInt(string key, int value) => s_store.ints[key] = value;
        public static string GetString(string key, string defaultValue) => s_store.strings.TryGetValue(key, out string value) ? value : defaultValue;
        public static void SetString(string key, string value) => s_store.strings[key] = value;
        public static void DeleteAll() => s_store = new Store();

        public static void Save()
        {
            if (s_file != null) File.WriteAllText(s_file, JsonSerializer.Serialize(s_store));
        }
    }

    // over public fields, as Unity's
    public static class JsonUtility
    {
        /// <summary>
        /// Public properties are written and read too, which Unity's JsonUtility skips.
        /// </summary>
        static readonly JsonSerializerOptions s_fields = new JsonSerializerOptions { IncludeFields = true };

        public static string ToJson(object obj) => JsonSerializer.Serialize(obj, obj.GetType(), s_fields);
        public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, s_fields);
    }
}
