/*
 * Runs the game-over screen. Restart clears the game-over state and calls the HUD restart. Menu
 * resets the static game state like the pause menu and loads the main menu. Rate opens an app
 * store listing. Every frame, Update moves the background sprite to the last explosion point and
 * shows the current score.
 */
using UnityEngine;

public class gameover_btn : MonoBehaviour {
public GameObject Restart_btn;
public GameObject Menu_btn;
public GameObject gameoverscreen;
public GameObject bgsprite;
public GameObject Rateus;
public GameObject Rateus_panel;
Vector3 collisionpoint;
	
	public GameObject scorego;
	
	
	UILabel score;
	// Use this for initialization
	void Start () 
	{
		UIEventListener.Get(Restart_btn).onClick += Restart;
		UIEventListener.Get(Menu_btn).onClick += Menu;
		UIEventListener.Get(Rateus).onClick += Rate;
		
		score = scorego.GetComponent<UILabel>();
		
	}
	
	void Restart(GameObject m)
		{
			GameStateManager.deinitiateGameOver();
			gHUD.restartCallBack();
			
		}
		
		void Menu (GameObject m)
		{
			GameObjectTracker.resetObjectTracker();
			GameStateManager.resetGameState();
			GameScoreManager.resetCurrentScore();
			GamePowerUps.resetPowerUp();
			GameStateManager.deinitiateGameOver();
			
			Application.LoadLevel("tr_MainMenu");
		}
		
		void Rate(GameObject go)
		{
			 Application.OpenURL("market://details?id=com.welravik.trafficrushhour");
		}
	
	void Update () 
	{
		// Only x and y are copied, and the sprite is placed from a Vector2, so its z becomes 0.
		collisionpoint.x = vehicleLogic.explosionPoint.x;
		collisionpoint.y= vehicleLogic.explosionPoint.y;
		bgsprite.transform.position = new Vector2(collisionpoint.x,collisionpoint.y);
		score.text = GameScoreManager.currentScore.ToString();
	}
}
