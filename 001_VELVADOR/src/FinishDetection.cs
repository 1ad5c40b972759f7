/*
 * Ends the race when a Player-tagged collider enters this trigger.
 */
using UnityEngine;
using RacingGameKit;

public class FinishDetection : MonoBehaviour {
	private Race_Manager RaceManager;

	void Awake () {
		// Takes the first Race_Manager found in the scene.
		RaceManager = FindObjectOfType<Race_Manager> ();
	}
	
	void OnTriggerEnter (Collider col) {
		if (col.tag == "Player") {
			RaceManager.FinishRaceManual ();
		}
	}
}
