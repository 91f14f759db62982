using UnityEngine;

public class CameraRotation : MonoBehaviour {

    public Transform cameraTarget;
    Ray camRay;

	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        Vector3 cameraToTarget = cameraTarget.position - transform.position;

        float distance = cameraToTarget.magnitude;

        Vector3 direction = cameraToTarget/distance;


        Debug.DrawLine(transform.position, transform.position + direction, Color.red);

	}
}
