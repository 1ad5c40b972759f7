// Stands in for Unity's UnityEngine.RequireComponent: the engine is not rebuilt here.
using System;

namespace UnityEngine
{
    /// <summary>
    /// Names a component that must stand beside this one; the scene builder adds it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        /// <summary>
        /// Takes the required component's type.
        /// </summary>
        public RequireComponent(Type requiredComponent)
        {
        }
    }
}
