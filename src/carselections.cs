using UnityEngine;

public class carselections : MonoBehaviour {
    public DoorOpenButton doorOpenButton;

	// Use this for initialization
	void OnEnable () {

        gameObject.transform.GetChild(PlayerPrefs.GetInt("Truck")-1).gameObject.SetActive(true);

	}
	
	// Update is called once per frame
	void Update () {
	
	}

}
