/*
 * Each frame casts a 10-unit ray from rayOrigin along this object's negative up axis. When it
 * meets a collider tagged "trali", it shows destPipes, reports to the CraneObjective and
 * deactivates its own object.
 */
using UnityEngine;

public class CheckForTrali : MonoBehaviour {
	public CraneObjective craneObjective;
    public Transform rayOrigin;
    public GameObject destPipes;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        Ray ray = new Ray(rayOrigin.position,-transform.up);
        Debug.DrawRay(ray.origin, ray.direction, Color.red);
        RaycastHit raycastHit;
        if (Physics.Raycast(ray, out raycastHit, 10f))
        {
            Debug.Log("Ray hitting:" + raycastHit.collider.name);
            if (raycastHit.collider.tag == "trali")
            {
                destPipes.SetActive(true);
				craneObjective.ObjectiveCompleted();
                // Deactivating this object stops Update, so ObjectiveCompleted is reported once
                // per activation.
                gameObject.SetActive(false);
            }
        }
	}
}
