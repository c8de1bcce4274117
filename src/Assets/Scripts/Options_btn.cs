/*
 * Runs the options scene and shows or hides its sub-panels (fun stats, help, restore) in place of
 * the menu buttons. Start wires every button and caches the UILabel components. It then turns the
 * saved total play time into hours, minutes and seconds, once. Update re-reads the best score and
 * saved car count from PlayerPrefs every frame, so the labels follow any reset. The restore
 * handlers zero one PlayerPrefs key each and show a confirmation that a coroutine hides after two
 * seconds.
 */
using UnityEngine;
using System.Collections;

public class Options_btn : MonoBehaviour {
	
	public GameObject back_btn;
	public GameObject fun_btn;
	public GameObject help_btn;
	public GameObject fb_btn;
	public GameObject credits_btn;
	public GameObject restore_btn;
	
	public GameObject fun_screen;
	public GameObject help_screen;
	public GameObject scrlview_screen;
	
	public GameObject fun_screen_btn;
	public GameObject help_screen_btn;
	
	public GameObject scorego;
	public GameObject totalscorego;
	public GameObject timego_sec;
	public GameObject timego_min;
	public GameObject timego_hrs;
	public GameObject restoretext;
	public GameObject Restoretextroot;
	
	public GameObject Restore_panel;
	public GameObject Restore_back_btn;
	
	public GameObject Res_hs_btn;
	public GameObject Res_car_btn;
	public GameObject Res_time_btn;
	
	UILabel score;
	UILabel totalscore;
	UILabel time_sec;
	UILabel time_min;
	UILabel time_hrs;
	
	UILabel restorelabel;
	
	/// <summary>
	/// Total play time in whole seconds, and its split into hours, minutes and seconds, which
	/// convert_time fills in.
	/// </summary>
	int timespent;
	int hrs,mins,secs;
	// Use this for initialization
	void Start () 
	{
		UIEventListener.Get(back_btn).onClick += Back;
		UIEventListener.Get(fun_btn).onClick += Funstats;
		UIEventListener.Get(help_btn).onClick += hellp;
		UIEventListener.Get(fb_btn).onClick += fb;
		UIEventListener.Get(credits_btn).onClick += Credits;
		UIEventListener.Get(restore_btn).onClick += Restore;
		UIEventListener.Get(fun_screen_btn).onClick += funback;
		UIEventListener.Get(help_screen_btn).onClick += helpback;
		UIEventListener.Get(Restore_back_btn).onClick += RestoreBack;
		UIEventListener.Get(Res_hs_btn).onClick += RestoreHs;
		UIEventListener.Get(Res_car_btn).onClick += RestoreCar;
		UIEventListener.Get(Res_time_btn).onClick += RestoreTime;
		score = scorego.GetComponent<UILabel>();
		totalscore = totalscorego.GetComponent<UILabel>();
		time_sec = timego_sec.GetComponent<UILabel>();
		time_min = timego_min.GetComponent<UILabel>();
		time_hrs = timego_hrs.GetComponent<UILabel>();
		restorelabel =  restoretext.GetComponent<UILabel>();
		
		// The saved value is a float, and the cast drops any fraction of a second. This must run
		// after the labels are cached, because convert_time writes to them.
		timespent = (int)PlayerPrefs.GetFloat("totaltimespent");
		convert_time(timespent);
	}
	/// <summary>
	/// Splits a second count into parts and writes them to the three time labels. For example, 3725
	/// gives 3725/3600 = 1 hour, then 125/60 = 2 minutes, then 125%60 = 5 seconds. These labels are
	/// set only here, so after RestoreTime they keep their old values until the scene loads again.
	/// </summary>
	private void convert_time(int _timespent)
	{
		hrs = _timespent/3600;
		mins = (_timespent % 3600)/60;
		secs = _timespent%3600 %60;
		Debug.Log("hours: "+hrs + " mins: "+mins+ " Sec: "+secs);
		time_sec.text = secs.ToString();
		time_min.text = mins.ToString();
		time_hrs.text = hrs.ToString();
		
	}
	
	void Back(GameObject m)
		{
			Application.LoadLevel("tr_MainMenu");
		}
		
		/// <summary>
		/// Funstats, hellp and Restore each open one panel and hide the same four menu buttons. The
		/// matching back handlers show those buttons again.
		/// </summary>
		void Funstats(GameObject go)
		{
			fun_screen.SetActive(true);
			fun_btn.SetActive(false);
			credits_btn.SetActive(false);
			restore_btn.SetActive(false);
			help_btn.SetActive(false);
			
			
		}
		void hellp(GameObject go)
		{
			help_screen.SetActive(true);
			fun_btn.SetActive(false);
			credits_btn.SetActive(false);
			restore_btn.SetActive(false);
			help_btn.SetActive(false);
			
		}
		void fb(GameObject go)
		{
			 Application.OpenURL("http://facebook.com/");
		}
		void Credits(GameObject go)
		{
		}
		void Restore(GameObject go)
		{
			Restore_panel.SetActive(true);
			fun_btn.SetActive(false);
			credits_btn.SetActive(false);
			restore_btn.SetActive(false);
			help_btn.SetActive(false);
			
		}
		void funback(GameObject go)
		{
			fun_screen.SetActive(false);
			fun_btn.SetActive(true);
			credits_btn.SetActive(true);
			restore_btn.SetActive(true);
			help_btn.SetActive(true);
			
		}
		/// <summary>
		/// Also hides the scroll view, which the help panel's own code may have shown.
		/// </summary>
		void helpback(GameObject go)
		{
			help_screen.SetActive(false);
			scrlview_screen.SetActive(false);
			fun_btn.SetActive(true);
			credits_btn.SetActive(true);
			restore_btn.SetActive(true);
			help_btn.SetActive(true);
			
			
		}
		void RestoreBack(GameObject go)
		{
			Restore_panel.SetActive(false);
			fun_btn.SetActive(true);
			credits_btn.SetActive(true);
			restore_btn.SetActive(true);
			help_btn.SetActive(true);
			
			
		}
		/// <summary>
		/// Each restore handler writes the confirmation text, zeroes its key and shows the message
		/// root. Every press starts its own hide timer.
		/// </summary>
		void RestoreHs(GameObject go)
		{
			restorelabel.text = "HighScore";
			PlayerPrefs.SetInt("BestScore",0);
			Restoretextroot.SetActive(true);
			StartCoroutine(disappear(2.0f));
			
		}
		void RestoreCar(GameObject go)
		{
			restorelabel.text = "Total Cars";
			PlayerPrefs.SetInt("savedcars",0);
			Restoretextroot.SetActive(true);
			StartCoroutine(disappear(2.0f));
			
		}
		void RestoreTime(GameObject go)
		{
			restorelabel.text = "Total time";
			PlayerPrefs.SetFloat("totaltimespent",0.0f);
			Restoretextroot.SetActive(true);
			StartCoroutine(disappear(2.0f));
		}
	
	/// <summary>
	/// Waits the given time in seconds and then hides the restore confirmation, whatever text it
	/// shows.
	/// </summary>
	IEnumerator disappear (float waitTime)
		{
			
			yield return new WaitForSeconds (waitTime);
			Restoretextroot.SetActive(false);
		}
			
	// Update is called once per frame
	void Update () 
	{
	// These are read every frame, so the labels show 0 on the frame after a restore.
	score.text = PlayerPrefs.GetInt("BestScore").ToString();
	totalscore.text = PlayerPrefs.GetInt("savedcars").ToString();
		
	}
}
