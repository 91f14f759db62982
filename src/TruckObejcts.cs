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
		int a=PlayerPrefs.GetInt("level");
		if(a==1|| a==5 || a==8)
		{
			
			rain.SetActive(true);
		}
		if(a==2 || a==4||a==6|| a==3)
		{
			
			rain.SetActive(false);
		}
		if(a==7 || a==9 ) 
		{
			
			rain.SetActive(true);
		}
		if(a==10 )
		{
			
			rain.SetActive(false);
		}
	}

	// Update is called once per frame
	void Update () 
	{
	
	}
}
