/*
 * Chooses each GUI pass which panel to show from GameStateManager's state. It routes button
 * callbacks to GameStateManager and to the gPowerUpManager component on the assigned object. Start
 * copies the extra-life panel into a static field so that static methods can reach it.
 */
using UnityEngine;

public class gHUD : MonoBehaviour {

	public GameObject gPowerUpManager;
	public GameObject gExtraLife;
						
	public Texture pausebtn;
	public Texture blizzardbtn;
	public Texture scoreboosterbtn;
	public Texture heartBtn;
	public GameObject pauseScreen;
	public GameObject gameoverScreen;
	public GameObject gud_panel;
	public GameObject extralifeScreen_panel;
	/// <summary>
	/// Null until Start runs on a gHUD instance, so showExtraLifeScreen and isextraLifePanelOpen
	/// must not be called before that.
	/// </summary>
	public static GameObject extraLifeScreen;
	
	private SCREENS _ingamescreens;
	
	public GUIStyle labelStyle;
	public Vector2 leftwidgetPosition = new Vector2(3.0f,3.0f);
	public float widgetSize = 2.0f;
	public float bestOffset = 20.0f;
	
	public float pauseBtnSize = 30f;
	public float blizzardBtnSize = 50f;
	public float scoreboosterBtnSize = 50f;
	public float heartBtnSize = 50f;
	
	// Use this for initialization
	void Start () {
		extraLifeScreen = extralifeScreen_panel;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnGUI() {
		
		// The first else pairs with the extra-life check and the second with the game-over check.
		// OnGUI can run several times per frame, so these SetActive calls repeat.
		if(!GameStateManager.isGameOver())
			if(GameStateManager.getState_ExtraLife())
				showExtraLifeScreen();
				else
					UILogic_PauseScreen();		
		else 
			drawGameOverScreen();
	}

	public void UILogic_PauseScreen(){

		if(!GameStateManager.isPaused()){
			drawGameplayHUD();
		}
		else {
			showPauseScreen();
		}
	}
	
	public static void pauseCallBack(){
		GameStateManager.initiatePause();
	}

	public static void resumeCallBack(){
		GameStateManager.deInitialisePause();
	}

	public static void restartCallBack(){
		GameStateManager.initiateRestart();
	}

	public void quitCallBack(){
		Application.Quit();
	}
	
	public void blizzardPwrUpCallBack(){
						// Looks up the component on every call, so gPowerUpManager must hold a
						// gPowerUpManager component.
						gPowerUpManager.GetComponent<gPowerUpManager>().enableBlizzard();
	}
	
	public void scoreboosterPwrUpCallBack(){
		gPowerUpManager.GetComponent<gPowerUpManager>().enableScoreBooster();
	}

	public void heartCallBack(){
	}

	void drawGameplayHUD(){
	 		
	}
	
	void showPauseScreen(){

		Debug.Log ("paused");
		pauseScreen.SetActive(true);
	
	}

	void drawGameOverScreen(){
		// Hides the gameplay panel so that only the game-over panel stays visible.
		gameoverScreen.SetActive(true);
		gud_panel.SetActive (false);

	}

	public static void showExtraLifeScreen(){
		extraLifeScreen.SetActive (true);
	}
	 
	public static bool isextraLifePanelOpen(){
		return extraLifeScreen.activeSelf;
	}
}
