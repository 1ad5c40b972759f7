/*
 * Shows the name of a RaceLevelGroupConfig in a Text each time the object is enabled.
 */
using TorviMex.Core;
using UnityEngine;
using UnityEngine.UI;
namespace TorviMex.Racing
{
    public class LevelGroupInformation : MonoBehaviour
    {
        public RaceLevelGroupConfig Config;

        public Text TitleText;

        void OnEnable()
        {
            // Falls back to a Text on the same GameObject when none is assigned; if that also
            // fails, UpdateInformation does nothing.
            if (TitleText == null)
            {
                TitleText = this.GetComponent<Text>();
            }

            UpdateInformation();
        }

        void OnDisable()
        {
        }

        void UpdateInformation()
        {
            if (TitleText == null)
            {
                return;
            }

            TitleText.text = Config.LevelGroupName;
        }
    }
}
