using UnityEngine;

public class CameraRotation : MonoBehaviour {

    public Transform cameraTarget;
    Ray camRay;

	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        Vector3 playerToCamera = cameraTarget.position - transform.position;

        float distance = playerToCamera.magnitude;

        Transform targetTransform = transform;

        Vector3 direction = playerToCamera/distance;


        Debug.DrawLine(transform.position, transform.position + direction, Color.red);

	}
}
