// Stands in for Unity's UnityEngine.Texture: the engine is not rebuilt here; no art is drawn.
namespace UnityEngine
{
    /// <summary>
    /// Base of the textures.
    /// </summary>
    public class Texture : Object
    {
    }
}
