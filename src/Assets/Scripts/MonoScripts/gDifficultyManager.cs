/*
 * Each frame, sets how many vehicles GameObjectTracker should keep in play from the current score;
 * debug mode uses the fixed d_Count instead.
 */
using UnityEngine;

public class gDifficultyManager : MonoBehaviour {

	public int d_Count = 10;
	public bool isDebug = false;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (!isDebug) {
				// Thresholds are checked in rising order: a score of 20 fails the first two checks
				// and sets 7. At 100 or above no branch runs, so the last value set stays.
				if (GameScoreManager.currentScore < 4) {
						GameObjectTracker.setRequiredNoOfVehicles (2);			
				} else if (GameScoreManager.currentScore < 15) {
						GameObjectTracker.setRequiredNoOfVehicles (5);	
				} else if (GameScoreManager.currentScore < 45) {
						GameObjectTracker.setRequiredNoOfVehicles (7);	
				} else if (GameScoreManager.currentScore < 50) {
						GameObjectTracker.setRequiredNoOfVehicles (8);	
				} else if (GameScoreManager.currentScore < 85) {
						GameObjectTracker.setRequiredNoOfVehicles (9);	
				} else if (GameScoreManager.currentScore < 100) {
						GameObjectTracker.setRequiredNoOfVehicles (10);	
				}
		} 
		
		else {
				GameObjectTracker.setRequiredNoOfVehicles (d_Count);
		}		
	}
}
