using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;
using RacingGameKit;
using TorviMex.Core;
using TorviMex.Racing;
using RacingGameKit.Interfaces;
using VELVADOR.NFS;

/// <summary>
/// This script handles most of the UI in the game, including the race details, countdown and standing.
/// You can use this script as a basis for your own UI.
/// 
/// Within the Countdown you can customize the UI by using either Text or Images, default this is Text and turning it to Images.
/// 
/// Opponent-name and Standings are placed above the Racers, these can be customized by changing the Variable "Standing" into new strings.
/// 
/// Always make sure the prefab has the script Race_Manager attached, as this component is mandatory.
/// </summary>
[RequireComponent(typeof(Race_Manager))]
public class RaceUI : MonoBehaviour, IRGKUI
{
    /// <summary>
    /// Shows the race HUD, counts down and turns the finishing standing into stars, best time and
    /// the summary screen. Needs Race_Manager on the same object.
    /// </summary>
    public RaceGameDatabase Database;

    private bool showCountdownWindow = false;
    private bool showWrongwayWindow = false;
    private float currentCount = 0;
    private Race_Manager raceManager;
    private List<Racer_Detail> racerList;
    private Racer_Detail playerDetail;
    private bool playerChecked;
    private Rigidbody playerRB;
    private bool resultChecked = false;
    private string speedMetric = "KM";
    private float speedInKMH;
    public PlayerHealth PlayerHealth;

    /// <summary>
    /// Show or hide the countdown, do this within the other script, don't do this through the inspector. RaceUI gets notified
    /// when this happens.
    /// </summary>
    public bool ShowCountdownWindow
    {
        get { return showCountdownWindow; }
        set { showCountdownWindow = value; }
    }

    /// <summary>
    /// Is the player driving the right way or the wrong way.
    /// </summary>
    public bool ShowWrongWayWindow
    {
        get { return showWrongwayWindow; }
        set { showWrongwayWindow = value; }
    }

    /// <summary>
    /// Use the current count to know how to proceed to the countdown.
    /// </summary>
    public float CurrentCount
    {
        get { return currentCount; }
        set { currentCount = value; }
    }

    /// <summary>
    /// Type of the countdown.
    /// </summary>
    public enum enCountDownType
    {
        Text,
        Images,
    };

    /// <summary>
    /// Variable storing of the type of races being used currently.
    /// </summary>
    public enCountDownType CountDownType = enCountDownType.Text;
    /// <summary>
    /// Gameobject container of the countdowntextobject.
    /// </summary>
    public GameObject CountDownTextGO;

    /// <summary>
    /// Gameobject container of the countdownimages.
    /// </summary>
    public GameObject CountDownImagesGO;

    /// <summary>
    /// Gameobject container of the WrongWayText
    /// </summary>
    public GameObject WrongWayGO;

    /// <summary>
    /// Red image
    /// </summary>
    public Image CountDownRed;

    /// <summary>
    /// Yellow image
    /// </summary>
    public Image CountDownYellow;

    /// <summary>
    /// Green image
    /// </summary>
    public Image CountDownGreen;

    /// <summary>
    /// The countdown text
    /// </summary>
    public Text CountDownText;

    /// <summary>
    /// The std output text.
    /// </summary>
    public Text StandingText;

    /// <summary>
    /// The speed text
    /// </summary>
    public Text SpeedText;

    /// <summary>
    /// Raimers timertext
    /// </summary>
    public Text TimeText;

    /// <summary>
    /// The players current speed.
    /// </summary>
    public float PlayerSpeed = 0;

    /// <summary>
    /// If the player uses km or not.
    /// </summary>
    public bool PlayerSpeedInKMH = true;

    /// <summary>
    /// The summary screen that appears when you've lost or completed the level.
    /// </summary>
    public SummaryScreen SummaryScreen;

    /// <summary>
    /// Unsubscribe from the player died event.
    /// </summary>
   private void OnDisable()
   {
       if (PlayerHealth != null)
       {
           PlayerHealth.OnPlayerDied -= onPlayerDied;
       }
   }

   /// <summary>
   /// Called seven seconds after Start, because PlayerHealth.GetInstance may return null before the
   /// player exists. If it is still null then, the player-died event is never hooked.
   /// </summary>
   private void DelayedAction()
   {
       PlayerHealth = PlayerHealth.GetInstance();
       if (PlayerHealth != null)
       {
           PlayerHealth.OnPlayerDied += onPlayerDied;
       }
   }

    /// <summary>
    /// Get the raceManager on start and retrieve all active racers.
    /// </summary>
    void Start()
    {
        if (Database == null)
        {
            Database = Resources.Load("RaceGameDatabase") as RaceGameDatabase;
        }

        raceManager = this.GetComponent(typeof(Race_Manager)) as Race_Manager;
        racerList = raceManager.RegisteredRacers;
        playerChecked = false;

        if (Global.UseKmMetricState)
        {
            speedMetric = "KMH";
        }
        else
        {
            speedMetric = "MPH";
        }

        PlayerSpeedInKMH = Global.UseKmMetricState;
        Invoke("DelayedAction", 7f);
    }

    /// <summary>
    /// A player death ends the race and marks it busted, so CheckResult shows a failure whatever
    /// the standing is.
    /// </summary>
    void onPlayerDied()
    {
        Debug.Log("onPlayerDied");
        raceManager.SetRaceFinished();
        IsBusted = true;
    }

    /// <summary>
    /// Set the players rigidbody.
    /// </summary>
    /// <param name="rb"></param>
    public void SetPlayerRigidbody(Rigidbody rb)
    {
        playerRB = rb;
    }

    /// <summary>
    /// Update the surface things like wrongway, update the list of racers.
    /// </summary>
    void Update()
    {
        // Looks for the player entry only once, after the race is ready and started. Until then,
        // standing shows as "/N".
        if (raceManager.IsRaceStarted && raceManager.IsRaceReady && playerChecked == false)
        {
            for (int i = 0; i < racerList.Count; i++)
            {
                if (racerList[i].IsPlayer)
                {
                    playerDetail = racerList[i];
                    playerChecked = true;
                    Debug.Log("Player: " + playerDetail.IsPlayer);
                }                
            }
        }

        UpdateText();
        UpdateCountDown();
        UpdateWrongWay();

    }

    /// <summary>
    /// Do calculations, because we don't want to do this within the update.
    /// </summary>
    void FixedUpdate()
    {
        if (playerRB != null)
        {
            // Velocity in m/s times 3.6 gives km/h. For example, 25 m/s becomes 90 km/h, which is
            // about 55.9 mph after the 0.6214 factor.
            speedInKMH = playerRB.velocity.magnitude * 3.6f;

            if (PlayerSpeedInKMH)
            {
                PlayerSpeed = speedInKMH;
            }
            else
            {
                PlayerSpeed = speedInKMH * 0.6214f;
            }

        }
    }

    /// <summary>
    /// Update the counddown
    /// </summary>
    private void UpdateCountDown()
    {
        switch (CountDownType)
        {
            case enCountDownType.Images:
                RenderCountDownImages();
                break;
            case enCountDownType.Text:
                RenderCountDownText();
                break;
        }
    }

    /// <summary>
    /// Render the images of the countdown.
    /// </summary>
    private void RenderCountDownImages()
    {
        if (CountDownImagesGO == null)
        {
            return;
        }

        if (CountDownRed == null || CountDownYellow == null || CountDownGreen == null)
        {
            return;
        }

        if (showCountdownWindow)
        {
            if (!CountDownImagesGO.activeInHierarchy)
            {
                CountDownImagesGO.SetActive(true);
            }

            CountDownRed.enabled = true;


            // The lights build up as the count drops. At 3 only red shows, at 2 yellow joins, and
            // at 1 or below all three are on.
            if (currentCount <= 2)
            {
                CountDownYellow.enabled = true;
            }

            if (currentCount <= 1)
            {
                CountDownGreen.enabled = true;
            }
        }
        else
        {
            CountDownRed.enabled = false;
            CountDownYellow.enabled = false;
            CountDownGreen.enabled = false;

            if (CountDownImagesGO.activeInHierarchy)
            {
                CountDownImagesGO.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Render the countdowns normal text information
    /// </summary>
    private void RenderCountDownText()
    {
        if (CountDownTextGO == null)
        {
            return;
        }

        if (CountDownText == null)
        {
            return;
        }

        if (showCountdownWindow)
        {
            if (!CountDownTextGO.activeInHierarchy)
            {
                CountDownTextGO.SetActive(true);
            }

            // A count of zero or less shows "GO" instead of the number.
            if (currentCount > 0)
            {
                CountDownText.text = String.Format("{0}", currentCount);
            }
            else
            {
                CountDownText.text = "GO";
            }
        }
        else
        {
            if (CountDownTextGO.activeInHierarchy)
            {
                CountDownTextGO.SetActive(false);
            }
        }
    }

    /// <summary>
    /// If the player is driving the wrong way.
    /// </summary>
    private void UpdateWrongWay()
    {
        // WrongWayGO must be assigned, since this method does not check it for null.
        if (showWrongwayWindow)
        {
            if (!WrongWayGO.activeInHierarchy)
            {
                WrongWayGO.SetActive(true);
            }
        }
        else
        {
            if (WrongWayGO.activeInHierarchy)
            {
                WrongWayGO.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Update all the text and show racer standing.
    /// </summary>
    private void UpdateText()
    {
        string standing = string.Empty;

        if(playerDetail != null)
        {
            standing = playerDetail.RacerStanding.ToString();
        }

        if (StandingText != null)
        {
            // The racer total comes from Race_Manager's registered list, so it can include racers
            // who have not finished.
            StandingText.text = standing + "/" + racerList.Count.ToString();
        }

        if (SpeedText != null)
        {
            SpeedText.text = String.Format("{0:0}{1}", PlayerSpeed, speedMetric);
        }

        if(TimeText != null)
        {
            // No fraction is shown. The format yields "minutes:seconds", for example 75 s gives
            // "01:15".
            TimeText.text = FormatTime(raceManager.TimeTotal, false, 2);
        }
    }

    // You may want to show a details screen when the race is complete, with player score etc.
    // This can be called here if so.
    public void ShowResultsWindow()
    {
        Debug.Log(" - RaceUI @ShowResultsWindow");
    }

    public bool IsBusted = false;

    /// <summary>
    /// When a race is finished.
    /// </summary>
    /// <param name="RaceType"></param>
    public void RaceFinished(string RaceType)
    {
        Debug.Log(" - RaceUI @RaceFinished RaceType: " + RaceType);
        // Finish can be reported more than once. The flag makes sure results are checked and saved
        // only once per race.
        if (resultChecked == false)
        {
            resultChecked = true;
            Invoke("DelayedShowResults", 0.4F);
            CheckResult();
        }
    }

    /// <summary>
    /// Show the results after a delay.
    /// </summary>
    void DelayedShowResults()
    {
        if (SummaryScreen != null)
        {
            SummaryScreen.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Check the result to the whether the user has been busted or passed.
    /// </summary>
    void CheckResult()
    {
        // The game mode comes from the level chosen in the menu. Modes other than Classic and
        // Timer produce no result.
        RaceLevelConfig level = Database.RaceInformation.LevelConfig;

        if (IsBusted)
        {
            Busted();
            return;
        }
        
        switch (level.GameMode.GameModeType)
        {
            case GameModeType.Classic:
                CheckResultClassic();
                break;
            case GameModeType.Timer:
                CheckResultTime();
                break;
        }
    }

    /// <summary>
    /// Show the summary screen that the user was busted.
    /// </summary>
    void Busted()
    {
        SummaryScreen.ResultType result = SummaryScreen.ResultType.Failed;
        // Standing -1 and time 0 mark a busted run on the summary screen.
        SummaryScreen.SetResult(result, 0f, -1, true);
    }

    /// <summary>
    /// Check the result after a classic map.
    /// </summary>
    void CheckResultClassic()
    {
        int playerStanding = (int)playerDetail.RacerStanding;
        float playerTime = playerDetail.RacerTotalTime;
        SummaryScreen.ResultType result = SummaryScreen.ResultType.Failed;
        int stars = 0;

        Debug.Log("playerStanding: " + playerStanding);
        // Placings map to stars as 1st 3, 2nd 2, 3rd 1. Fourth or lower fails with 0 stars.
        if (playerStanding == 1)
        {
            Debug.Log("Player is first!: " + playerStanding);
            result = SummaryScreen.ResultType.Completed;
            stars = 3;
        } 
        else
            if (playerStanding == 2)
            {
                Debug.Log("Player is second!: " + playerStanding);
                result = SummaryScreen.ResultType.Completed;
                stars = 2;
            } 
            else
                if (playerStanding == 3) 
                {
                    Debug.Log("Player is third!: " + playerStanding);
                    result = SummaryScreen.ResultType.Completed;
                    stars = 1;
                }
                else
                {
                    Debug.Log("Player is fouth or lower!: " + playerStanding);
                    result = SummaryScreen.ResultType.Failed;
                    stars = 0;
                }
                      
        RaceLevelConfig level = Database.RaceInformation.LevelConfig;
        LevelProgress levelProgress = Database.RaceInformation.LevelConfig.LevelProgress;

        if (result == SummaryScreen.ResultType.Completed)
        {
            levelProgress.Unlocked = true;
        }

        // The best run is kept: the higher stars here, the lower time below.
        if (levelProgress.Stars > 0)
        {
            if (levelProgress.Stars < stars)
            {
                levelProgress.Stars = stars;
            }
            else
                if (levelProgress.Stars > stars)
                {
                }
        }
        else
        {
            levelProgress.Stars = stars;
        }

        // A stored time of zero or less means the level has no time yet, so this run's time is
        // taken.
        if (levelProgress.TimeCompleted > 0)
        {
            if (levelProgress.TimeCompleted > playerTime)
            {
                levelProgress.TimeCompleted = playerTime;
            }
            else
                if (levelProgress.TimeCompleted < playerTime)
                {
                }
        }
        else
        {
            levelProgress.TimeCompleted = playerTime;
        }

        Database.RaceInformation.LevelConfig.LevelProgress = levelProgress;

        level.Save();
        AddReward(playerStanding, level);

        SummaryScreen.SetResult(result, playerTime, playerStanding, false);
    }

    /// <summary>
    /// Add a reward that the user gets after a race.
    /// </summary>
    /// <param name="position"></param>
    /// <param name="level"></param>
    void AddReward(int position, RaceLevelConfig level)
    {
        // Payout drops 1000 per placing below first. For example, a RewardAmount of 5000 gives
        // 5000, 4000 and 3000. Other placings get 0.
        int amount = 0;
        switch (position)
        {
            case 1:
                amount = level.RewardAmount;
                break;
            case 2:
                amount = level.RewardAmount - 1000;
                break;
            case 3:
                amount = level.RewardAmount - 2000;
                break;
        }

        if (level.RewardType == RewardType.Dollars)
        {
            Database.AddMoney(amount);
        }
    }

    void CheckResultTime()
    {
    }

    /// <summary>
    /// Fires when the player checkpoint is passed.
    /// </summary>
    /// <param name="PassedCheckpoint"></param>
    public void PlayerCheckPointPassed(CheckPointItem PassedCheckpoint)
    {
        Debug.Log(" - RaceUI @PlayerCheckPointPassed Checkpoint: " + PassedCheckpoint.name);
    }

    /// <summary>
    /// Format the time for the output for TImeText
    /// </summary>
    /// <param name="TimeValue"></param>
    /// <param name="ShowFraction"></param>
    /// <param name="FractionDecimals"></param>
    /// <returns></returns>
    public string FormatTime(float TimeValue, bool ShowFraction, float FractionDecimals)
    {
        // A zero or negative time shows the zero placeholder, in the short form when ShowFraction
        // is false.
        string Output = "00:00:00";
        if (ShowFraction == false)
        {
            Output = "00:00";
        }

        if (TimeValue > 0)
        {

            TimeSpan t = TimeSpan.FromSeconds(TimeValue);
            float minutes = t.Minutes;
            float seconds = t.Seconds;
            // Centiseconds are the hundredths of the raw seconds, for example 12.345 s gives about
            // 34.5. Values of 99 or more are clamped to 0 so the display never shows 100.
            float centiseconds = (TimeValue * 100) % 100;

            if (centiseconds >= 99)
            {
                centiseconds = 0;
            }

            if (ShowFraction == true)
            {
                if (FractionDecimals == 2)
                {
                    Output = String.Format("{0:00}:{1:00}.{2:00}", minutes, seconds, centiseconds);
                }
                else
                {
                    Output = String.Format("{0:00}:{1:00}.{2:0}", minutes, seconds, centiseconds);
                }
            }
            else
            {
                Output = String.Format("{0:00}:{1:00}", minutes, seconds);
            }

        }

        return Output;

    }

}
