// Stands in for Unity's UnityEngine.Rigidbody: the engine is not rebuilt here; no physics runs, so
// the host sets the velocity.
namespace UnityEngine
{
    /// <summary>
    /// A physics body.
    /// </summary>
    public class Rigidbody : Component
    {
        /// <summary>
        /// Metres a second in each direction.
        /// </summary>
        public Vector3 velocity;
    }
}
