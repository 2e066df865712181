// Replacement for the Game Data Editor runtime (GameDataEditor): loads the game data file and keeps saved values in memory.
using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;

namespace GameDataEditor
{
    /// <summary>Base of the generated record classes.</summary>
    public abstract class IGDEData
    {
        protected internal string _key;

        public abstract void LoadFromDict(string dataKey, Dictionary<string, object> dict);
        public abstract void LoadFromSavedData(string dataKey);
    }

    /// <summary>
    /// The game data (record key -> record dictionary, in file order) and the saved values, which
    /// stand in for the device's saved preferences and live as long as the process.
    /// </summary>
    public static class GDEDataManager
    {
        const string SchemaKey = "_gdeSchema";

        static Dictionary<string, object> saved = new Dictionary<string, object>();

        public static Dictionary<string, object> DataDictionary { get; private set; } = new Dictionary<string, object>();

        /// <summary>Loads the data file (a TextAsset under Resources); false when there is none.</summary>
        public static bool Init(string dataFilePath)
        {
            TextAsset file = Resources.Load<TextAsset>(dataFilePath);
            if (file == null)
                return false;
            using (JsonDocument doc = JsonDocument.Parse(file.text))
                DataDictionary = (Dictionary<string, object>)ToPlain(doc.RootElement);
            return true;
        }

        static object ToPlain(JsonElement e)
        {
            switch (e.ValueKind)
            {
                case JsonValueKind.Object:
                    var dict = new Dictionary<string, object>();
                    foreach (JsonProperty p in e.EnumerateObject())
                        dict[p.Name] = ToPlain(p.Value);
                    return dict;
                case JsonValueKind.Array:
                    var list = new List<object>();
                    foreach (JsonElement item in e.EnumerateArray())
                        list.Add(ToPlain(item));
                    return list;
                case JsonValueKind.String:
                    return e.GetString();
                case JsonValueKind.Number:
                    int i;
                    if (e.TryGetInt32(out i))
                        return i;
                    return e.GetDouble();
                case JsonValueKind.True:
                    return true;
                case JsonValueKind.False:
                    return false;
                default:
                    return null;
            }
        }

        public static bool Get(string key, out Dictionary<string, object> dict)
        {
            object value;
            DataDictionary.TryGetValue(key, out value);
            dict = value as Dictionary<string, object>;
            return dict != null;
        }

        /// <summary>Keys of the records of one schema, in file order (empty when none).</summary>
        public static bool GetAllDataKeysBySchema(string schema, out List<string> keys)
        {
            keys = new List<string>();
            foreach (KeyValuePair<string, object> pair in DataDictionary)
            {
                var record = pair.Value as Dictionary<string, object>;
                object name;
                if (record != null && record.TryGetValue(SchemaKey, out name) && (string)name == schema)
                    keys.Add(pair.Key);
            }
            return keys.Count > 0;
        }

        // Saved values: each Get answers the saved value when one of its type is there, else the default.

        static T GetSaved<T>(string key, T defaultValue)
        {
            object value;
            if (saved.TryGetValue(key, out value) && value is T)
                return (T)value;
            return defaultValue;
        }

        public static int GetInt(string key, int defaultValue) { return GetSaved(key, defaultValue); }
        public static void SetInt(string key, int value) { saved[key] = value; }

        public static float GetFloat(string key, float defaultValue) { return GetSaved(key, defaultValue); }
        public static void SetFloat(string key, float value) { saved[key] = value; }

        public static bool GetBool(string key, bool defaultValue) { return GetSaved(key, defaultValue); }
        public static void SetBool(string key, bool value) { saved[key] = value; }

        public static string GetString(string key, string defaultValue) { return GetSaved(key, defaultValue); }
        public static void SetString(string key, string value) { saved[key] = value; }

        /// <summary>Saves the record's key; Get builds the record of that key back from the data.</summary>
        public static void SetCustom<T>(string key, T value) where T : IGDEData
        {
            saved[key] = value._key;
        }

        public static T GetCustom<T>(string key, T defaultValue) where T : IGDEData, new()
        {
            string recordKey = GetSaved<string>(key, null);
            T result;
            if (recordKey != null && DataDictionary.TryGetCustom(recordKey, out result))
                return result;
            return defaultValue;
        }

        /// <summary>Saves the list of the records' keys.</summary>
        public static void SetCustomList<T>(string key, List<T> value) where T : IGDEData
        {
            saved[key] = value.ConvertAll(x => x._key);
        }

        public static List<T> GetCustomList<T>(string key, List<T> defaultValue) where T : IGDEData, new()
        {
            List<string> keys = GetSaved<List<string>>(key, null);
            if (keys == null)
                return defaultValue;
            var result = new List<T>();
            foreach (string recordKey in keys)
            {
                T item;
                if (DataDictionary.TryGetCustom(recordKey, out item))
                    result.Add(item);
            }
            return result;
        }

        /// <summary>Drops the saved "itemKey_fieldKey", so the file's value shows again.</summary>
        public static void ResetToDefault(string itemKey, string fieldKey)
        {
            saved.Remove(itemKey + "_" + fieldKey);
        }

        /// <summary>Drops every saved value: a fresh device.</summary>
        public static void ClearSaved()
        {
            saved.Clear();
        }
    }
}
