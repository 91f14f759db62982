/*
 * Logs the name of whatever collider this object starts colliding with.
 */
using UnityEngine;

public class BohatGenericScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}

	void OnCollisionEnter(Collision col){

		if(col.collider!=null){
			Debug.Log ("OnCollisions "+col.collider.name);
		}
	
	}
}
