/*
 * Drives the race scene through the test host. Each test calls StartRace, advances simulated time
 * with Engine.Run or Engine.Frame, changes components it finds by object name, and then checks HUD
 * text, active objects, saved level data and money. The Finish helper sets racer distances so the
 * player ends at a chosen standing, then fires the finish-line trigger through the example command
 * channel. The static properties look objects up in the live scene, so they only work after
 * StartRace has loaded it.
 */
using RacingGameKit;
using TorviMex.Racing;
using UnityEngine;
using UnityEngine.UI;
using VELVADOR.NFS;
using Xunit;

/// <summary>
/// The race scene's jobs, in the scene that the example host builds, entered from the menu.
/// </summary>
public class RaceTests : GameTest
{
    private static RaceUI UI
    {
        get { return Find<RaceUI>("_RaceManager"); }
    }

    private static Race_Manager Manager
    {
        get { return Find<Race_Manager>("_RaceManager"); }
    }

    private static RaceLevelConfig Level
    {
        get { return Database.LevelGroups[0].Levels[0]; }
    }

    /// <summary>
    /// Places the player at the standing among the four racers, then crosses the finish line.
    /// </summary>
    private static void Finish(int standing)
    {
        // Five seconds covers the countdown that the HUD test shows, which ends at about three
        // seconds. That leaves about two seconds of race time, and the reward test expects
        // TimeCompleted between 2 and 2.1.
        Engine.Run(5f);
        // An opponent numbered below the standing gets a distance of 1000 + i, which puts it ahead
        // of the player's 500. The others get 10 * i, which puts them behind. For standing 3:
        // Opponent1 = 1001, Opponent2 = 1002, Opponent3 = 30, so two racers lead and the player is
        // third.
        for (int i = 1; i <= 3; i++)
        {
            Find<Racer_Detail>("Opponent" + i).RacerDistance = i < standing ? 1000 + i : 10 * i;
        }

        Find<Racer_Detail>("Player").RacerDistance = 500;
        Example.Commands.Execute(new string[] { "FinishLine", "OnTriggerEnter", "Player" });
        // A short run lets the finish be handled, but the summary screen only appears after the
        // further half second that the caller waits.
        Engine.Run(0.2f);
    }

    [Fact]
    public void HudCountsDownAndShowsStandingSpeedTimeAndWrongWay()
    {
        StartRace();
        // One frame is enough for the HUD to draw the first countdown digit and the standing total
        // before any racer has a position.
        Engine.Frame(Engine.FrameStep);
        Assert.Equal("3", Text("CountDownText"));
        Assert.Equal("/4", Text("StandingText"));

        // The countdown style is switched at runtime so that both the image and the text forms are
        // checked in one race.
        UI.CountDownType = RaceUI.enCountDownType.Images;
        Engine.Run(1f);
        Assert.True(Find<Image>("CountDownYellow").enabled);
        Assert.False(Find<Image>("CountDownGreen").enabled);

        Engine.Run(2f);
        Assert.True(Find<Image>("CountDownGreen").enabled);
        UI.CountDownType = RaceUI.enCountDownType.Text;
        Engine.Frame(Engine.FrameStep);
        Assert.Equal("GO", Text("CountDownText"));

        Find<Racer_Detail>("Opponent2").RacerDistance = 50;
        Find<Rigidbody>("Player").velocity = new Vector3(0, 0, 25);
        UI.ShowWrongWayWindow = true;
        // After 62 seconds the timer reads 01:02. A speed of 25 m/s is 25 × 3.6 = 90 km/h.
        // Opponent2, set to a distance of 50, is expected to leave the player second of four.
        Engine.Run(62f);
        Assert.Equal("2/4", Text("StandingText"));
        Assert.Equal("90KMH", Text("SpeedText"));
        Assert.Equal("01:02", Text("TimeText"));
        Assert.True(Engine.FindObject("WrongWay").activeSelf);
        Assert.False(Engine.FindObject("CountDownText").activeSelf);
    }

    [Fact]
    public void SpeedShowsInMphWhenKmAreOff()
    {
        Global.UseKmMetricState = false;
        StartRace();
        Find<Rigidbody>("Player").velocity = new Vector3(0, 0, 25);
        Engine.Run(0.1f);
        // 25 m/s is about 55.9 mph, which shows as the whole number 56.
        Assert.Equal("56MPH", Text("SpeedText"));
    }

    [Fact]
    public void FormatTimeWritesMinutesAndSeconds()
    {
        StartRace();
        Assert.Equal("00:00", UI.FormatTime(0f, false, 2));
        Assert.Equal("01:15", UI.FormatTime(75f, false, 2));
        // With the second argument true, a fraction of two digits is appended; with it false, only
        // minutes and seconds are written.
        Assert.Equal("01:15.50", UI.FormatTime(75.5f, true, 2));
    }

    [Theory]
    [InlineData(1, "Completed", 3, 6000)]
    [InlineData(2, "Completed", 2, 5000)]
    [InlineData(3, "Completed", 1, 4000)]
    [InlineData(4, "Failed", 0, 1000)]
    public void FinishLineGivesStarsRewardAndSummaryByStanding(int standing, string result, int stars, int money)
    {
        StartRace();
        Finish(standing);
        Assert.False(Engine.FindObject("SummaryScreen").activeSelf);
        Engine.Run(0.5f);

        Assert.True(Engine.FindObject("SummaryScreen").activeSelf);
        Assert.Equal(result, Text("SummaryResult"));
        Assert.Equal(standing.ToString(), Text("SummaryStanding"));
        Assert.Equal(Find<Racer_Detail>("Player").RacerTotalTime.ToString("0.00"), Text("SummaryTime"));
        Assert.InRange(Level.TimeCompleted, 2f, 2.1f);
        Assert.Equal(stars, Level.Stars);
        Assert.Equal(money, Database.GetCurrentMoney());
        // A default of -1 means the check fails if no stars were saved under this key.
        Assert.Equal(stars, PlayerPrefs.GetInt("City 1ClassicRace (TorviMex.Racing.GameModeConfig)NoneStars", -1));
    }

    [Fact]
    public void WorseRunKeepsTheBestStarsAndTime()
    {
        StartRace();
        // A better earlier result is planted, then the player finishes second, which is worth two
        // stars. Neither the stars nor the time may drop.
        Level.SetStars(3);
        Level.SetTimeCompleted(1.5f);
        Finish(2);
        Assert.Equal(3, Level.Stars);
        Assert.Equal(1.5f, Level.TimeCompleted);

        StartRace();
        // This time the planted result is worse, so the new two stars and the run's real total
        // time replace it.
        Level.SetStars(1);
        Level.SetTimeCompleted(9f);
        Finish(2);
        Assert.Equal(2, Level.Stars);
        Assert.Equal(Find<Racer_Detail>("Player").RacerTotalTime, Level.TimeCompleted);
    }

    [Fact]
    public void PlayerDeathEndsTheRaceBusted()
    {
        StartRace();
        // The damage comes after the countdown has ended. The player ends "Busted" with no stars,
        // and the money equals what a fourth place leaves.
        Engine.Run(7.1f);
        Find<PlayerHealth>("Player").TakeDamage(100f);
        Engine.Run(0.5f);

        Assert.True(Engine.FindObject("SummaryScreen").activeSelf);
        Assert.Equal("Failed", Text("SummaryResult"));
        Assert.Equal("Busted", Text("SummaryStanding"));
        Assert.Equal("0.00", Text("SummaryTime"));
        Assert.Equal(0, Level.Stars);
        Assert.Equal(1000, Database.GetCurrentMoney());
    }

    [Fact]
    public void PauseMenuPausesResumesRestartsAndSwitchesSound()
    {
        StartRace();
        Engine.Run(4f);
        PauseMenu pause = Find<PauseMenu>("PauseMenu");
        pause.SwitchPauseState();
        float time = Manager.TimeTotal;
        Engine.Run(1f);
        Assert.Equal(time, Manager.TimeTotal);

        // Resume is called twice to show that a second call keeps the time scale at 1.
        pause.Resume();
        Assert.Equal(1f, Time.timeScale);
        pause.Resume();
        Assert.Equal(1f, Time.timeScale);

        pause.SwitchSoundState();
        Assert.Equal(0f, AudioListener.volume);
        Assert.False(pause.SoundState);
        pause.SwitchSoundState();
        Assert.True(pause.SoundState);
        pause.SwitchMusicState();
        Assert.True(Find<AudioSource>("CarAudio").mute);

        pause.SwitchPauseState();
        // Capture collects the log written during the restart, which should mention an
        // interstitial.
        string log = Capture(pause.Restart);
        Assert.Contains("interstitial", log);
        Assert.Equal(1f, Time.timeScale);
        // A restart reloads the scene, so a new PauseMenu instance exists and the race timer is
        // back at zero.
        Assert.NotSame(pause, Find<PauseMenu>("PauseMenu"));
        Assert.Equal(0f, Manager.TimeTotal);

        Find<PauseMenu>("PauseMenu").MainMenu();
        Assert.Equal("Menu2", Application.loadedLevelName);
    }

    [Fact]
    public void CheckpointIsLoggedAndSpeedPusherAndConvertingRun()
    {
        StartRace();
        string log = Capture(delegate { UI.PlayerCheckPointPassed(Find<CheckPointItem>("CheckPoint1")); });
        Assert.Contains("@PlayerCheckPointPassed Checkpoint: CheckPoint1", log);

        Find<Rigidbody>("Player").velocity = new Vector3(0, 0, 25);
        Engine.FindObject("Player").AddComponent<SpeedPusher>();
        TestConverting converting = new GameObject("Converting").AddComponent<TestConverting>();
        // One frame lets the added SpeedPusher and TestConverting run before their values are
        // read.
        Engine.Frame(Engine.FrameStep);
        Assert.Equal(75f, UI.PlayerSpeed);
        Assert.Equal(0.45f, converting.ConvertedValue);
    }
}
