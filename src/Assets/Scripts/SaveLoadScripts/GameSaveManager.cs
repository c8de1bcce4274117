/*
 * A static save-request flag: initiateSave raises it, getCanSave reads it, and saveComplete lowers
 * it.
 */
using UnityEngine;

public class GameSaveManager {
	
	private static bool _canSave;
	
	public static void initiateSave(){
		_canSave = true;
	}
	
	public static bool getCanSave(){
		return _canSave;
	}
	
	public static void saveComplete(){
		_canSave = false;
	}
}
