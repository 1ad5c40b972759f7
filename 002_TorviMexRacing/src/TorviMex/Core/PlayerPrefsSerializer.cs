using System.Text.Json;
using UnityEngine;

namespace TorviMex.Core
{
    /// <summary>
    /// Keeps a whole object as JSON text under one PlayerPrefs key.
    /// </summary>
    public static class PlayerPrefsSerializer
    {
        /// <summary>
        /// Writes the object's public properties under the key.
        /// </summary>
        public static void Save(string key, object value)
        {
            PlayerPrefs.SetString(key, JsonSerializer.Serialize(value, value.GetType()));
        }

        /// <summary>
        /// Reads back the object saved under the key.
        /// </summary>
        public static T Load<T>(string key)
        {
            return JsonSerializer.Deserialize<T>(PlayerPrefs.GetString(key));
        }
    }
}
