/*
 * Each frame casts a ray downward, and on a hit compares the hit object's name with names and its
 * tag with tags. A match of either turns cameraTarget by rotateAngle around Y, and the rotated flag
 * limits this to once per change from no match to match. When neither matches, cameraTarget turns
 * back and the flag clears.
 */
using UnityEngine;

public class RotateCameraTarget : MonoBehaviour {
	public Transform cameraTarget;
	public float rotateAngle;
	public string[] tags ;
	public string[] names ;

	private Transform normalTransform;
	private RaycastHit hit;
	private bool rotated = false;
	private bool matched;


	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		Ray ray = new Ray(transform.position, -transform.up);

		if(Physics.Raycast(ray,out hit))
		{
			Debug.DrawRay (ray.origin,ray.direction);
			CheckAndRotateTarger();

		}
	}

	private void CheckAndRotateTarger()
	{
		// Either check may find a match; an empty array takes no part.
		matched = false;
		checkForNames ();
		checkForTags ();
		if (matched)
		{
			rotateCameraTarget();
		}
		else
		{
			normalCameraTarget();
		}
	}
	
	private void checkForTags()
	{
		// An empty array skips this check.
		if(tags.Length>0)
		{
			
			bool hasTag=false;
			for (int i=0; i<tags.Length; i++) {
				if (tags[i]==hit.transform.tag)
				{
					hasTag=true;
					break;

				}
			}
			if (hasTag)
			{
				matched = true;
			}
		}
	}

	private void checkForNames()
	{
		if(names.Length>0)
		{
			
			bool hasName=false;
			for (int i=0; i<names.Length; i++) {
			
				if (names[i]==hit.transform.name)
				{
					hasName=true;
					break;
					
				}
			}
			if (hasName)
			{
				matched = true;
			}
		}
	}

	void rotateCameraTarget()
	{
		if (rotated==false) {
			Debug.Log ("rotateCameraTarget");
			rotated = true;
			cameraTarget.Rotate (0, rotateAngle, 0);
		}

	}

	void normalCameraTarget()
	{
		if (rotated==true) {

			Debug.Log ("normalCameraTarget");
			
			rotated = false;
			cameraTarget.Rotate (0, -rotateAngle, 0);
		}
		
	}
}
