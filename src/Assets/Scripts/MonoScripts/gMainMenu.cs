/*
 * Draws an immediate-mode main menu whose buttons load the gameplay scene and the scene named
 * "store".
 */
using UnityEngine;

public class gMainMenu : MonoBehaviour {

	public GUIStyle styleTitle;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnGUI(){
		// The buttons are 200 by 50 and centred horizontally, with New Game's top edge 60 pixels
		// above the screen centre and Store's 60 below it.
		if(GUI.Button(new Rect(Screen.width/2-100,Screen.height/2-30-30,200f,50f),"New Game")){
			Application.LoadLevel(GameScenes.GAMEPLAY_SCREEN);
		}
		if(GUI.Button(new Rect(Screen.width/2-100,Screen.height/2+30+30,200f,50f),"Store")){
			Application.LoadLevel("store");
		}   
		if(GUI.Button(new Rect(Screen.width+25, Screen.height-25, 200f, 50f),"Buy PowerUps")){
			}
	}
}
