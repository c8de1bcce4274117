/*
 * Builds the main menu: when the scene starts, each of the four inspector-assigned buttons gets an
 * NGUI click handler. Three buttons load other scenes and one opens a web page.
 */
using UnityEngine;

public class MainMenu_buttons : MonoBehaviour {
	
	public GameObject game_btn;
	public GameObject options_btn;
	public GameObject store_btn;
	public GameObject more_btn;
	// Use this for initialization
	void Start () 
	{
		UIEventListener.Get(game_btn).onClick += Play;
		UIEventListener.Get(options_btn).onClick += Options;
		UIEventListener.Get(store_btn).onClick += Store;
		UIEventListener.Get(more_btn).onClick += More;
	}
	
	void Play(GameObject m)
		{
			Application.LoadLevel(GameScenes.GAMEPLAY_SCREEN);
		}
		
	void Options(GameObject m)
		{
			Application.LoadLevel("options");
		}
		void Store(GameObject m)
		{
			Application.LoadLevel("store");
		}
		void More(GameObject m)
		{
		 Application.OpenURL("http://more-games.example/");
		}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	
}
