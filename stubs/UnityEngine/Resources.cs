// Stands in for Unity's UnityEngine.Resources: the engine is not rebuilt here.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>
    /// Loads the assets kept as Resources/NAME.json beside the running program, once each.
    /// </summary>
    public static class Resources
    {
        private static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        /// <summary>
        /// The asset of that name, the same instance each time, or null when there is no such file.
        /// </summary>
        public static Object Load(string path)
        {
            Object asset;
            if (loaded.TryGetValue(path, out asset))
            {
                return asset;
            }

            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
            if (!File.Exists(file))
            {
                return null;
            }

            using (JsonDocument document = JsonDocument.Parse(File.ReadAllText(file)))
            {
                asset = (Object)AssetReader.Create(document.RootElement, typeof(Object), path, loaded);
            }

            return asset;
        }

        internal static void UnloadAll()
        {
            loaded.Clear();
        }
    }
}
