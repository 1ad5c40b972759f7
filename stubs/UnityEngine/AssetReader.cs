// Stands in for Unity's asset serializer: the engine is not rebuilt here. It fills an asset from
// one JSON object the way Unity fills it from a saved asset.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>
    /// Turns JSON into objects: "script" names an object's class, "name" its name, and every other
    /// key a serialized field (public or [SerializeField], base classes' included).
    /// </summary>
    internal static class AssetReader
    {
        /// <summary>
        /// Makes the object of the JSON value; when cache is given the new asset is kept there
        /// under its name before its fields are read.
        /// </summary>
        internal static object Create(JsonElement json, Type type, string name, Dictionary<string, Object> cache)
        {
            JsonElement script;
            if (json.ValueKind == JsonValueKind.Object && json.TryGetProperty("script", out script))
            {
                type = FindType(script.GetString());
            }

            object instance = Activator.CreateInstance(type, true);
            Object asset = instance as Object;
            if (asset != null)
            {
                JsonElement assetName;
                asset.name = json.ValueKind == JsonValueKind.Object && json.TryGetProperty("name", out assetName) ? assetName.GetString() : name;
                if (cache != null)
                {
                    cache[name] = asset;
                }
            }

            for (Type level = type; level != null && level != typeof(object); level = level.BaseType)
            {
                foreach (FieldInfo field in level.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!field.IsPublic && !field.IsDefined(typeof(SerializeField)))
                    {
                        continue;
                    }

                    JsonElement value;
                    if (json.ValueKind == JsonValueKind.Object && json.TryGetProperty(field.Name, out value))
                    {
                        field.SetValue(instance, Convert(value, field.FieldType));
                    }
                    else if (field.GetValue(instance) == null && field.FieldType.IsClass && field.FieldType.IsDefined(typeof(SerializableAttribute), false) && field.FieldType != typeof(string) && !field.FieldType.IsArray)
                    {
                        // Unity never leaves a serializable class field empty.
                        field.SetValue(instance, Create(default(JsonElement), field.FieldType, string.Empty, null));
                    }
                }
            }

            return instance;
        }

        private static object Convert(JsonElement value, Type type)
        {
            if (value.ValueKind == JsonValueKind.Null)
            {
                return null;
            }

            if (type.IsArray)
            {
                Array array = Array.CreateInstance(type.GetElementType(), value.GetArrayLength());
                int index = 0;
                foreach (JsonElement item in value.EnumerateArray())
                {
                    array.SetValue(Convert(item, type.GetElementType()), index++);
                }

                return array;
            }

            if (type.IsEnum)
            {
                return Enum.Parse(type, value.GetString());
            }

            if (type == typeof(string))
            {
                return value.GetString();
            }

            if (type == typeof(bool))
            {
                return value.GetBoolean();
            }

            if (type.IsPrimitive)
            {
                return System.Convert.ChangeType(value.GetDouble(), type, CultureInfo.InvariantCulture);
            }

            if (typeof(Object).IsAssignableFrom(type) && value.ValueKind == JsonValueKind.String)
            {
                return Resources.Load(value.GetString()) ?? Placeholder(type, value.GetString());
            }

            return Create(value, type, string.Empty, null);
        }

        /// <summary>
        /// Missing art: a blank object of the field's type with the given name.
        /// </summary>
        private static Object Placeholder(Type type, string name)
        {
            if (type == typeof(GameObject))
            {
                return new GameObject(name, false);
            }

            Object placeholder = (Object)Activator.CreateInstance(type, true);
            placeholder.name = name;
            return placeholder;
        }

        private static Type FindType(string fullName)
        {
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (assembly.GetType(fullName) != null)
                {
                    return assembly.GetType(fullName);
                }

                foreach (AssemblyName reference in assembly.GetReferencedAssemblies())
                {
                    Type found = Assembly.Load(reference).GetType(fullName);
                    if (found != null)
                    {
                        return found;
                    }
                }
            }

            throw new TypeLoadException("No class " + fullName + " for an asset");
        }
    }
}
