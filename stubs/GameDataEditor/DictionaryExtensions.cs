// Replacement for the Game Data Editor runtime (GameDataEditor): typed reads from the plain data dictionaries.
using System;
using System.Collections.Generic;

namespace GameDataEditor
{
    /// <summary>Each read answers false, and the type's default, when the key isn't there.</summary>
    public static class DictionaryExtensions
    {
        /// <summary>
        /// Numeric reads accept any stored int, long, double or float and convert it, while bool
        /// and string reads need that exact type; TryGetCustomList builds each listed key's record
        /// from GDEDataManager.DataDictionary, skipping keys that are not strings or not found
        /// there.
        /// </summary>
        static bool IsNumber(object value)
        {
            return value is int || value is long || value is double || value is float;
        }

        public static bool TryGetInt(this Dictionary<string, object> dict, string key, out int result)
        {
            object value;
            bool found = dict.TryGetValue(key, out value) && IsNumber(value);
            result = found ? Convert.ToInt32(value) : 0;
            return found;
        }

        public static bool TryGetFloat(this Dictionary<string, object> dict, string key, out float result)
        {
            object value;
            bool found = dict.TryGetValue(key, out value) && IsNumber(value);
            result = found ? Convert.ToSingle(value) : 0f;
            return found;
        }

        public static bool TryGetBool(this Dictionary<string, object> dict, string key, out bool result)
        {
            object value;
            bool found = dict.TryGetValue(key, out value) && value is bool;
            result = found && (bool)value;
            return found;
        }

        public static bool TryGetString(this Dictionary<string, object> dict, string key, out string result)
        {
            object value;
            dict.TryGetValue(key, out value);
            result = value as string;
            return result != null;
        }

        /// <summary>dict[key] is a record's dictionary: builds the record of that key from it.</summary>
        public static bool TryGetCustom<TKey, TValue, T>(this Dictionary<TKey, TValue> dict, TKey key, out T result)
            where T : IGDEData, new()
        {
            TValue value;
            result = null;
            if (key == null || !dict.TryGetValue(key, out value) || !(value is Dictionary<string, object>))
                return false;
            result = new T();
            result.LoadFromDict(key.ToString(), value as Dictionary<string, object>);
            return true;
        }

        /// <summary>dict[key] is a list of record keys: builds each record from the game data.</summary>
        public static bool TryGetCustomList<TKey, TValue, T>(this Dictionary<TKey, TValue> dict, TKey key, out List<T> result)
            where T : IGDEData, new()
        {
            TValue value;
            result = null;
            if (key == null || !dict.TryGetValue(key, out value) || !(value is List<object>))
                return false;
            result = new List<T>();
            foreach (object recordKey in value as List<object>)
            {
                T item;
                if (GDEDataManager.DataDictionary.TryGetCustom(recordKey as string, out item))
                    result.Add(item);
            }
            return true;
        }
    }
}
