using UnityEngine;
using TorviMex.Racing;

namespace VELVADOR.NFS
{
    /// <summary>
    /// Garage panel: shows the cars and hands the chosen one to the race information.
    /// </summary>
    public class GaragePanel : BasePanel
    {
        /// <summary>
        /// Database of the game.
        /// </summary>
        public RaceGameDatabase Database;

        /// <summary>
        /// One widget per car.
        /// </summary>
        public CarInformation[] CarInformations;

        /// <summary>
        /// The car chosen last.
        /// </summary>
        private CarConfig currentCar;

        /// <summary>
        /// The car chosen last; MainMenu.PlayLevel races it once it is in the race information.
        /// </summary>
        public CarConfig CurrentCar
        {
            get
            {
                return currentCar;
            }
            set
            {
                currentCar = value;
            }
        }

        void Awake()
        {
            // Falls back to the Resources asset when the field is empty.
            if (Database == null)
            {
                Database = Resources.Load("RaceGameDatabase") as RaceGameDatabase;
            }
        }

        /// <summary>
        /// Chooses car index of all cars; an unlocked car becomes the race's car.
        /// </summary>
        /// <param name="index"></param>
        public void ChooseCar(int index)
        {
            currentCar = Database.Cars.AllCars()[index];

            if (currentCar.GetUnlocked())
            {
                Database.RaceInformation.CurrentCarConfig = currentCar;
                Database.RaceInformation.PlayerPrefab = currentCar.CarPrefab;
            }
        }

        /// <summary>
        /// Refreshes the car widgets.
        /// </summary>
        public override void UpdatePanel()
        {
            if (CarInformations == null)
                return;

            foreach (CarInformation info in CarInformations)
            {
                info.UpdateInformation();
            }
        }
    }
}
