// Stands in for Unity's UnityEngine.ContextMenu: the engine is not rebuilt here.
using System;

namespace UnityEngine
{
    /// <summary>
    /// Names a method that the inspector's context menu can call.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class ContextMenu : Attribute
    {
        /// <summary>
        /// Takes the menu entry's text.
        /// </summary>
        public ContextMenu(string itemName)
        {
        }
    }
}
