/*
 * Chooses the player's vehicle among this object's children from the saved "Truck" preference.
 * Start rebuilds veichle from the children and turns them all off. For values 1 to 4, it turns on
 * child value minus one, keeps it as current and sets CarSelectionScript.selectedBus to that
 * index. Update turns the chosen child back on whenever the current reference reads null, as after
 * a destroy.
 */
using UnityEngine;

public class Veichle_Manager : MonoBehaviour {

	private GameObject CurrentVeichle ;

	public GameObject[] veichle;
	public  GameObject getCurrentVeichle()
	{
		return CurrentVeichle;
	}


	void Start () 
	{
		// This replaces any array set in the inspector. A value of n needs at least n children, or
		// the index throws.
		veichle = new GameObject[transform.childCount] ;
		
		for ( int i =0; i<transform.childCount; i++)
		{
			veichle[i] =transform.GetChild(i).gameObject;
			veichle[i].SetActive(false);
		}
		
		
		
		if(PlayerPrefs.GetInt("Truck")==1)
		{
			CarSelectionScript.selectedBus = 0;
			veichle[0].SetActive(true);
			CurrentVeichle =  veichle[0];
		}
		if(PlayerPrefs.GetInt("Truck")==2)
		{
			
			CarSelectionScript.selectedBus = 1;
			veichle[1].SetActive(true);
			CurrentVeichle =   veichle[1];
		}
		if(PlayerPrefs.GetInt("Truck")==3)
		{
			CarSelectionScript.selectedBus = 2;
			veichle[2].SetActive(true);
			CurrentVeichle =   veichle[2];
		}
		if (PlayerPrefs.GetInt ("Truck") == 4) {
			CarSelectionScript.selectedBus = 3;
			veichle [3].SetActive (true);
			CurrentVeichle = veichle [3];
				}
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Any "Truck" value outside 1 to 4 leaves CurrentVeichle null, so this check repeats every
		// frame and does nothing.
		if(CurrentVeichle == null)
		{
			if(PlayerPrefs.GetInt("Truck")==1)
			{
				
				veichle[0].SetActive(true);
				CurrentVeichle =  veichle[0];
			}
			if(PlayerPrefs.GetInt("Truck")==2)
			{
				

				veichle[1].SetActive(true);
				CurrentVeichle =   veichle[1];
			}
			if(PlayerPrefs.GetInt("Truck")==3)
			{
				

				veichle[2].SetActive(true);
				CurrentVeichle =   veichle[2];
			}
			if (PlayerPrefs.GetInt ("Truck") == 4) {
				

				veichle [3].SetActive (true);
				CurrentVeichle = veichle [3];
			}
			
		}
		
	}
}
