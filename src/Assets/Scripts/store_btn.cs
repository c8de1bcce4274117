/*
 * Runs the store screen. Start wires NGUI click handlers and reads the saved total score, which
 * Update shows in a label. Buying takes two steps: an item button checks the saved score, sets
 * PlayerPrefs flags and opens the confirm panel with that item's confirm button. The confirm
 * button then subtracts the price from the cached total, and storecall saves it. The other
 * handlers only toggle panels.
 */
using UnityEngine;
public class store_btn : MonoBehaviour {

	public GameObject back_btn;
	public GameObject coins10_btn;
	public GameObject coins50_btn;
	public GameObject coins100_btn;
	public GameObject coins_screen;
	public GameObject insuff_screen;
	public GameObject already_screen;
	public GameObject screen_btn_n;
	public GameObject screen_btn_ok;
	public GameObject already_btn_ok;
	public GameObject insuff_yes_btn;
	public GameObject y5000_btn;
	public GameObject y3000_btn;
	public GameObject y3001_btn;
	public GameObject gamecoins_panel;
	public GameObject realcoins_panel;
	public GameObject scorego;
	private UILabel score;
	private int scoretotal;


	
	void Start ()
	{
		UIEventListener.Get (back_btn).onClick += Back;
		UIEventListener.Get (coins10_btn).onClick += Coins10;
		UIEventListener.Get (coins50_btn).onClick += Coins50;
		UIEventListener.Get (coins100_btn).onClick += Coins100;
		UIEventListener.Get (y5000_btn).onClick += Screen_y5000;
		UIEventListener.Get (y3000_btn).onClick += Screen_y3000;
		UIEventListener.Get (y3001_btn).onClick += Screen_y3001;
		UIEventListener.Get (screen_btn_n).onClick += Screen_n;
		UIEventListener.Get (insuff_yes_btn).onClick += RealStore;
		UIEventListener.Get (screen_btn_ok).onClick += Ok;
		UIEventListener.Get (already_btn_ok).onClick += Ok_already;
		score = scorego.GetComponent<UILabel> ();
		// Read once here; the purchase checks read PlayerPrefs again, while deductions use this
		// cached copy.
		scoretotal = PlayerPrefs.GetInt ("totalPlayerScore");
	}
		void Back(GameObject m){
		Application.LoadLevel(GameScenes.MAINMENU);
		}
	
		void Coins10(GameObject m){
		if(PlayerPrefs.GetInt("Blizzard_check")!=1){
			// The comparison is strict, so a total of exactly 5000 is refused. Both flags are
			// written as soon as the check passes, before the confirm panel is answered.
			if(PlayerPrefs.GetInt("totalPlayerScore")>5000){
				PlayerPrefs.SetInt("Blizzard_check", 1);
				PlayerPrefs.SetInt("Blizzard_buy", 1);
				coins_screen.SetActive(true);
				y5000_btn.SetActive(true);
			}
			else{insuff_screen.SetActive(true);}
		}else{already_screen.SetActive(true);}
		}
		
		void Coins50(GameObject m){
			if(PlayerPrefs.GetInt("scorebost_check")!=1){
		if(PlayerPrefs.GetInt("totalPlayerScore")>3000){
				PlayerPrefs.SetInt("scorebost_check",1);
				coins_screen.SetActive(true);
				y3000_btn.SetActive(true);
			}else{insuff_screen.SetActive(true);}
		}else{already_screen.SetActive(true);}
		}
		void Coins100(GameObject m){
		// Has no owned check, unlike the other two items, and needs a total above 3000.
		if(PlayerPrefs.GetInt("totalPlayerScore")>3000){
				PlayerPrefs.SetInt("extra_check",1);
				coins_screen.SetActive(true);
				y3001_btn.SetActive(true);
			}else{insuff_screen.SetActive(true);}
		}
		void Screen_y5000(GameObject m){
		if(PlayerPrefs.GetInt("Blizzard_buy")==1){
			// Example: a total of 6000 becomes 1000 and is then saved by storecall.
			scoretotal = scoretotal - 5000;
			} 
		storecall ();
	
		}
		void Screen_y3000(GameObject m){
		if(PlayerPrefs.GetInt("scorebost_check")==1){
			scoretotal = scoretotal - 3000;
	}
		storecall ();
	
	}
		void Screen_y3001(GameObject m){
		// extra_check is not cleared here, so each confirm deducts 3000 and adds a life.
		if(PlayerPrefs.GetInt("extra_check")==1){
				scoretotal = scoretotal - 3000;
			GamePowerUps.addExtraLife ();
		}
		storecall ();
		}
		/// <summary>
		/// Hides all three confirm buttons, since each item shows only its own.
		/// </summary>
		void Screen_n(GameObject m){
		coins_screen.SetActive(false);
		y5000_btn.SetActive(false);
		y3000_btn.SetActive(false);
		y3001_btn.SetActive(false);
		}
		void Ok(GameObject m){
		insuff_screen.SetActive(false);
		}
		void Ok_already(GameObject m){
		already_screen.SetActive(false);
		}
		void RealStore(GameObject m){
		coins_screen.SetActive(false);
		gamecoins_panel.SetActive(false);
		realcoins_panel.SetActive(true);
		}
		
		void storecall(){
		// Persists the cached total, so a deduction lasts past this scene.
		PlayerPrefs.SetInt ("totalPlayerScore", scoretotal);
			coins_screen.SetActive(false);
		}
	void Update(){
		// Refreshes every frame from the cache, so the label shows a deduction straight away.
		score.text = scoretotal.ToString();
	}
}
