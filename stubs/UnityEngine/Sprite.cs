// Stands in for Unity's UnityEngine.Sprite: the engine is not rebuilt here; no art is drawn.
namespace UnityEngine
{
    /// <summary>
    /// A 2D picture.
    /// </summary>
    public class Sprite : Object
    {
    }
}
