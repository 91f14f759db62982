using UnityEngine;

/// <summary>
/// Asks for a target of 60 frames per second once, at start.
/// </summary>
public class SetFPS : MonoBehaviour {

	// Use this for initialization
	void Start () {
        Application.targetFrameRate = 60;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
