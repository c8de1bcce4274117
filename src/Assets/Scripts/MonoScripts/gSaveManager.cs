/*
 * Loads the player's best score from PlayerPrefs at start. It writes the score back whenever
 * GameSaveManager reports that saving may happen, then reports the save as complete.
 */
using UnityEngine;

public 
class gSaveManager : MonoBehaviour {

	private GameSaveKeys _key;
					
	public bool loadOnStart = true;

	// Use this for initialization
	void Start () {
					_loadGameData();
	}
	
	// Update is called once per frame
	void Update () {

					if(GameSaveManager.getCanSave()){
								_saveGameData();
								GameSaveManager.saveComplete();
								Debug.Log("Save Complete");
					}
	}
	
	void SaveGameSpecificData(){
					PlayerPrefs.SetInt("playerbest" ,GameScoreManager.playerBest);
	}

	void LoadGameSpecificData(){
					// A missing key yields 0.
					GameScoreManager.playerBest = PlayerPrefs.GetInt("playerbest" , 0);
	}

	void _saveGameData(){

					SaveGameSpecificData();

					PlayerPrefs.Save();
	}

	void _loadGameData(){

					LoadGameSpecificData();
					
	}
}
