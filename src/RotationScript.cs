/*
 * Turns this object 0.5 degrees per frame about its local Y axis while enabledRotation is set.
 */
using UnityEngine;

public class RotationScript : MonoBehaviour {
	public bool enabledRotation = true;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (enabledRotation)
			transform.Rotate(0, 0.5f, 0);
	}
}
