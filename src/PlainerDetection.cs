/*
 * Each frame casts a ray straight down from this object's position and logs the name of whatever
 * the ray hits.
 */
using UnityEngine;

public class PlainerDetection: MonoBehaviour {
	// Use this for initialization
	void Start ()
	{

	}
	
	// Update is called once per frame
	void Update ()
	{

		
		Ray ray = new Ray(transform.position, -transform.up);
		RaycastHit hit;
		if(Physics.Raycast(ray,out hit))
		{
			Debug.DrawRay (ray.origin,ray.direction);
			Debug.Log("Hit object: "+hit.transform.name);
		}
	}
}
