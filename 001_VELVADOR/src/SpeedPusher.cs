using UnityEngine;

/// <summary>
/// You can use this as a basis for your own push script, it won't work but it should show you how you might write it.
/// This is the exact same script as the one that uses the OnFixedUpdateEvents
/// </summary>
public class SpeedPusher : MonoBehaviour
{
    private GameObject RaceManager;
    private RaceUI UI;
    private Rigidbody cachedRigidbody;

    /// <summary>
    /// Retrieve the rigidbody and set the "booster" speed.
    /// </summary>
    void Start()
    {
        // Finds the race manager by the exact object name "_RaceManager". If it is missing, UI
        // stays null and Update does nothing.
        RaceManager = GameObject.Find("_RaceManager");
        cachedRigidbody = GetComponent<Rigidbody>();
        
        if (RaceManager != null)
        {
            UI = (RaceUI)RaceManager.gameObject.GetComponent(typeof(RaceUI));
            Debug.Log("Retrieve RaceUI: " + UI);
        }
 
    }

    /// <summary>
    /// Update the speed of the player on the ui if the Raceui component has been retrieved.
    /// </summary>
    void Update()
    {
        if (UI != null)
        {
            // Writes to the same PlayerSpeed that RaceUI.FixedUpdate sets, so whichever runs last
            // wins. It uses a 3.0 factor, not the 3.6 km/h one.
            UI.PlayerSpeed = cachedRigidbody.velocity.magnitude * 3.0f;
        }
    }

}
