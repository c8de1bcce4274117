using UnityEngine;

public class destroySelf : MonoBehaviour {

	private GameObject gObjectTracker;
	
	// Use this for initialization
	void Start () {
		gObjectTracker = GameObject.Find("gObjectTracker");
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void destroyThisGameObject(){
		gObjectTracker.GetComponent<gObjectTracker>().removeObjectFromScene(this.gameObject);
	}
}
