/*
 * Each frame, places every wheel mesh at its WheelCollider's ground contact and smooths the
 * vertical movement. Wheels[i] is paired with colliders[i].
 */
using UnityEngine;

public class Car : MonoBehaviour {

    public GameObject[] Wheels;
    public WheelCollider[] colliders;
    private float[] currentVelocity;

	// Use this for initialization
	void Start () {
        // One velocity slot per collider, kept between frames as SmoothDamp's ref state.
        currentVelocity = new float[colliders.Length];
        for (int i = 0; i < currentVelocity.Length; ++i)
            currentVelocity[i] = 1f;
	}
	
	// Update is called once per frame
    void Update()
    {
        for (int i = 0; i < colliders.Length; ++i)
        {
            WheelCollider col = colliders[i];
            WheelHit hit = new WheelHit();

            if (col.GetGroundHit(out hit))
            {
                // Moves the wheel centre one radius above the contact along the collider's up.
                // Example: radius 0.4 with the hit at local y -0.9 gives 0.4 - 0.9 = -0.5 along
                // up.
                Vector3 point = col.transform.up * (col.radius + col.transform.InverseTransformPoint(hit.point).y);

                // x and z snap straight to the new position; only y is damped, over about 0.02 s.
                // A wheel with no ground hit keeps its last position.
                Wheels[i].transform.localPosition = new Vector3(point.x, Mathf.SmoothDamp(Wheels[i].transform.localPosition.y, point.y, ref currentVelocity[i], 0.02f), point.z);
            }
        }
    }
}
