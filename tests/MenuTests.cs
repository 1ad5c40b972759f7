/*
 * Drives the menu scene built by the example host through its jobs: the start-up load, panel and
 * map switching, choosing a level and car and loading the race, quitting, links, profile money,
 * and store purchases and rewards. Each test begins with StartMenu, then calls menu scripts found
 * by object name and checks scene objects, PlayerPrefs and the database. Frames and Engine.Run
 * advance time so that delayed steps, such as the loading wait, the quit and the purchase answer,
 * actually happen.
 */
using System.IO;
using TorviMex.Racing;
using Unibill;
using UnityEngine;
using UnityEngine.UI;
using VELVADOR.NFS;
using Xunit;

/// <summary>
/// The menu scene's jobs, in the scene that the example host builds.
/// </summary>
public class MenuTests : GameTest
{
    private static MainMenu Menu
    {
        get { return Find<MainMenu>("MainMenu"); }
    }

    [Fact]
    public void MenuStartUnlocksTheFirstLevelLoadsProgressAndShowsTheMap()
    {
        // Prefs are written before the menu starts so the start-up load has saved progress to
        // read: Harbour 1 unlocked with three stars, and the Coupe unlocked through its JSON
        // entry.
        PlayerPrefs.SetInt("Harbour 1ClassicRace (TorviMex.Racing.GameModeConfig)NoneUnlocked", 1);
        PlayerPrefs.SetInt("Harbour 1ClassicRace (TorviMex.Racing.GameModeConfig)NoneStars", 3);
        PlayerPrefs.SetString("CoupeSport", "{\"Unlocked\":true}");

        // The console is captured because the start-up ad request shows only as a log line.
        string log = Capture(StartMenu);

        Assert.True(Database.LevelGroups[0].Levels[0].Unlocked);
        Assert.True(Database.GetLevelUnlocked("Race_City", "City 1"));
        Assert.Equal("Harbour 1: 3 stars", Text("LevelSelect1Level0"));
        Assert.True(Database.Cars.SportCars[0].GetUnlocked());
        Assert.Equal(1, RatingScript.SessionsStarted);
        Assert.True(Engine.FindObject("MapPanel").activeSelf);
        Assert.False(Engine.FindObject("GaragePanel").activeSelf);
        Assert.Contains("interstitial", log);
    }

    [Fact]
    public void PanelSwitchShowsOnePanelAndTintsItsButton()
    {
        StartMenu();
        Menu.SwitchPanel(MainMenu.OPTIONSINDEX);
        Assert.True(Engine.FindObject("OptionsPanel").activeSelf);
        Assert.Equal(Color.red, Find<Image>("OptionsButton").color);
        Assert.False(Engine.FindObject("LevelSelect0").activeSelf);

        Menu.SwitchPanel(MainMenu.STOREINDEX);
        Assert.False(Engine.FindObject("OptionsPanel").activeSelf);
        Assert.True(Engine.FindObject("StorePanel").activeSelf);
        Assert.Equal(Color.white, Find<Image>("OptionsButton").color);

        // An index with no panel falls back to the map panel and tints its button.
        Menu.SwitchPanel(99);
        Assert.True(Engine.FindObject("MapPanel").activeSelf);
        Assert.Equal(MainMenu.PanelType.MAP, Menu.CurrentPanel);
        Assert.Equal(Color.red, Find<Image>("MapButton").color);
    }

    [Fact]
    public void LevelSelectShowsItsMapAndIsRefreshedOnAnUnlock()
    {
        StartMenu();
        Menu.EnableLevelSelect(1);
        Assert.True(Engine.FindObject("LevelSelect1").activeSelf);
        Assert.False(Engine.FindObject("LevelSelect0").activeSelf);
        Assert.Equal(MainMenu.MapState.ChooseTrack, Menu.CurrentMapState);
        Assert.Equal("Harbour 1: Locked", Text("LevelSelect1Level0"));

        Menu.EnableLevelSelect(0);
        Assert.Equal("City 2: Locked", Text("LevelSelect0Level1"));
        // The label changes without re-enabling the map, so the level select refreshes itself when
        // a level is unlocked.
        Database.UnlockNextLevel();
        Assert.Equal("City 2: 0 stars", Text("LevelSelect0Level1"));
    }

    [Fact]
    public void ChosenLevelAndCarLoadTheRaceScene()
    {
        StartMenu();
        // Harbour 1 is locked, so choosing it leaves no level set for the race.
        Find<LevelSelect>("LevelSelect1").ChooseLevel(0);
        Assert.Null(Database.RaceInformation.LevelConfig);

        Find<LevelSelect>("LevelSelect0").ChooseLevel(0);
        // Car 1 is the locked Coupe, so PlayLevel refuses it and the loading screen stays hidden.
        Find<GaragePanel>("GaragePanel").ChooseCar(1);
        Menu.PlayLevel();
        Assert.False(Engine.FindObject("Loading").activeSelf);

        Find<GaragePanel>("GaragePanel").ChooseCar(0);
        Menu.PlayLevel();
        Assert.True(Engine.FindObject("Loading").activeSelf);
        // 1.1 seconds of game time covers the loading wait; after it, the race scene and its
        // opponents exist.
        Engine.Run(1.1f);

        Assert.Equal("Race_City", Application.loadedLevelName);
        Assert.Same(Database.LevelGroups[0].Levels[0], Database.RaceInformation.LevelConfig);
        Assert.Equal("HatchbackPrefab", Database.RaceInformation.PlayerPrefab.name);
        Assert.NotNull(Engine.FindObject("Opponent3"));
    }

    [Fact]
    public void PlayWithoutALevelGoesBackToTheMap()
    {
        StartMenu();
        Menu.SwitchPanel(MainMenu.GARAGEINDEX);
        // No level was chosen, so PlayLevel sends the player back to the map panel.
        Menu.PlayLevel();
        Assert.True(Engine.FindObject("MapPanel").activeSelf);
    }

    [Fact]
    public void QuitSavesProgressCarsAndPrefsThenQuits()
    {
        StartMenu();
        Database.LevelGroups[0].Levels[0].SetStars(2);
        // QuitGame waits before quitting: the program still plays until the wait passes, and then
        // Application.Quit writes PlayerPrefs to the file.
        Menu.QuitGame();
        Assert.True(Application.isPlaying);
        Engine.Run(1.1f);

        Assert.False(Application.isPlaying);
        string saved = File.ReadAllText(Path.Combine(System.AppContext.BaseDirectory, "PlayerPrefs.json"));
        // The stars value is saved with the letter i, which marks a whole number.
        Assert.Contains("\"City 1ClassicRace (TorviMex.Racing.GameModeConfig)NoneStars\":\"i2\"", saved);
        Assert.Contains("Grand TourerGT", saved);
    }

    [Fact]
    public void LinksOpenTheMoreGamesAndFacebookPages()
    {
        StartMenu();
        // Each opened link is written to the console, so the test reads the log.
        string log = Capture(delegate { Menu.MoreGames(); Menu.FaceBook(); });
        Assert.Contains("OpenURL: https://www.example.com/more-games", log);
        Assert.Contains("OpenURL: https://www.facebook.com/examplestudio", log);
    }

    [Fact]
    public void ProfileShowsTheMoney()
    {
        StartMenu();
        Assert.Equal("1000", Text("MoneyText"));
        Global.AddMoney(500);
        // The money label changes only when UpdateProfileInformation runs.
        Find<ProfileInformation>("ProfileInformation").UpdateProfileInformation();
        Assert.Equal("1500", Text("MoneyText"));
    }

    [Fact]
    public void StoreFillsItsButtonsAndPaysVideosButNotTheOfferWall()
    {
        StartMenu();
        Menu.SwitchPanel(MainMenu.STOREINDEX);
        // SetInformation is run by object and method name through the host's commands, and a frame
        // then passes so it takes effect.
        Example.Commands.Execute(new string[] { "StorePanel", "SetInformation" });
        Engine.Frame(Engine.FrameStep);
        Store store = Find<Store>("StorePanel");

        Assert.Equal("Truck of cash", Text("IAP1Title"));
        Assert.Equal("50,000 dollars", Text("IAP1Description"));
        Assert.Equal("3.99", Text("IAP1Price"));
        Assert.Equal("money_large", Find<IAPInformation>("IAP1").ID);
        Assert.True(Engine.FindObject("IAP1NoAds").activeSelf);
        Assert.Equal("Bag of cash", store.GetIAPName("money_small"));
        Assert.Equal("10,000 dollars", store.GetIAPDescription("money_small"));
        Assert.Equal(50000, store.GetIAPAmount("money_large"));
        Assert.Null(store.GetIAPByID("unknown"));

        // A video pays 250, taking 1000 to 1250; the offer wall pays nothing.
        store.ShowVideo();
        store.ShowOfferWall();
        Assert.Equal(1250, Database.GetCurrentMoney());
    }

    [Fact]
    public void UnpaidPurchaseLocksTheButtonsUntilAnsweredAndPaysNothing()
    {
        StartMenu();
        Menu.SwitchPanel(MainMenu.STOREINDEX);
        // A purchase locks the store buttons until the answer arrives on the next frame; the
        // default answer is unpaid, so money and ads stay unchanged.
        Find<Store>("StorePanel").BtnHandler(0);
        Assert.False(Find<IAPInformation>("IAP1").IsEnabled);

        Engine.Frame(Engine.FrameStep);
        Assert.True(Find<IAPInformation>("IAP1").IsEnabled);
        Assert.Equal(1000, Database.GetCurrentMoney());
        Assert.True(((MonetizationDatabase)Resources.Load("MonetizationDatabase")).AdsEnabled);
    }

    [Fact]
    public void PaidPurchaseInATestPaysAndTurnsAdsOff()
    {
        StartMenu();
        Menu.SwitchPanel(MainMenu.STOREINDEX);
        // The answer flag is static, so finally resets it to unpaid for the tests that follow.
        Unibiller.answerPaid = true;
        try
        {
            Find<Store>("StorePanel").BtnHandler(1);
            Engine.Frame(Engine.FrameStep);
        }
        finally
        {
            Unibiller.answerPaid = false;
        }

        // Button 1 buys money_large: 1000 plus 50000. The purchase also turns ads off, so
        // ShowAdMethod no longer logs an interstitial.
        Assert.Equal(51000, Database.GetCurrentMoney());
        Assert.False(((MonetizationDatabase)Resources.Load("MonetizationDatabase")).AdsEnabled);
        Assert.DoesNotContain("interstitial", Capture(Menu.ShowAd.ShowAdMethod));
    }
}
