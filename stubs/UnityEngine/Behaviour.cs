// Stands in for Unity's UnityEngine.Behaviour: the engine is not rebuilt here.
namespace UnityEngine
{
    /// <summary>
    /// A component that can be enabled and disabled, and that receives the engine's messages.
    /// </summary>
    public class Behaviour : Component
    {
        private bool isEnabled = true;

        internal bool awoken;
        internal bool enableSent;
        internal bool started;

        /// <summary>
        /// Enabling or disabling sends OnEnable or OnDisable while the object is active.
        /// </summary>
        public bool enabled
        {
            get
            {
                return isEnabled;
            }
            set
            {
                isEnabled = value;
                Engine.Refresh(this);
            }
        }
    }
}
