// Stands in for the Racing Game Kit's racer: the kit is engine-side race logic and is not rebuilt
// here. No physics runs, so the host sets the distance driven.
using UnityEngine;

namespace RacingGameKit
{
    /// <summary>
    /// One racer of the race; it registers with the scene's race manager when it wakes.
    /// </summary>
    public class Racer_Detail : MonoBehaviour
    {
        public bool IsPlayer;
        public int RacerStanding;
        public float RacerTotalTime;
        public float RacerDistance;

        void Awake()
        {
            Race_Manager manager = FindObjectOfType<Race_Manager>();
            if (manager != null)
            {
                manager.RegisteredRacers.Add(this);
            }
        }
    }
}
