/*
 * Holds inspector references to a truck, a camera and a transform; Start, Update and assignCamera
 * are all empty.
 */
using UnityEngine;

public class AnimationScript : MonoBehaviour {

    public GameObject Truck;
    public GameObject Camera;
    public Transform truckTransformation;

    // Use this for initialization
    void Start () {
    }
	
	// Update is called once per frame
	void Update () {
    }

    public void assignCamera()
    {
    }
}
