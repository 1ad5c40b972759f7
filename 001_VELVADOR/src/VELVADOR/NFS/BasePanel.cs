using UnityEngine;

namespace VELVADOR.NFS
{
    /// <summary>
    /// Base of the menu panels that MainMenu shows one at a time.
    /// </summary>
    public abstract class BasePanel : MonoBehaviour
    {
        /// <summary>
        /// Activates the panel and refreshes it.
        /// </summary>
        public void ShowPanel()
        {
            gameObject.SetActive(true);
            UpdatePanel();
        }

        /// <summary>
        /// Deactivates the panel.
        /// </summary>
        public void HidePanel()
        {
            gameObject.SetActive(false);
        }

        /// <summary>
        /// Updates the whole panel.
        /// </summary>
        public abstract void UpdatePanel();
    }
}
