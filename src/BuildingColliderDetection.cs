using UnityEngine;

/// <summary>
/// Plays hScript's audio whenever any collider enters this trigger, without checking tag or object.
/// </summary>
public class BuildingColliderDetection : MonoBehaviour {

    public GameObject hScript;

	void OnTriggerEnter(Collider collidedObject)
    {
        Debug.Log("Truck Collided");
        hScript.audio.Play();
	}
}
