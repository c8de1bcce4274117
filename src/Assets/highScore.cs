using UnityEngine;

public class highScore : MonoBehaviour {
	public GameObject totalscorego;
	private UILabel totalscore;
	// Use this for initialization
	void Start () {
		totalscore = totalscorego.GetComponent<UILabel>();
	}
	
	// Update is called once per frame
	void Update () {
		int highscore = PlayerPrefs.GetInt ("BestScore");
		totalscore.text = highscore.ToString();
	}
	

}
