using UnityEngine;
using UnityEngine.UI;
using TorviMex.Racing;
using TorviMex.Core;

namespace VELVADOR.NFS
{
    /// <summary>
    /// Menu scene controller that shows one panel at a time, tints the matching nav button and
    /// hands off to the race scene once a track and car are chosen.
    /// </summary>
    public class MainMenu : MonoBehaviour
    {
       
        /// <summary>
        /// Map index is 0
        /// </summary>
       public const int MAPINDEX = 0;

        /// <summary>
        /// Garage index is 1
        /// </summary>
        public const int GARAGEINDEX = 1;

        /// <summary>
        /// Store index is 2
        /// </summary>
        public const int STOREINDEX = 2;

        /// <summary>
        /// Options index is 4
        /// </summary>
        public const int OPTIONSINDEX = 4;

        /// <summary>
        /// Quit index is 3
        /// </summary>
        public const int QUITINDEX = 3;

        /// <summary>
        /// Defines the contents of the monetization master database.
        /// </summary>
        public MonetizationDatabase MonetizationDatabase;

        /// <summary>
        /// Defines the contents of the general game master database.
        /// </summary>
        public RaceGameDatabase Database;

        /// <summary>
        /// Shows an ad when the menu starts.
        /// </summary>
        public ShowAd ShowAd;

        /// <summary>
        /// BAse variable of the loading screen.
        /// </summary>
        public GameObject Loading;

        /// <summary>
        /// The amount of time before loading the different scene.
        /// </summary>
        public float LoadingWaitTime = 1f;

        /// <summary>
        /// Public state of where the back button is located.
        /// Should not rarely be used.
        /// </summary>
        private bool backButtonState = true;

        /// <summary>
        /// The current panel the user is at.
        /// </summary>
        public PanelType CurrentPanel;

        /// <summary>
        /// The current map state
        /// </summary>
        public MapState CurrentMapState;

        /// <summary>
        /// Panels
        /// </summary>
        public BasePanel[] Panels;

        /// <summary>
        /// The level selects
        /// </summary>
        public LevelSelect[] LevelSelects;

        /// <summary>
        /// Gameobject container of all buttons.
        /// </summary>
        public GameObject BtnsParent;

        /// <summary>
        /// Gameobject container of the back button.
        /// </summary>
        public GameObject BackButtonGO;

        /// <summary>
        /// Entire garage panel
        /// </summary>
        public GaragePanel garagePanel;

        /// <summary>
        /// All buttons that are for going from panel to panel.
        /// </summary>
        public Image[] btns;

        /// <summary>
        /// Beginning color of the btns
        /// </summary>
        private Color beginColor;

        /// <summary>
        /// A string that contains where the more games url is located.
        /// </summary>
        string moreGamesUrl = string.Empty;

        /// <summary>
        /// A static variable that you can check if a new session has started.
        /// </summary>
        private static bool NewSession = false;


        /// <summary>
        /// Attach database references and retrieve all buttons.
        /// </summary>

        void Awake()
        {
            // Fields left empty in the inspector fall back to the asset under Resources, so the
            // scene still runs without manual wiring.
            if (Database == null)
            {
                Database = Resources.Load("RaceGameDatabase") as RaceGameDatabase;
            }

            if (MonetizationDatabase == null)
            {
                MonetizationDatabase = Resources.Load("MonetizationDatabase") as MonetizationDatabase;
            }

            // This runs before progress is loaded, so the player always has at least one level to
            // pick on a fresh install.
            Database.UnlockFirstLevel();
            // This has to run before any panel switch, because it records the resting button color
            // that ChangeAllBtnsColor restores later.
            GetAllPanelButtons();
            LoadAllProgress();

            moreGamesUrl = MonetizationDatabase.GetMoreGamesLink();

            // NewSession is static, so it survives scene reloads; returning to the menu after a
            // race does not count as another session.
            if (!NewSession)
            {
                NewSession = true;
                RatingScript.SessionsStarted++;
            }

        }

        /// <summary>
        /// Loads all progress.
        /// </summary>
        private void LoadAllProgress()
        {
            // LoadAllProgress can be reached without Awake having resolved the database, so it
            // repeats the Resources fallback.
            if (Database == null)
            {
                Database = Resources.Load("RaceGameDatabase") as RaceGameDatabase;
            }

            Database.GameProgressConfig.Load();
            Database.Cars.Load();
        }

        void OnEnable()
        {
            // The handler is removed in OnDisable, so a disabled or destroyed menu never receives
            // unlock events.
            GameProgress.OnLevelUnlocked += GameProgress_OnLevelUnlocked;
           
        }

        void OnDisable()
        {
            GameProgress.OnLevelUnlocked -= GameProgress_OnLevelUnlocked;
        }

        /// <summary>
        /// When a level gets unlocked, update the information of the level selects in the scene.
        /// </summary>
        /// <param name="level"></param>
        void GameProgress_OnLevelUnlocked(RaceLevelConfig level)
        {
            // Safe to call with no level selects assigned; it then does nothing.
            if (LevelSelects == null || LevelSelects.Length <= 0)
                return;

            foreach (LevelSelect levelSel in LevelSelects)
            {
                levelSel.UpdateInformationOfLevels();
            }
        }

        void Start()
        {
            // The map panel is always the first one shown, and the ad request comes after it so
            // the menu is already visible behind the ad.
            SwitchPanel(MAPINDEX);
            this.ShowAd.ShowAdMethod();
        }

        /// <summary>
        /// Switch the panel.
        /// </summary>
        /// <param name="index"></param>
        public void SwitchPanel(int index)
        {
            // Switch values are the MAPINDEX..OPTIONSINDEX constants, not PanelType values:
            // OPTIONS is 4 here but 3 in PanelType. The Panels and btns slots follow the
            // constants.
            switch (index)
            {
                // MAP keeps the level selects visible, so the player can go back to a chosen
                // track. Every other panel hides them.
                case MAPINDEX:
                    CurrentPanel = PanelType.MAP;
                    DisableAllPanels();
                    Panels[MAPINDEX].ShowPanel();
                    ChangeBtnColor(MAPINDEX);
                    break;

                case GARAGEINDEX:
                    CurrentPanel = PanelType.GARAGE;
                    DisableAllLevelSelects();
                    DisableAllPanels();
                    Panels[GARAGEINDEX].ShowPanel();
                    ChangeBtnColor(GARAGEINDEX);
                    break;

                case STOREINDEX:
                    CurrentPanel = PanelType.STORE;
                    DisableAllLevelSelects();
                    DisableAllPanels();
                    Panels[STOREINDEX].ShowPanel();
                    ChangeBtnColor(STOREINDEX);
                    break;

                case OPTIONSINDEX:
                    CurrentPanel = PanelType.OPTIONS;
                    DisableAllLevelSelects();
                    DisableAllPanels();
                    Panels[OPTIONSINDEX].ShowPanel();
                    ChangeBtnColor(OPTIONSINDEX);
                    break;

                case QUITINDEX:
                    CurrentPanel = PanelType.QUIT;
                    DisableAllLevelSelects();
                    DisableAllPanels();
                    Panels[QUITINDEX].ShowPanel();
                    ChangeBtnColor(QUITINDEX);
                    break;

                // An unknown index falls back to the map panel instead of throwing.
                default:
                    CurrentPanel = PanelType.MAP;
                    DisableAllPanels();
                    Panels[MAPINDEX].ShowPanel();
                    ChangeBtnColor(MAPINDEX);
                    break;
            }
        }

        /// <summary>
        /// Open the more games url.
        /// </summary>
        public void MoreGames()
        {
            // Empty when the monetization database has no link, so the button does nothing.
            if (moreGamesUrl == string.Empty)
                return;

            Application.OpenURL(moreGamesUrl);
        }

        /// <summary>
        /// Opens the facebook page.
        /// </summary>
        public void FaceBook()
        {
            Application.OpenURL("https://www.facebook.com/examplestudio");
        }

        /// <summary>
        /// Disable all panels that are not needed anymore.
        /// </summary>
        private void DisableAllPanels()
        {
            // Panels must hold at least five entries, one per index constant.
            Panels[MAPINDEX].HidePanel();
            Panels[GARAGEINDEX].HidePanel();
            Panels[STOREINDEX].HidePanel();
            Panels[QUITINDEX].HidePanel();
            Panels[OPTIONSINDEX].HidePanel();

            ChangeAllBtnsColor();
        }

        /// <summary>
        /// Changes the color of the btn with a given index.
        /// </summary>
        /// <param name="index"></param>
        private void ChangeBtnColor(int index)
        {
            // Out-of-range indexes are ignored, so SwitchPanel works with fewer buttons than
            // panels.
            if (btns == null || btns.Length < 0 || index < 0 || index >= btns.Length)
                return;

            btns[index].color = Color.red;
        }

        /// <summary>
        /// Change all buttons color back to normal
        /// </summary>
        private void ChangeAllBtnsColor()
        {
            // Resets every button to the color captured in GetAllPanelButtons before one is
            // highlighted red.
            if (btns == null || btns.Length <= 0)
                return;

            for (int i = 0; i < btns.Length; i++)
            {
                btns[i].color = beginColor;
            }
        }

        /// <summary>
        /// Disables the level select UI.
        /// </summary>
        public void DisableAllLevelSelects()
        {
            if (LevelSelects == null || LevelSelects.Length <= 0)
                return;

            for (int i = 0; i < LevelSelects.Length; i++)
            {
                LevelSelects[i].gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Enable the level select with the given index.
        /// </summary>
        /// <param name="current"></param>
        public void EnableLevelSelect(int current)
        {
            Debug.Log("EnableLevelSelect - Current: " + current);

            // Each level select carries an ID. Only the one matching current is activated, which
            // moves the map into track choosing.
            if (LevelSelects == null || LevelSelects.Length <= 0)
                return;

            Debug.Log("LevelSelect is not null and has more then 0 items");

            for (int i = 0; i < LevelSelects.Length; i++)
            {
                Debug.Log("i: " + i );
                if (LevelSelects[i].ID == current)
                {
                    Debug.Log("ENABLED - i: " + i +  " ID: " + LevelSelects[i].ID + " Current: " + current);
                    LevelSelects[i].gameObject.SetActive(true);
                }
                else
                {
                    Debug.Log("DISABLED: i: " + i + " ID: " + LevelSelects[i].ID + " Current: " + current);
                    LevelSelects[i].gameObject.SetActive(false);
                }
            }

            CurrentMapState = MapState.ChooseTrack;
        }

        /// <summary>
        /// Point to all panel buttons so we can switch the color of the selected panel button.
        /// </summary>
        private void GetAllPanelButtons()
        {
            // The first button's color counts as the resting color for all buttons. If btns is
            // empty, beginColor stays at default.
            if (btns != null && btns.Length > 0)
            {
                beginColor = btns[0].color;
            }
        }

        /// <summary>
        /// Quit the game.
        /// </summary>
        public void QuitGame()
        {
            // Progress, cars and PlayerPrefs are written first. The one-second delay before
            // Application.Quit gives the save time to finish.
            SaveGame();

            Invoke("DelayedQuit", 1f);
        }

        private void SaveGame()
        {
            Database.SaveGameProgress();
            Database.Cars.Save();
            PlayerPrefs.Save();
        }

        private void DelayedQuit()
        {
            Application.Quit();
        }

        /// <summary>
        /// Actions for loading a level
        /// </summary>
        public void PlayLevel()
        {
            // The race loads only when the garage car matches the race car and the scene, level
            // and prefab are all set. With no scene or level it returns to the map. Otherwise it
            // does nothing.
            if (Database.RaceInformation.CurrentCarConfig == garagePanel.CurrentCar
              && Database.RaceInformation.SceneName != string.Empty // busy choosing level
              && Database.RaceInformation.LevelConfig != null && Database.RaceInformation.PlayerPrefab != null)
            {
                LoadLevel();
            }
            else
                if (Database.RaceInformation.SceneName == string.Empty || Database.RaceInformation.LevelConfig == null)
                {
                    SwitchPanel(MAPINDEX);
                }
        }

        /// <summary>
        /// Before loading is done, Activate the loading menu.
        /// </summary>
        public void LoadLevel()
        {
            // The loading overlay is shown first. The scene then loads after LoadingWaitTime, so
            // the overlay has at least one frame to draw.
            if (Loading != null)
            {
                Loading.SetActive(true);
            }

            Invoke("Load", LoadingWaitTime);
        }

        /// <summary>
        /// Actually load the level.
        /// </summary>
        void Load()
        {
            // Guards against an empty scene name, which the delay would otherwise pass to the
            // loader.
            if (Database.RaceInformation.SceneName == string.Empty)
                return;

            Application.LoadLevel(Database.RaceInformation.SceneName);
        }


        /// <summary>
        /// Different types of map states
        /// </summary>
        public enum MapState : int
        {
            None,
            ChooseTrack,
            ChooseCar,
        }

        /// <summary>
        /// Different types of panel types
        /// </summary>
        public enum PanelType : int
        {
            /// <summary>
            /// The order here is not the same as the MAPINDEX..QUITINDEX constants for OPTIONS and
            /// QUIT.
            /// </summary>
            MAP = 0,
            GARAGE = 1,
            STORE = 2,
            OPTIONS = 3,
            QUIT = 4,
        }
    }

}
