/*
 * Each frame turns this object to face cameraTarget with LookAt and draws a red debug line from
 * its position toward its forward vector.
 */
using UnityEngine;

public class RayCastTest : MonoBehaviour {
	public Transform cameraTarget;
	private Ray camRay;

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		Vector3 direction=cameraTarget.position-transform.position;
		float distance = direction.magnitude; 
		transform.LookAt(cameraTarget);
		direction /= distance; 

		Debug.DrawLine(transform.position , transform.position + transform.forward, Color.red); 

	}

}
