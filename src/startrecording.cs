/*
 * Holds a hasstartes flag that starts false; Start, the trigger handler and Update are all empty.
 */
using UnityEngine;

public class startrecording : MonoBehaviour 
{
	bool hasstartes = false;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	void OnTriggerEnter(Collider collidedObject)
	{
		
	}

	// Update is called once per frame
	void Update () 
	{
	
	}
}
