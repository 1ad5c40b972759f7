// Stands in for Unity's UnityEngine.Component: the engine is not rebuilt here.
using System;

namespace UnityEngine
{
    /// <summary>
    /// A part of a GameObject.
    /// </summary>
    public class Component : Object
    {
        private GameObject owner;

        /// <summary>
        /// The object that holds this component.
        /// </summary>
        public GameObject gameObject
        {
            get
            {
                return owner;
            }
            internal set
            {
                owner = value;
            }
        }

        /// <summary>
        /// The tag of the object that holds this component.
        /// </summary>
        public string tag
        {
            get
            {
                return owner.tag;
            }
            set
            {
                owner.tag = value;
            }
        }

        /// <summary>
        /// The first component of type T on the same object, or null.
        /// </summary>
        public T GetComponent<T>() where T : class
        {
            return owner.GetComponent<T>();
        }

        /// <summary>
        /// The first component on the same object that is of the type or implements it, or null.
        /// </summary>
        public Component GetComponent(Type type)
        {
            return owner.GetComponent(type);
        }
    }
}
