/*
 * Each frame casts a ray downward, and on a hit compares the hit object's name with names and its
 * tag with tags. A match turns cameraTarget by rotateAngle around Y, and the rotated flag limits
 * this to once per change from no match to match. A non-match clears the flag.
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
		// Names are checked first and tags last, so when both arrays are filled, the tag result
		// sets rotated last in each frame.
		checkForNames ();
		checkForTags ();
	}
	
	private void checkForTags()
	{
		// An empty array skips this check and leaves rotated as it was.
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
				rotateCameraTarget();
			}
			else
			{
				normalCameraTarget();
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
				rotateCameraTarget();
			}
			else
			{
				normalCameraTarget();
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
			// Turning by zero degrees leaves cameraTarget as it is; only the flag is reset here.
			cameraTarget.Rotate (0, 0, 0);
		}
		
	}
}
