/*
 * Switches between child animation objects by activating the one whose animator name matches and
 * deactivating the rest; setAnimationTo skips the switch when the name is already current.
 */
using UnityEngine;

public class tallelio_SpriteAnimationState_Manager : MonoBehaviour {
	
	public string defaultState = "(optional)";
	
	public GameObject[] states;
	
	private string currentState;

	void Start () {
		setupStates ();
		// Left at the placeholder, the first entry is shown; otherwise a name matching no entry
		// leaves all hidden.
		if ( defaultState == "(optional)" ) {
			states[0].SetActive ( true );
		}
		else {
			toggleObject ( defaultState );
		}
	}
	
	private void setupStates (){
		
		foreach ( GameObject gObj in states ){
			gObj.SetActive ( false );
		}
		
	}
	
	void Update () {
	
	}
	
	public void setAnimationTo ( string animationName )
	{
		if ( currentState != animationName )
		{
		
			toggleObject ( animationName ); 
			currentState = animationName;
		}
	}
	
	private void toggleObject ( string animationName )
	{
		foreach ( GameObject gObj in states )
		{
			if ( gObj.GetComponent < tallelio_SpriteAnimator >().uniqueName == animationName )
			{
				gObj.SetActive ( true );
			}
			else {
				gObj.SetActive ( false );
			}
		}
	}
	
}
