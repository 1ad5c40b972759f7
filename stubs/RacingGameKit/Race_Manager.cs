// Stands in for the Racing Game Kit's race manager: the kit is engine-side race logic and is not
// rebuilt here. It counts down, runs the race clock, ranks the racers by distance and reports the
// finish to the race UI.
using System.Collections.Generic;
using System.Linq;
using RacingGameKit.Interfaces;
using UnityEngine;

namespace RacingGameKit
{
    /// <summary>
    /// Runs one race: 3, 2, 1, GO, the clock, the standings and the finish.
    /// </summary>
    public class Race_Manager : MonoBehaviour
    {
        public List<Racer_Detail> RegisteredRacers = new List<Racer_Detail>();
        public bool IsRaceReady;
        public bool IsRaceStarted;
        public float TimeTotal;

        private IRGKUI ui;
        private float countdownTime;
        private bool finished;
        private bool reported;

        void Start()
        {
            ui = GetComponent(typeof(IRGKUI)) as IRGKUI;
            IsRaceReady = true;
            ui.ShowCountdownWindow = true;
            ui.CurrentCount = 3;
        }

        void Update()
        {
            if (finished)
            {
                if (!reported)
                {
                    reported = true;
                    ui.RaceFinished(string.Empty);
                }

                return;
            }

            // The count shows each number for a second, then GO for a second.
            countdownTime += Time.deltaTime;
            if (!IsRaceStarted)
            {
                ui.CurrentCount = System.Math.Max(0, 3 - (int)countdownTime);
                IsRaceStarted = ui.CurrentCount <= 0;
            }
            else
            {
                TimeTotal += Time.deltaTime;
                ui.ShowCountdownWindow = countdownTime < 4f;
            }

            RankRacers();
        }

        /// <summary>
        /// Ends the race when the player crosses the finish line.
        /// </summary>
        public void FinishRaceManual()
        {
            SetRaceFinished();
        }

        /// <summary>
        /// Ends the race: the clock stops and each racer gets the race time.
        /// </summary>
        public void SetRaceFinished()
        {
            RankRacers();
            finished = true;
            foreach (Racer_Detail racer in RegisteredRacers)
            {
                racer.RacerTotalTime = TimeTotal;
            }
        }

        private void RankRacers()
        {
            List<Racer_Detail> ranked = RegisteredRacers.OrderByDescending(r => r.RacerDistance).ToList();
            for (int i = 0; i < ranked.Count; i++)
            {
                ranked[i].RacerStanding = i + 1;
            }
        }
    }
}
