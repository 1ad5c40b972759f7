// Stands in for Unity's UnityEngine.MonoBehaviour: the engine is not rebuilt here.
namespace UnityEngine
{
    /// <summary>
    /// Base of the scripts.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        /// <summary>
        /// Calls the named method of this script after the given seconds of scaled game time.
        /// </summary>
        public void Invoke(string methodName, float time)
        {
            Engine.AddInvoke(this, methodName, time);
        }
    }
}
