using UnityEngine;
using TorviMex.Racing;
using UnityEngine.UI;
namespace VELVADOR.NFS
{
    /// <summary>
    /// Variables that contains the player profile, which shows the users money he owns and other things
    /// that relate to the player.;s profile.
    /// </summary>
    public class ProfileInformation : MonoBehaviour
    {
        /// <summary>
        /// Database of the game, consisting of all the info about the game.
        /// </summary>
      public RaceGameDatabase Database;
        /// <summary>
        /// Simple TEXT variable that updates to the players monetary information.
        /// </summary>
      public Text MoneyText;

      /// <summary>
      /// Initialize on start.
      /// </summary>
      void Awake()
      {
          // Falls back to the Resources asset when the field is empty.
          if (Database == null)
          {
              Database = Resources.Load("RaceGameDatabase") as RaceGameDatabase;
          }

          // The money is shown once on wake. Other scripts must call this again after the balance
          // changes.
          UpdateProfileInformation();
      }

      /// <summary>
      /// Update the textfield with the newest amount of money retrieved.
      /// </summary>
      public void UpdateProfileInformation()
      {
          MoneyText.text = Database.GetCurrentMoney().ToString();
      }
    }
}
