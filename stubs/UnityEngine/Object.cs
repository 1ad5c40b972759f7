// Stands in for Unity's UnityEngine.Object: the engine is not rebuilt here.
namespace UnityEngine
{
    /// <summary>
    /// Base of every engine object and asset.
    /// </summary>
    public class Object
    {
        private string objectName = string.Empty;

        /// <summary>
        /// The name of the object or asset.
        /// </summary>
        public string name
        {
            get
            {
                return objectName;
            }
            set
            {
                objectName = value;
            }
        }

        /// <summary>
        /// The first component of type T on an active object of the loaded scene, or null.
        /// </summary>
        public static T FindObjectOfType<T>() where T : Object
        {
            return Engine.FindComponent(typeof(T)) as T;
        }

        /// <summary>
        /// The name followed by the full type name, as Unity writes it.
        /// </summary>
        public override string ToString()
        {
            return name + " (" + GetType().FullName + ")";
        }
    }
}
