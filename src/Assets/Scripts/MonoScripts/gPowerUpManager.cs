/*
 * Switches power-ups on and off by writing shared static multipliers and flags in GameStateManager
 * and GameScoreManager, and buffers up to two crashed objects for removal. Blizzard and score
 * booster each enable a Delay component on their own object. That component's enabled flag stops a
 * second enable from reapplying the multiplier, and the disable methods restore the defaults.
 * Extra-life mode is polled from Update.
 */
using UnityEngine;

public class gPowerUpManager : MonoBehaviour {

	private static gPowerUpManager _instance;	
	public GameObject gBlizzard;
	public GameObject gScoreBooster;

	public GameObject gExtralife;
	public GameObject extralifeScreen;
	
	private int collidedAddedCount = 0;
	private GameObject[] collided_gObj = new GameObject[2];
	
	/// <summary>
	/// Unity's implicit bool test on _instance is false for a destroyed instance too. The scene is
	/// searched again on each call until one is found.
	/// </summary>
	public static gPowerUpManager getInstance(){
		if(!_instance){
			_instance = (gPowerUpManager)FindObjectOfType(typeof(gPowerUpManager));
		}
		return _instance;
	}
						
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
				
				// Clearing the request right after handling it turns extra-life mode on once per
				// request rather than on every frame.
				if(GameStateManager.isInitialisedPwrUp_ExtraLife()){
							enableExtraLifeMode();
							GameStateManager.deInitialisePwrUp_Extralife();
					}
	}
	
	void OnGUI(){

	}
						

 	public void enableBlizzard(){

				if(gBlizzard.GetComponent<Delay>().enabled ==false){
						GameStateManager.gameSpeedMultiplier = GamePowerUps.BLIZZARD_GAMESPEED;	
						gBlizzard.GetComponent<Delay>().enabled = true;
						Debug.Log("Blizzard enabled");
				}
				
	}
	
	public void disableBlizzard(){
			Debug.Log("Blizzard disabled");
			GameStateManager.gameSpeedMultiplier = GameStateManager.defaultGameSpeedMultiplier;
	}



	public void enableScoreBooster(){
				if(gScoreBooster.GetComponent<Delay>().enabled ==false){
						GameScoreManager.gameScoreMultiplier = GamePowerUps.BOOSTER_GAMESCORE;	
						gScoreBooster.GetComponent<Delay>().enabled = true;
							Debug.Log("ScoreBooster enabled");				
				}
	}
	
	public void disableScoreBooster(){
				Debug.Log("ScoreBooster disabled");
				GameScoreManager.gameScoreMultiplier = GameScoreManager.defaultGameScoreMultiplier;
	}



	public void enableExtraLifeMode(){
					GameStateManager.setExtraLifeModeState(true);
					Debug.Log("ExtraLife enabled");
	}

	public void disableExtraLifeMode(){
					Debug.Log("ExtraLife disabled");
					GameStateManager.setExtraLifeModeState(false);
	}

	/// <summary>
	/// A third or later object is dropped until removeCollided_gObjsFromScene resets the count.
	/// </summary>
	public void addCrash_gObjectsToArray(GameObject gObj){
			if(collidedAddedCount < 2){
							collided_gObj[collidedAddedCount] = gObj;
							collidedAddedCount ++;
			}
	}
	
	public void removeCollided_gObjsFromScene(){

			foreach(GameObject gObj in collided_gObj){
					Debug.Log("removing collided object name  :" + gObj.name);

					if(gObj.tag == TAG_DEF.vehicleGameObject){

							GameObjectTracker.subOneVehicle();
					}			
				
					if(gObj.CompareTag(TAG_DEF.pedestrian)){
							GameObjectTracker.subOnePedstrn();
					}		
			
					Destroy(gObj);
			}

			// Only the count is reset. Old entries stay in the array and are overwritten from
			// index 0.
			collidedAddedCount = 0;
	}
	
}
