/*
 * A stop variant whose trigger reacts to any entering collider, with no tag check: it hides pos
 * and shows animation. complete reports the objective and destroys this object.
 */
using UnityEngine;

public class PickPointObjective1 : LevelObject
{
	public GameObject animation;
	public GameObject pos;
	// Use this for initialization

	 
	void Start ()
	{
		Debug.Log ("PickPointObjective--> Start ()");
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	public void complete ()
	{
		ObjectiveCompleted ();
		Destroy (gameObject);
		;
	}

	void OnTriggerEnter (Collider collidedObject)
	{
		pos.SetActive (false);
			animation.SetActive (true);
			pos.SetActive(false);


		

	}
}
