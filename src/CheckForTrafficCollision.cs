using UnityEngine;

/// <summary>
/// Each frame casts a 10-unit ray forward. A hit tagged "car" or "traffic" disables this object's
/// Way_Points component, and a complete miss re-enables it. The name and tag of the last hit, and
/// rayHitting, stay public so other code can read them.
/// </summary>
public class CheckForTrafficCollision : MonoBehaviour {
    Ray checkAhead;
    public RaycastHit hit;
    public bool rayHitting;
    public string hitobjectname = string.Empty;
    public string hitobjecttag = string.Empty;
    public Vector3 offset = Vector3.zero;
	// Use this for initialization
	void Start () {
        checkAhead = new Ray(transform.position, transform.forward);
	}
	
	// Update is called once per frame
	void Update () {
        // offset is added in world space, so it does not turn with the object.
        checkAhead.origin = transform.position + offset;
        checkAhead.direction = transform.forward;
        Debug.DrawRay(checkAhead.origin, checkAhead.direction, Color.blue);
        if (Physics.Raycast(checkAhead, out hit, 10f))
        {
            // Hits with other tags leave Way_Points as it was, so a stopped vehicle stays stopped
            // until the ray misses entirely.
            if (hit.collider.tag == "car" || hit.collider.tag == "traffic")
            {
               
                gameObject.GetComponent<Way_Points>().enabled = false;
            }
            hitobjectname = hit.collider.name;
            hitobjecttag = hit.collider.tag;
            rayHitting = true;
        }else{
            gameObject.GetComponent<Way_Points>().enabled = true;
            hitobjectname = string.Empty;
            hitobjecttag = string.Empty;
            rayHitting = false;
        }
	}
}
