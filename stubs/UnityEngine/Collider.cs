// Stands in for Unity's UnityEngine.Collider: the engine is not rebuilt here; no physics runs, so
// the host sends the trigger messages.
namespace UnityEngine
{
    /// <summary>
    /// A physics shape, passed to OnTriggerEnter.
    /// </summary>
    public class Collider : Component
    {
    }
}
