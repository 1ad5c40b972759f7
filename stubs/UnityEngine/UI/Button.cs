// Stands in for Unity's UnityEngine.UI.Button: the engine is not rebuilt here; nothing is drawn.
namespace UnityEngine.UI
{
    /// <summary>
    /// A button on screen.
    /// </summary>
    public class Button : MonoBehaviour
    {
        /// <summary>
        /// Whether it takes clicks.
        /// </summary>
        public bool interactable = true;
    }
}
