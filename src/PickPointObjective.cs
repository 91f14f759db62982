/*
 * Runs a bus stop objective in two phases. First, a collider tagged ObjectTag enters the trigger:
 * the trigger turns itself off, the "car" object's rigidbody is frozen, and this stop's pick and
 * drop sets, station and car are handed to the door button on the car parent's carselections.
 * Later, Update sees the static busanimation.anim_check flag and clears it after calling complete,
 * so only one stop consumes each signal.
 */
using UnityEngine;

public class PickPointObjective : LevelObject
{
	public GameObject next;
	public GameObject[] buspick;
	public GameObject[] busdrop;
	public GameObject station1;
	public GameObject dashboard;

	public string ObjectTag = "Default";
	void Start ()
	{
		Debug.Log ("PickPointObjective--> Start ()");
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (busanimation.anim_check) {
			complete ();
			busanimation.anim_check = false;
		}
	}

	public void complete ()
	{
		if (next != null)
			next.SetActive (true);
		ObjectiveCompleted ();
		Destroy (gameObject);
		;
	}

	void OnTriggerEnter (Collider collidedObject)
	{
		if (collidedObject.tag == ObjectTag) {
			// Turning the trigger off keeps the same stop from running this block again while the
			// car sits inside it.
			gameObject.GetComponent<BoxCollider> ().enabled=false;
			GameObject car = GameObject.FindWithTag ("car");
			// Making the car kinematic holds it in place at the stop until other code releases it.
			car.GetComponent<Rigidbody>().isKinematic=true;
			carselections dashcontr = car.transform.parent.GetComponent<carselections> ();
			if(dashcontr)
			{
			dashcontr.doorOpenButton.gameObject.SetActive(true);

			dashcontr.doorOpenButton.name=gameObject.name;
			dashcontr.doorOpenButton.busdrop=busdrop;
			dashcontr.doorOpenButton.buspick=buspick;
			dashcontr.doorOpenButton.car=car;
			dashcontr.doorOpenButton.station1=station1;

			}

			// Hides every direct child of the stop, so the stop's markers vanish once it is
			// reached.
			for (int i = 0; i < gameObject.transform.childCount; i++) {
			Debug.Log("child name:");
				gameObject.transform.GetChild (i).gameObject.SetActive (false);
			}


		}

	}
}
