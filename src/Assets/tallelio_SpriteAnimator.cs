/*
 * Cycles a sprite renderer through its frames by adding a Delay component that calls swapNextFrame
 * each time it elapses; each frame, the status field enables or pauses that Delay.
 */
using UnityEngine;

public class tallelio_SpriteAnimator : MonoBehaviour {
	
	public string uniqueName = "NONE";
	
	public Sprite[] sprites;
	
	public float delay = 0.1f;
	public delayType playMode = delayType.Repeat;
	
	public SpriteAnimatorState status;
	
	private SpriteRenderer sprtRndr;
	
	private int _FrameCount;
	
	private Delay _delay;

	void Start () {
		_FrameCount = 0;
		sprtRndr = GetComponent<SpriteRenderer>();
		
		_delay = gameObject.AddComponent < Delay > ();
		_delay.enabled = true;
		_delay.delaySeconds = delay;
		_delay.Call = playMode;
		_delay.funcName = "swapNextFrame";
	}
	
	void Update () {
		
		if ( status != SpriteAnimatorState.Play ){
			_delay.enabled = false;
		}
		else {
			_delay.enabled = true;
		}
	}
	
	public void swapNextFrame (){
		
		if ( sprites.Length > 0 ){
			// Wraps to the first frame; for example, with 3 sprites, a count of 3 resets to 0.
			if ( _FrameCount > sprites.Length-1){
				_FrameCount = 0;
			}
			
			sprtRndr.sprite = sprites[_FrameCount];
		
			_FrameCount++;
		}
	}
}
