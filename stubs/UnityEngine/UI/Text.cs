// Stands in for Unity's UnityEngine.UI.Text: the engine is not rebuilt here; nothing is drawn.
namespace UnityEngine.UI
{
    /// <summary>
    /// A text on screen.
    /// </summary>
    public class Text : MonoBehaviour
    {
        /// <summary>
        /// What it shows.
        /// </summary>
        public string text = string.Empty;
    }
}
