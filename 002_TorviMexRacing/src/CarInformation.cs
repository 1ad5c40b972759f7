/*
 * Shows one car in a selection list: name, price and logo come from the assigned CarConfig, and
 * the button image is dimmed while the car is locked.
 */
using TorviMex.Core;
using UnityEngine;
using UnityEngine.UI;

namespace TorviMex.Racing
{
    public class CarInformation : MonoBehaviour
    {
        public CarConfig CarConfig;

        public Image CarLogo;

        public Text NameText;
        public Text PriceText;

        public Image ButtonImage;

        public Button Btn;

        void OnEnable()
        {
            HandleUnlockState();
        }

        /// <summary>
        /// A locked car's button gets alpha 0.4; an unlocked one is fully opaque. Without a
        /// CarConfig, nothing changes.
        /// </summary>
        void HandleUnlockState()
        {
            if (CarConfig == null)
                return;
            if (CarConfig.GetUnlocked())
            {
                ButtonImage.color = new Color(1, 1, 1, 1);
            }
            else
            {
                ButtonImage.color = new Color(1, 1, 1, 0.4f);
            }
        }

        public void UpdateInformation()
        {
            HandleUnlockState();
            NameText.text = CarConfig.CarName;
            PriceText.text = CarConfig.CarCost.ToString();
            CarLogo.sprite = CarConfig.CarLogo;
        }

        public void Pressed()
        {

        }
    }
}
