// Stands in for Unity's UnityEngine.PlayerPrefs: the engine is not rebuilt here.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>
    /// Saved settings, kept in one file beside the running program: read at first use, written by
    /// Save and by Application.Quit. Each value is stored with a letter for its kind.
    /// </summary>
    public static class PlayerPrefs
    {
        private static Dictionary<string, string> values;

        private static string FilePath
        {
            get
            {
                return Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.json");
            }
        }

        private static Dictionary<string, string> Values
        {
            get
            {
                if (values == null)
                {
                    values = File.Exists(FilePath)
                        ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath))
                        : new Dictionary<string, string>();
                }

                return values;
            }
        }

        /// <summary>
        /// Whether a value is stored under the key.
        /// </summary>
        public static bool HasKey(string key)
        {
            return Values.ContainsKey(key);
        }

        /// <summary>
        /// Removes the key and its value.
        /// </summary>
        public static void DeleteKey(string key)
        {
            Values.Remove(key);
        }

        /// <summary>
        /// Removes every key.
        /// </summary>
        public static void DeleteAll()
        {
            Values.Clear();
        }

        /// <summary>
        /// Writes every value to the file.
        /// </summary>
        public static void Save()
        {
            File.WriteAllText(FilePath, JsonSerializer.Serialize(Values));
        }

        /// <summary>
        /// Stores a whole number.
        /// </summary>
        public static void SetInt(string key, int value)
        {
            Values[key] = "i" + value.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The whole number under the key, or the default when none is stored.
        /// </summary>
        public static int GetInt(string key, int defaultValue)
        {
            string value = Read(key, 'i');
            return value == null ? defaultValue : int.Parse(value, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Stores a number.
        /// </summary>
        public static void SetFloat(string key, float value)
        {
            Values[key] = "f" + value.ToString("R", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The number under the key, or the default when none is stored.
        /// </summary>
        public static float GetFloat(string key, float defaultValue)
        {
            string value = Read(key, 'f');
            return value == null ? defaultValue : float.Parse(value, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Stores a text.
        /// </summary>
        public static void SetString(string key, string value)
        {
            Values[key] = "s" + value;
        }

        /// <summary>
        /// The text under the key, or an empty text when none is stored.
        /// </summary>
        public static string GetString(string key)
        {
            string value = Read(key, 's');
            return value == null ? string.Empty : value;
        }

        private static string Read(string key, char kind)
        {
            string value;
            if (Values.TryGetValue(key, out value) && value.Length > 0 && value[0] == kind)
            {
                return value.Substring(1);
            }

            return null;
        }
    }
}
