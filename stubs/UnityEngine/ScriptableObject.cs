// Stands in for Unity's UnityEngine.ScriptableObject: the engine is not rebuilt here.
namespace UnityEngine
{
    /// <summary>
    /// Base of the data assets that Resources.Load reads.
    /// </summary>
    public class ScriptableObject : Object
    {
    }
}
