using UnityEngine;


public class ClampTest : MonoBehaviour {

    public float clampVal=10f;

    // Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
