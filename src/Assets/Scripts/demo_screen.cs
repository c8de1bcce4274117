/*
 * Shows a first-run tutorial of two slides while the PlayerPrefs key "demo" is 0. It freezes time
 * and hides the HUD. The Next button advances index. At index 2 the panel closes, "demo" is set to
 * 1 and normal time resumes, so later runs skip it.
 */
using UnityEngine;

public class demo_screen : MonoBehaviour {
	
	
	public GameObject next_btn;
	int index;
	public GameObject slide1;
	public GameObject slide2;
	
	
	public GameObject panel;
	
	public GameObject hud;
	
	public GameObject btn;
	
	UILabel btn_text;
	
	
	void Start () 
	{
		UIEventListener.Get(next_btn).onClick += Next;
		btn_text = btn.GetComponent<UILabel>();
	}
	
	void Next(GameObject go)
	{
		index ++;
	}
	
	
	void Update () 
	{
		// Once "demo" is 1, nothing here runs, and index past 2 has no effect.
		if(PlayerPrefs.GetInt("demo")==0){
		Time.timeScale =0;
		hud.SetActive(false);
		panel.SetActive(true);
		
		
		if(index==0)
		{
			slide1.SetActive(true);
		}
		
		if(index==1)
		{
			slide1.SetActive(false);
			slide2.SetActive(true);
			btn_text.text = "Play";
		}
		if(index==2)
		{
			panel.SetActive(false);
			PlayerPrefs.SetInt("demo",1);
			hud.SetActive(true);
		Time.timeScale =1;
		}
		}
	}
}
