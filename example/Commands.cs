/*
 * Resolves the first word to a scene object, taking its components and then the GameObject itself,
 * or failing that to a Resources asset. Each target's type chain is walked from the most derived
 * type up. The first method with the second word's name and as many parameters as there are
 * remaining words is called; otherwise a field or property of that name is printed when no values
 * follow, or set when they do. The first match ends the search, and no match throws, which Program
 * reports as an error.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Example
{
    /// <summary>
    /// Runs one typed command, "object member [values...]", on a scene object or an asset, as a
    /// button's SendMessage or the inspector's context menu would.
    /// </summary>
    public static class Commands
    {
        /// <summary>
        /// DeclaredOnly returns only what each type declares itself, which is why Execute climbs
        /// BaseType on its own; NonPublic lets private methods such as Awake be called.
        /// </summary>
        private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        /// <summary>
        /// Calls the method of that name of the object's first component that has it, or sets or
        /// prints the field or property of that name.
        /// </summary>
        public static void Execute(string[] words)
        {
            List<object> targets = new List<object>();
            GameObject sceneObject = Engine.FindObject(words[0]);
            if (sceneObject != null)
            {
                // Components go before the GameObject, so a member a component declares hides a
                // GameObject member of the same name.
                targets.AddRange(sceneObject.GetComponents(typeof(Component)));
                targets.Add(sceneObject);
            }
            else if (Resources.Load(words[0]) != null)
            {
                targets.Add(Resources.Load(words[0]));
            }

            // For "GaragePanel ChooseCar 2" values is ["2"], so only a one-parameter ChooseCar
            // matches, and "2" is converted to its int parameter.
            string[] values = words.Skip(2).ToArray();
            foreach (object target in targets)
            {
                for (Type type = target.GetType(); type != null; type = type.BaseType)
                {
                    // Overloads are told apart by parameter count only; among equal counts the
                    // first one returned is taken.
                    MethodInfo method = type.GetMethods(Members).FirstOrDefault(m => m.Name == words[1] && m.GetParameters().Length == values.Length);
                    if (method != null)
                    {
                        object[] arguments = method.GetParameters().Select((p, i) => Convert(values[i], p.ParameterType)).ToArray();
                        object result = Call(method, target, arguments);
                        if (result != null)
                        {
                            Console.WriteLine(result);
                        }

                        return;
                    }

                    FieldInfo field = type.GetField(words[1], Members);
                    PropertyInfo property = type.GetProperty(words[1], Members);
                    if (field != null || property != null)
                    {
                        Type valueType = field != null ? field.FieldType : property.PropertyType;
                        if (values.Length == 0)
                        {
                            Console.WriteLine(field != null ? field.GetValue(target) : property.GetValue(target));
                        }
                        else if (field != null)
                        {
                            // Words after the member are joined with single spaces, so "Label text
                            // Two words" sets "Two words".
                            field.SetValue(target, Convert(string.Join(" ", values), valueType));
                        }
                        else
                        {
                            property.SetValue(target, Convert(string.Join(" ", values), valueType));
                        }

                        return;
                    }
                }
            }

            throw new ArgumentException("no object or asset '" + words[0] + "' with a member '" + words[1] + "' that takes " + values.Length + " values");
        }

        private static object Call(MethodInfo method, object target, object[] arguments)
        {
            try
            {
                return method.Invoke(target, arguments);
            }
            catch (TargetInvocationException e)
            {
                // Unwrapping lets Program print the method's own message instead of reflection's
                // wrapper.
                throw e.InnerException;
            }
        }

        /// <summary>
        /// Numbers, true/false, text, enum members, x,y,z for a Vector3, and an object's name for a
        /// GameObject or a Component.
        /// </summary>
        private static object Convert(string value, Type type)
        {
            if (type == typeof(string))
            {
                return value;
            }

            if (type.IsEnum)
            {
                return Enum.Parse(type, value);
            }

            if (type == typeof(Vector3))
            {
                // Invariant culture keeps "1.5,0,2" parsing with dot decimals in any locale; fewer
                // than three parts throws.
                float[] parts = value.Split(',').Select(p => float.Parse(p, CultureInfo.InvariantCulture)).ToArray();
                return new Vector3(parts[0], parts[1], parts[2]);
            }

            if (type == typeof(GameObject))
            {
                return Engine.FindObject(value);
            }

            if (typeof(Component).IsAssignableFrom(type))
            {
                // The named object must exist; the result is null when it lacks that component.
                return Engine.FindObject(value).GetComponent(type);
            }

            return System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }
    }
}
