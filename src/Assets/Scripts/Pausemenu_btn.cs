/*
 * Drives the in-game pause menu and HUD. Its buttons pause, resume, restart, use power-ups or
 * leave for the main menu. Pause and resume hide or show the same three HUD buttons and call the
 * static gHUD callbacks. Every frame, Update writes the total play time, keeps the best score in
 * PlayerPrefs, refreshes the score label and shows the heart sprite while an extra life is held.
 */
using UnityEngine;

public class Pausemenu_btn : MonoBehaviour {

	public GameObject gPowerUpManager;
	public GameObject pauseScreen;
	public GameObject restart_btn;
	public GameObject resume_btn;
	public GameObject options_btn;
	public GameObject pause_btn;
	public GameObject blizz_btn;
	public GameObject scrboost_btn;
	
	public GameObject heart_sprite;
	
	private int current_Score;
	private int best_Score;
	private int total_score;
	
	float timespent;
	
	static float timeingame;
	
	public GameObject scorego;
	
	
	UILabel score;
	// Use this for initialization
	void Awake()
		{
			
		}
	void Start () 
	{
		
	// Read once, so that Update can add time to the stored total without compounding it each
	// frame.
	timespent = PlayerPrefs.GetFloat("totaltimespent");
	timeingame= PlayerPrefs.GetFloat("totaltimeingame");
		UIEventListener.Get(restart_btn).onClick += Restart;
		UIEventListener.Get(resume_btn).onClick += Resume;
		UIEventListener.Get(options_btn).onClick += Options;
		UIEventListener.Get(pause_btn).onClick += PauseBtn;
		UIEventListener.Get(blizz_btn).onClick += BlizBtn;
		UIEventListener.Get(scrboost_btn).onClick += ScrBoostBtn;
		
		score = scorego.GetComponent<UILabel>();
		
		
		
	}
	void PauseBtn(GameObject m)
		{
			
			gHUD.pauseCallBack();
			pause_btn.SetActive(false);
			blizz_btn.SetActive(false);
			scrboost_btn.SetActive(false);
		}
	
	void BlizBtn(GameObject m)
		{
			gPowerUpManager.GetComponent<gPowerUpManager>().enableBlizzard();
		}
	
		void ScrBoostBtn(GameObject m)
		{
			gPowerUpManager.GetComponent<gPowerUpManager>().enableScoreBooster();
		}
	
	
	
		void Resume(GameObject m)
		{
			pauseScreen.SetActive(false);
			pause_btn.SetActive(true);
			blizz_btn.SetActive(true);
			scrboost_btn.SetActive(true);
			gHUD.resumeCallBack();
			
		}
		
		void Restart(GameObject m)
		{
			gHUD.restartCallBack();
		}
		
		/// <summary>
		/// Clears the shared static game state, score and power-ups and ends any game-over state
		/// before the main menu loads.
		/// </summary>
		void Options(GameObject m)
		{
			GameObjectTracker.resetObjectTracker();
			GameStateManager.resetGameState();
			GameScoreManager.resetCurrentScore();
			GamePowerUps.resetPowerUp();
			GameStateManager.deinitiateGameOver();
			Application.LoadLevel(GameScenes.MAINMENU);
		}
	// Update is called once per frame
	void Update () 
	{
		// Overwrites the key with the stored starting total plus Time.time, not adding to it. For
		// example, a stored 100 and Time.time 30 write 130.
		PlayerPrefs.SetFloat("totaltimespent",timespent + Time.time);
		
		current_Score= GameScoreManager.currentScore;
		best_Score= PlayerPrefs.GetInt("BestScore");
		total_score= PlayerPrefs.GetInt("totalcars_saved");
		
		// The >= comparison also rewrites the key when the score equals the best, so the stored
		// best never drops below the current score.
		if(current_Score >=best_Score){
				PlayerPrefs.SetInt("BestScore",current_Score);
			}
			score.text = current_Score.ToString();
			
			
			
		if(GamePowerUps.doesPlayerHaveExtraLife())
			{
				heart_sprite.SetActive(true);
			}
		else{
			heart_sprite.SetActive(false);
		}
	}
}
