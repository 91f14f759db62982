/*
 * In Start, sets rain from the saved "level" preference: on for levels 1, 5, 7, 8 and 9, and off
 * for 2, 3, 4, 6 and 10. Any other value leaves rain as it was.
 */
using UnityEngine;

public class TruckObejcts : MonoBehaviour {

	public GameObject rain;

	// Use this for initialization
	void Start ()
	{
		int level=PlayerPrefs.GetInt("level");
		if(level==1|| level==5 || level==8)
		{
			
			rain.SetActive(true);
		}
		if(level==2 || level==4||level==6|| level==3)
		{
			
			rain.SetActive(false);
		}
		if(level==7 || level==9 ) 
		{
			
			rain.SetActive(true);
		}
		if(level==10 )
		{
			
			rain.SetActive(false);
		}
	}

	// Update is called once per frame
	void Update () 
	{
	
	}
}
