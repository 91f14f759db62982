/*
 * A block-clearing objective. Each entry by a collider tagged blockTagToRemove destroys that block
 * and lowers NumberOFBlockToRemove. At zero, it activates next, turns the trigger off, hides the
 * children of the first child and reports completion.
 */
using UnityEngine;

public class RemoveIceObjective : LevelObject
{
	public int NumberOFBlockToRemove;
	public GameObject next;
	public string blockTagToRemove="block";
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	void OnTriggerEnter (Collider collidedObject)
	{
		Debug.Log ("RemoveIceObjective OnTriggerEnter() Called");
		if (NumberOFBlockToRemove > 0)
		{ 
			if (collidedObject.tag == blockTagToRemove)
			{
				NumberOFBlockToRemove--;
				Destroy (collidedObject.gameObject);
			}
		}
		// This check runs on every entry, so a count of zero completes on the first entry of any
		// collider.
		if (NumberOFBlockToRemove==0) {
			
			Debug.Log("RemoveIceObjective --> calling base.ObjectiveCompleted()");
			if(next!=null)
			next.SetActive(true);
			gameObject.GetComponent<BoxCollider> ().enabled=false;
			// Needs at least one child, since GetChild(0) throws otherwise.
			GameObject child =gameObject.transform.GetChild (0).gameObject;
			for (int i = 0; i < child.transform.childCount; i++) {
				Debug.Log("child name:"+child.name);
				child.transform.GetChild (i).gameObject.SetActive (false);
			}
			ObjectiveCompleted();


		} 
	}
}
