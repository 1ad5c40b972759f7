/*
 * Exercises the racing library's data objects on the loaded RaceGameDatabase asset: car upgrades
 * and saving, paint, money and gold, clamped group and level indices, level progress, unlocking
 * along a group, and the colour palette. Most tests change the asset and PlayerPrefs and then read
 * them back. They rely on the GameTest constructor to give each test a fresh asset and empty
 * prefs. The last test goes through the menu scene to check what the car and group widgets show.
 */
using TorviMex.Core;
using TorviMex.Racing;
using UnityEngine;
using Xunit;

/// <summary>
/// The TorviMex library's jobs, on the shipped RaceGameDatabase asset.
/// </summary>
public class LibraryTests : GameTest
{
    /// <summary>
    /// Group 0 is the City map, so City(1) is the level named City 2 in the key strings below.
    /// </summary>
    private static RaceLevelConfig City(int index)
    {
        return Database.LevelGroups[0].Levels[index];
    }

    [Fact]
    public void CarUpgradeStopsAtTheCapAndIsSaved()
    {
        CarConfig car = Database.Cars.AllCars()[0];
        // Seven upgrades against a cap of five leave the last two with no effect, so torque ends
        // at the base 300 plus 5 steps of 80, which is 700.
        for (int i = 0; i < 7; i++)
        {
            car.UpgradeStat(StatType.EngineTorque);
        }

        Assert.Equal(5, car.CarProgress.EngineTorqueCurrentUpgrade);
        Assert.Equal(300f + 5 * 80f, car.CarStatsWithUpgrades.EngineToqrue);

        // A blank progress before Load proves that the upgrade count and the unlock flag come back
        // from PlayerPrefs.
        car.CarProgress = new CarProgress();
        car.Load();
        Assert.Equal(5, car.CarProgress.EngineTorqueCurrentUpgrade);
        Assert.True(car.CarProgress.Unlocked);

        // Setting the count directly does not recompute the stats; UpdateStats must run first,
        // giving 180 plus 2 steps of 20, which is 220.
        car.CarProgress.MaxSpeedCurrentUpgrade = 2;
        car.UpdateStats();
        Assert.Equal(180f + 2 * 20f, car.CarStatsWithUpgrades.MaxSpeed);

        // Clear removes the car's saved entry, keyed by car name then class, and leaves the car
        // locked.
        car.Clear();
        Assert.False(PlayerPrefs.HasKey("HatchbackEveryday"));
        Assert.False(car.GetUnlocked());
    }

    [Fact]
    public void CarLoadKeepsTheAssetProgressWhenNothingIsSavedAndUnlockOpensIt()
    {
        // With nothing saved under this car's key, Load keeps the asset's own progress, which
        // starts locked.
        CarConfig coupe = Database.Cars.SportCars[0];
        coupe.Load();
        Assert.False(coupe.GetUnlocked());

        coupe.Unlock();
        Assert.True(coupe.GetUnlocked());
    }

    [Fact]
    public void PaintReachesGTCarsAndItsIndexIsSaved()
    {
        CarConfig grandTourer = Database.Cars.GTCars[0];
        Assert.Contains(grandTourer, Database.Cars.AllCars());
        Assert.Equal(2, grandTourer.CurrentColorIndex());

        // Painting index 1 puts palette texture 1 on the body material's detail map and records
        // the index, replacing the asset's starting index of 2.
        Database.ChangeColorOfCar(grandTourer, 1);

        Assert.Same(Database.VisualUpgrade.ColorTex[1], grandTourer.PlayerPrefabBodyMat.GetTexture("_DetailAlbedoMap"));
        Assert.Equal(1, grandTourer.CurrentColorIndex());

        // Repainting from the saved index must keep texture 1 rather than return to the starting
        // colour.
        Database.ChangeCarColorFirstTime();
        Assert.Same(Database.VisualUpgrade.ColorTex[1], grandTourer.PlayerPrefabBodyMat.GetTexture("_DetailAlbedoMap"));
    }

    [Fact]
    public void MoneyAndGoldAddAndSubtract()
    {
        Database.AddMoney(500);
        Database.SubstractMoney(200);
        Database.AddGold(5);
        Database.SubstractGold(3);

        // The starting balances are 1000 money and 10 gold: 1000 + 500 - 200 = 1300, and 10 + 5 -
        // 3 = 12.
        Assert.Equal(1300, Database.GetCurrentMoney());
        Assert.Equal(12, Database.GetCurrentGold());
    }

    [Fact]
    public void GroupAndLevelIndicesAreClamped()
    {
        // There are two groups, so 9 clamps to group 1 and the level index clamps to that group's
        // last level, 1; negative values clamp to 0.
        Database.CurrentLevelGroupIndex = 9;
        Database.CurrentLevelIndex = 9;
        Assert.Equal(1, Database.CurrentLevelGroupIndex);
        Assert.Same(Database.LevelGroups[1].Levels[1], Database.GetCurrentLevel());

        Database.CurrentLevelGroupIndex = -1;
        Database.CurrentLevelIndex = -1;
        Assert.Same(City(0), Database.GetCurrentLevel());
    }

    [Fact]
    public void LevelProgressIsSavedLoadedAndCleared()
    {
        RaceLevelConfig level = City(1);
        level.Load();
        Assert.False(level.Unlocked);

        level.SetStars(3);
        level.SetTimeCompleted(61.5f);
        level.Unlock();
        level.Save();
        level.LevelProgress = new LevelProgress();
        level.Load();
        Assert.Equal(3, level.Stars);
        Assert.Equal(61.5f, level.TimeCompleted);
        Assert.True(level.Unlocked);

        level.Clear();
        // A level key is the level name, the game mode's ToString (its name and full type name)
        // and None, followed by Stars, Time or Unlocked.
        Assert.False(PlayerPrefs.HasKey("City 2ClassicRace (TorviMex.Racing.GameModeConfig)NoneStars"));
        Assert.False(PlayerPrefs.HasKey("City 2ClassicRace (TorviMex.Racing.GameModeConfig)NoneTime"));
        Assert.False(PlayerPrefs.HasKey("City 2ClassicRace (TorviMex.Racing.GameModeConfig)NoneUnlocked"));
        Assert.Equal(0, level.Stars);
        Assert.False(level.Unlocked);
    }

    [Fact]
    public void DatabaseUnlocksTheNextLevelAndKeepsItsKey()
    {
        RaceLevelConfig unlocked = null;
        GameProgress.LevelUnlocked handler = delegate(RaceLevelConfig level) { unlocked = level; };
        GameProgress.OnLevelUnlocked += handler;
        try
        {
            // UnlockFirstLevel opens City 1, so UnlockNextLevel moves on to City 2, raises the
            // event with it and makes it the race level; finally removes the handler from the
            // static event.
            Database.UnlockFirstLevel();
            Database.UnlockNextLevel();
        }
        finally
        {
            GameProgress.OnLevelUnlocked -= handler;
        }

        Assert.Same(City(1), unlocked);
        Assert.True(City(1).Unlocked);
        Assert.Same(City(1), Database.RaceInformation.LevelConfig);
        Assert.True(Database.GetLevelUnlocked("Race_City", "City 2"));
        Assert.False(Database.GetLevelUnlocked("Race_City", "Harbour 1"));
    }

    [Fact]
    public void GroupUnlockStopsAtTheLastLevelAndReportsFullyUnlocked()
    {
        RaceLevelGroupConfig group = Database.LevelGroups[1];
        bool? allStars = null;
        group.OnFullyUnlocked += delegate(bool stars) { allStars = stars; };

        group.UnlockNextLevel();
        Assert.True(group.Levels[1].Unlocked);
        Assert.Null(allStars);

        // The second call finds no level after the last one and reports the group fully unlocked,
        // passing false because no level has three stars.
        group.UnlockNextLevel();
        Assert.False(allStars);
    }

    [Fact]
    public void FullyUnlockedCheckTellsWhetherEveryLevelHasThreeStars()
    {
        RaceLevelGroupConfig group = Database.LevelGroups[0];
        bool? allStars = null;
        group.OnFullyUnlocked += delegate(bool stars) { allStars = stars; };

        // While levels are locked, the check returns false and raises no event.
        Assert.False(group.CheckUnlockedState());
        Assert.Null(allStars);

        foreach (RaceLevelConfig level in group.Levels)
        {
            level.Unlock();
            level.SetStars(3);
        }

        Assert.True(group.CheckUnlockedState());
        Assert.True(allStars);

        group.Levels[0].SetStars(2);
        group.CheckUnlockedState();
        Assert.False(allStars);
    }

    [Fact]
    public void PaletteClampsTheIndex()
    {
        VisualUpgradeConfig palette = Database.VisualUpgrade;
        // The palette has three entries: 9 clamps to the last one and -1 to the first; an empty
        // palette gives white and a null texture.
        Assert.Equal(palette.Colors[2], palette.GetColor(9));
        Assert.Equal(palette.Colors[0], palette.GetColor(-1));
        Assert.Same(palette.ColorTex[2], palette.GetColorTex(9));
        Assert.Same(palette.ColorTex[0], palette.GetColorTex(-1));

        VisualUpgradeConfig empty = new VisualUpgradeConfig();
        Assert.Equal(Color.white, empty.GetColor(0));
        Assert.Null(empty.GetColorTex(0));
    }

    [Fact]
    public void WidgetsShowTheCarAndTheGroup()
    {
        StartMenu();
        Find<VELVADOR.NFS.MainMenu>("MainMenu").SwitchPanel(VELVADOR.NFS.MainMenu.GARAGEINDEX);

        Assert.Equal("Coupe", Text("Car1Name"));
        Assert.Equal("25000", Text("Car1Price"));
        Assert.Equal("CoupeLogo", Find<UnityEngine.UI.Image>("Car1Logo").sprite.name);
        // Car 1 is the Coupe, locked by default, so its image is dimmed to alpha 0.4.
        Assert.Equal(0.4f, Find<UnityEngine.UI.Image>("Car1").color.a);
        Assert.Equal(1f, Find<UnityEngine.UI.Image>("Car0").color.a);
        Assert.Equal("Harbour", Text("LevelSelect1Title"));
    }
}
