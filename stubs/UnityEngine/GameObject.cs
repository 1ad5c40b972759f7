// Stands in for Unity's UnityEngine.GameObject: the engine is not rebuilt here.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// An object of the loaded scene, or a prefab asset, holding components.
    /// </summary>
    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal readonly bool inScene;
        internal bool destroyed;

        private bool active = true;

        /// <summary>
        /// The object's tag; "Player" marks the player.
        /// </summary>
        public string tag = "Untagged";

        /// <summary>
        /// Makes an active object in the loaded scene.
        /// </summary>
        public GameObject(string name) : this(name, true)
        {
        }

        internal GameObject(string name, bool sceneObject)
        {
            this.name = name;
            inScene = sceneObject;
            if (inScene)
            {
                Engine.AddObject(this);
            }
        }

        /// <summary>
        /// The object itself.
        /// </summary>
        public GameObject gameObject
        {
            get
            {
                return this;
            }
        }

        /// <summary>
        /// Whether the object itself is active.
        /// </summary>
        public bool activeSelf
        {
            get
            {
                return active;
            }
        }

        /// <summary>
        /// Objects have no parents here, so this is activeSelf.
        /// </summary>
        public bool activeInHierarchy
        {
            get
            {
                return active;
            }
        }

        /// <summary>
        /// Activates or deactivates the object, sending OnEnable or OnDisable to its behaviours.
        /// </summary>
        public void SetActive(bool value)
        {
            active = value;
            foreach (Component component in components.ToArray())
            {
                Engine.Refresh(component as Behaviour);
            }
        }

        /// <summary>
        /// Adds a new component; on an active scene object a behaviour wakes at once.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.name = name;
            component.gameObject = this;
            components.Add(component);
            Engine.Refresh(component as Behaviour);
            return component;
        }

        /// <summary>
        /// The first component of type T, or null.
        /// </summary>
        public T GetComponent<T>() where T : class
        {
            return GetComponent(typeof(T)) as T;
        }

        /// <summary>
        /// The first component that is of the type or implements it, or null.
        /// </summary>
        public Component GetComponent(Type type)
        {
            foreach (Component component in components)
            {
                if (type.IsInstanceOfType(component))
                {
                    return component;
                }
            }

            return null;
        }

        /// <summary>
        /// Every component that is of the type or implements it.
        /// </summary>
        public Component[] GetComponents(Type type)
        {
            return components.FindAll(type.IsInstanceOfType).ToArray();
        }

        /// <summary>
        /// The active scene object of that name, or null.
        /// </summary>
        public static GameObject Find(string name)
        {
            GameObject found = Engine.FindObject(name);
            if (found != null && found.activeSelf)
            {
                return found;
            }

            return null;
        }
    }
}
