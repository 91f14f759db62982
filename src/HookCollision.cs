/*
 * When a trigger collider tagged "hook" enters, the hook's parent object is reparented under this
 * object's parent, so it moves with that parent from then on.
 */
using UnityEngine;

public class HookCollision : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter(Collider collisionTarget){
		Debug.Log("trigger Hit object hit");
		if( collisionTarget.transform.tag == "hook" ){
			Debug.Log("hook hit");
			collisionTarget.transform.parent.transform.parent = gameObject.transform.parent;
		}
	}
}
