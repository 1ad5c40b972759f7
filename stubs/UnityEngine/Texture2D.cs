// Stands in for Unity's UnityEngine.Texture2D: the engine is not rebuilt here; no art is drawn.
namespace UnityEngine
{
    /// <summary>
    /// A 2D texture.
    /// </summary>
    public class Texture2D : Texture
    {
    }
}
