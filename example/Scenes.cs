/*
 * Builds scenes in code by creating GameObjects, adding components and filling the public fields
 * those components read, as a scene file would. Register maps scene names to two builders.
 * BuildMenu wires MainMenu to its panels, tab buttons, garage, store and level selects. BuildRace
 * wires RaceUI to its texts, countdown lights and summary screen, and adds the player, opponents,
 * finish line, checkpoint, pause menu and music. Both builders load RaceGameDatabase from
 * Resources, and creation order matters wherever a component finds another in Awake or reads
 * shared state.
 */
using RacingGameKit;
using TorviMex.Racing;
using Unibill;
using UnityEngine;
using UnityEngine.UI;
using VELVADOR.NFS;

namespace Example
{
    /// <summary>
    /// Builds the game's two scenes the way Unity loads them from the saved scene files: the
    /// objects, their components and the fields set in the inspector.
    /// </summary>
    public static class Scenes
    {
        /// <summary>
        /// Registers "Menu2" and, for every level group's scene name, the race scene.
        /// </summary>
        public static void Register()
        {
            // Program loads this name first, so it must be registered before that call.
            Engine.RegisterScene("Menu2", BuildMenu);
            RaceGameDatabase database = Resources.Load("RaceGameDatabase") as RaceGameDatabase;
            foreach (RaceLevelGroupConfig group in database.LevelGroups)
            {
                // Every group's scene runs the same builder; what differs between races is the
                // database's RaceInformation at build time.
                Engine.RegisterScene(group.SceneName, BuildRace);
            }
        }

        private static void BuildMenu()
        {
            RaceGameDatabase database = Resources.Load("RaceGameDatabase") as RaceGameDatabase;

            // The menu comes first, so that its Awake loads the progress before the level selects
            // show it.
            MainMenu menu = new GameObject("MainMenu").AddComponent<MainMenu>();
            menu.Database = database;
            // Kept on the menu because the store loop below reads its IAP items.
            menu.MonetizationDatabase = Resources.Load("MonetizationDatabase") as MonetizationDatabase;

            GameObject ads = new GameObject("Ads");
            // Kept in a local so the Store below gets this same instance.
            SuperSonicBehaviour superSonic = ads.AddComponent<SuperSonicBehaviour>();
            // ShowAdMethod looks for its IShowAd with GetComponent on its own object, so the ad
            // components share this object.
            menu.ShowAd = ads.AddComponent<ShowAd>();

            menu.Loading = new GameObject("Loading");
            menu.Loading.SetActive(false);

            GaragePanel garage = new GameObject("GaragePanel").AddComponent<GaragePanel>();
            CarConfig[] cars = database.Cars.AllCars();
            // Widgets follow AllCars order, so widget i shows the car that
            // GaragePanel.ChooseCar(i) picks.
            garage.CarInformations = new CarInformation[cars.Length];
            for (int i = 0; i < cars.Length; i++)
            {
                CarInformation info = new GameObject("Car" + i).AddComponent<CarInformation>();
                info.CarConfig = cars[i];
                info.ButtonImage = info.gameObject.AddComponent<Image>();
                info.Btn = info.gameObject.AddComponent<Button>();
                info.CarLogo = new GameObject("Car" + i + "Logo").AddComponent<Image>();
                info.NameText = Label("Car" + i + "Name");
                info.PriceText = Label("Car" + i + "Price");
                garage.CarInformations[i] = info;
            }

            GameObject storeObject = new GameObject("StorePanel");
            storeObject.AddComponent<UnibillerManager>();
            // The Store must exist before the IAP objects below, because IAPInformation.Awake
            // finds it with FindObjectOfType to subscribe.
            Store store = storeObject.AddComponent<Store>();
            store.superSonic = superSonic;
            store.analitics = storeObject.AddComponent<AnaliticsBehaviour>();
            store.IAPDisablesAds = true;
            IAPItem[] items = menu.MonetizationDatabase.GetIAPItems();
            for (int i = 0; i < items.Length; i++)
            {
                IAPInformation info = new GameObject("IAP" + i).AddComponent<IAPInformation>();
                // IsEnabled reads this Button with GetComponent, so it must sit on the same
                // object.
                info.gameObject.AddComponent<Button>();
                info.TitleText = Label("IAP" + i + "Title");
                info.DescriptionText = Label("IAP" + i + "Description");
                info.PriceText = Label("IAP" + i + "Price");
                info.NoAdsText = Label("IAP" + i + "NoAds");
            }

            // The slots follow MainMenu's constants: MAP 0, GARAGE 1, STORE 2, QUIT 3, OPTIONS 4.
            menu.Panels = new BasePanel[]
            {
                new GameObject("MapPanel").AddComponent<MapPanel>(),
                garage,
                storeObject.AddComponent<StorePanel>(),
                new GameObject("QuitPanel").AddComponent<QuitPanel>(),
                new GameObject("OptionsPanel").AddComponent<OptionsPanel>()
            };
            // Same order as Panels, so btns[i] is the tab for Panels[i].
            string[] buttons = { "MapButton", "GarageButton", "StoreButton", "QuitButton", "OptionsButton" };
            menu.btns = new Image[buttons.Length];
            for (int i = 0; i < buttons.Length; i++)
            {
                menu.btns[i] = new GameObject(buttons[i]).AddComponent<Image>();
            }

            // The same instance as Panels[1], not a second garage.
            menu.garagePanel = garage;
            menu.LevelSelects = new LevelSelect[database.LevelGroups.Length];
            for (int i = 0; i < database.LevelGroups.Length; i++)
            {
                RaceLevelGroupConfig group = database.LevelGroups[i];
                LevelSelect select = new GameObject("LevelSelect" + group.MapID).AddComponent<LevelSelect>();
                // GetGroupIndex looks the group up by this MapID and falls back to index 0 when
                // none matches, so a wrong ID silently shows the first group.
                select.ID = group.MapID;
                select.Database = database;
                // UpdateInformationOfLevels writes only as many entries as both arrays have, so
                // sizing this to the group's levels fills every one.
                select.LevelTexts = new Text[group.Levels.Length];
                for (int j = 0; j < group.Levels.Length; j++)
                {
                    select.LevelTexts[j] = Label("LevelSelect" + group.MapID + "Level" + j);
                }

                LevelGroupInformation title = select.gameObject.AddComponent<LevelGroupInformation>();
                title.Config = group;
                title.TitleText = Label("LevelSelect" + group.MapID + "Title");
                menu.LevelSelects[i] = select;
            }

            ProfileInformation profile = new GameObject("ProfileInformation").AddComponent<ProfileInformation>();
            profile.Database = database;
            profile.MoneyText = Label("MoneyText");
        }

        private static void BuildRace()
        {
            RaceGameDatabase database = Resources.Load("RaceGameDatabase") as RaceGameDatabase;

            GameObject manager = new GameObject("_RaceManager");
            manager.AddComponent<Race_Manager>();
            RaceUI ui = manager.AddComponent<RaceUI>();
            ui.Database = database;
            ui.CountDownText = Label("CountDownText");
            ui.CountDownTextGO = ui.CountDownText.gameObject;
            ui.CountDownImagesGO = new GameObject("CountDownLights");
            ui.CountDownRed = Light("CountDownRed");
            ui.CountDownYellow = Light("CountDownYellow");
            ui.CountDownGreen = Light("CountDownGreen");
            ui.WrongWayGO = new GameObject("WrongWay");
            // Created inactive, like the summary screen below, so neither shows when the scene is
            // built.
            ui.WrongWayGO.SetActive(false);
            ui.StandingText = Label("StandingText");
            ui.SpeedText = Label("SpeedText");
            ui.TimeText = Label("TimeText");

            ui.SummaryScreen = new GameObject("SummaryScreen").AddComponent<SummaryScreen>();
            ui.SummaryScreen.ResultText = Label("SummaryResult");
            ui.SummaryScreen.TimeText = Label("SummaryTime");
            ui.SummaryScreen.StandingText = Label("SummaryStanding");
            ui.SummaryScreen.gameObject.SetActive(false);

            GameObject player = new GameObject("Player");
            player.tag = "Player";
            player.AddComponent<Racer_Detail>().IsPlayer = true;
            ui.SetPlayerRigidbody(player.AddComponent<Rigidbody>());
            player.AddComponent<Collider>();
            // PlayerHealth.Awake stores this component as the static instance, so each race that
            // is built replaces the previous one's.
            player.AddComponent<PlayerHealth>();

            // Reads the level chosen by LevelSelect.ChooseLevel, which must be set before a race
            // scene is built. Counting from 1 names the opponents Opponent1 to OpponentN; an
            // amount of 0 creates none.
            for (int i = 1; i <= database.RaceInformation.LevelConfig.GameMode.OpponentAmount; i++)
            {
                GameObject opponent = new GameObject("Opponent" + i);
                opponent.AddComponent<Racer_Detail>();
                opponent.AddComponent<Collider>();
            }

            new GameObject("FinishLine").AddComponent<FinishDetection>();
            new GameObject("CheckPoint1").AddComponent<CheckPointItem>();

            PauseMenu pause = new GameObject("PauseMenu").AddComponent<PauseMenu>();
            pause.SoundsHandler = pause.gameObject.AddComponent<OverAllSounds>();
            pause.gameObject.AddComponent<SuperSonicBehaviour>();
            pause.ShowAd = pause.gameObject.AddComponent<ShowAd>();

            CarAudio music = new GameObject("CarAudio").AddComponent<CarAudio>();
            // Assigned after AddComponent, so Music is still null during CarAudio.Awake, which
            // only records the instance.
            music.Music = music.gameObject.AddComponent<AudioSource>();
        }

        private static Text Label(string name)
        {
            // One object per label, named so it can be addressed on its own.
            return new GameObject(name).AddComponent<Text>();
        }

        private static Image Light(string name)
        {
            Image light = new GameObject(name).AddComponent<Image>();
            // Only the Image component is turned off; the object stays active.
            light.enabled = false;
            return light;
        }
    }
}
