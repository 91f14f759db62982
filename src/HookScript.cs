/*
 * Start and Update are empty, so this component adds no behaviour.
 */
using UnityEngine;

public class HookScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

	}
}
