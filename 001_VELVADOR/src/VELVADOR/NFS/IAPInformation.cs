using UnityEngine;
using UnityEngine.UI;

namespace VELVADOR.NFS
{
    /// <summary>
    /// One store button: the texts of its in-app purchase, and whether it takes clicks.
    /// </summary>
    public class IAPInformation : MonoBehaviour
    {
        /// <summary>
        /// The ID of the in-app purchase shown.
        /// </summary>
        public string ID = string.Empty;

        public Text TitleText;
        public Text DescriptionText;
        public Text PriceText;
        public Text NoAdsText;

        /// <summary>
        /// Whether the button on this object takes clicks.
        /// </summary>
        public bool IsEnabled
        {
            get
            {
                return GetComponent<Button>().interactable;
            }
            set
            {
                GetComponent<Button>().interactable = value;
            }
        }

        void Awake()
        {
            // The store locks and unlocks every subscribed button while a purchase is open.
            Store store = FindObjectOfType<Store>();
            if (store != null)
            {
                store.Subscribe(this);
            }
        }
    }
}
