// Stands in for Unity's UnityEngine.Material: the engine is not rebuilt here; no art is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// A material that holds textures by property name.
    /// </summary>
    public class Material : Object
    {
        private readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();

        /// <summary>
        /// Sets the texture of the named property.
        /// </summary>
        public void SetTexture(string propertyName, Texture texture)
        {
            textures[propertyName] = texture;
        }

        /// <summary>
        /// The texture of the named property, or null.
        /// </summary>
        public Texture GetTexture(string propertyName)
        {
            Texture texture;
            textures.TryGetValue(propertyName, out texture);
            return texture;
        }
    }
}
