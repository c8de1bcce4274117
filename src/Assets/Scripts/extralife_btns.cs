/*
 * Handles the extra-life prompt. Yes hides the prompt, clears the extra-life state, removes the
 * collided game objects through the power-up manager and spends one life. No hides it and triggers
 * game over.
 */
using UnityEngine;

public class extralife_btns : MonoBehaviour {
	
	public GameObject yes_btn;
	public GameObject no_btn;
	public GameObject extralifeScreen;
	public GameObject gameoverScreen;
	private GameObject gPwrMgr;
	// Use this for initialization
	void Start () 
	{
		 // Finds the power-up manager in the scene. If there is none, the cast gives null and
		 // reading gameObject throws.
		 gPwrMgr = ((gPowerUpManager)FindObjectOfType(typeof(gPowerUpManager))).gameObject; 
	// Puts the screen at x = 0 and keeps its y and z.
	extralifeScreen.transform.position = new Vector3(0, extralifeScreen.transform.position.y, extralifeScreen.transform.position.z); 
		UIEventListener.Get(yes_btn).onClick += Yes;
		UIEventListener.Get(no_btn).onClick += No;
	}
	
	void Yes(GameObject m)
		{
			extralifeScreen.SetActive(false);
			GameStateManager.deinitiateExtra();
			Debug.Log("yes clicked");
			gPwrMgr.GetComponent<gPowerUpManager>().removeCollided_gObjsFromScene();
			
			Debug.Log("after  clicked");
			GamePowerUps.subExtraLife();
		}
		
		void No(GameObject m)
		{
			extralifeScreen.SetActive(false);
			Debug.Log("No clicked");
			GameStateManager.doGameOver();
		}
	
	// Update is called once per frame
	void Update () 
	{

	}
}
