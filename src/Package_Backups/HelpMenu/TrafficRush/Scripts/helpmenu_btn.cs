/*
 * Steps through help slides: Next raises index and Update shows the matching slide. slides needs
 * at least two entries.
 */
using UnityEngine;

public class helpmenu_btn : MonoBehaviour {
	
	public GameObject next_btn;
	public GameObject back_btn;
	public GameObject[] slides;
	
	int index;
	
	// Use this for initialization
	void Start () 
	{
		UIEventListener.Get(next_btn).onClick += Next;
	}
	
	void Next(GameObject go)
	{
		index ++;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(index==0)
		{
			slides[0].SetActive(true);
			slides[1].SetActive(false);
		}
		else if(index==1)
		{
			slides[0].SetActive(false);
			slides[1].SetActive(true);
		}
		else if(index==2)
		{
			// Going back to 0 changes no slide on this frame; slide 0 shows again on the next
			// frame.
			index = 0;
		}
	}
}
