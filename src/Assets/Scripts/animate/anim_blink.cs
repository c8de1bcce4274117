using UnityEngine;

public class anim_blink : MonoBehaviour {
public bool isASprite=true;
	// Use this for initialization
	void Start () 
	{
		
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	
	public void toggleVisibilty()
		{
			if(GetComponent<SpriteRenderer>().enabled)
			{
				GetComponent<SpriteRenderer>().enabled = false;
			}
			else
			{
				GetComponent<SpriteRenderer>().enabled = true;
			}
			
			GetComponent<Delay>().enabled=true;
		}
}
