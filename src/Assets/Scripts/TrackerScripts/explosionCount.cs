using UnityEngine;

public class

explosionCount : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	~explosionCount(){
		explosionCountReset();
	}
	
	public void explosionCountReset(){
		GameObjectTracker.NO_OF_EXPLOSION_SOFAR = 0;
	}
}
