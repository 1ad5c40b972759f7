// Stands in for Unity's UnityEngine.UI.Image: the engine is not rebuilt here; nothing is drawn.
namespace UnityEngine.UI
{
    /// <summary>
    /// A picture on screen, tinted by its color.
    /// </summary>
    public class Image : MonoBehaviour
    {
        /// <summary>
        /// The tint.
        /// </summary>
        public Color color = Color.white;

        /// <summary>
        /// The picture.
        /// </summary>
        public Sprite sprite;
    }
}
