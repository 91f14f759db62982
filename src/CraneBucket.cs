/*
 * Loads mud into an animated crane bucket and unloads it onto a trolley. Each frame it compares
 * the time of the parent's clip and the bucket's own clip with their times on the previous frame,
 * to tell whether each clip is running backward. While the bucket clip runs backward, a ray is
 * cast behind the bucket. A "MudMud" hit hides that mud and shows the Mud_small child, and a
 * "trali" hit hides the child again and reports to CraneObjective. OnTriggerEnter can also load
 * mud, using the flags set by the latest Update. isMudLoaded allows only one load at a time.
 */
using UnityEngine;

public class CraneBucket : MonoBehaviour {

    private GameObject mudObjectBucket;
    private bool arm1enable = false, arm2enable = false, isMudLoaded = false;
    float arm1Time;
    private bool arm2pos;
    float arm2Time;
    public CraneObjective craneObjective;
    public GameObject mud1,mud2,mud3,mud4,mud5;
    private bool[] arrMudBool = new bool[5];
    RaycastHit hit;
    Ray myRay;
    private bool isMudTrue1 = false, isMudTrue2 = false;
	// Use this for initialization
	void Start () {
        // A child named Mud_small must exist, or the .gameObject access fails and Start throws.
        mudObjectBucket = transform.FindChild("Mud_small").gameObject;
        
        for (int j = 0; j < arrMudBool.Length; j++)
        {
            arrMudBool[j] = false;
        }

        isMudTrue1 = false;
        isMudTrue2 = false;
	
	}
	
	// Update is called once per frame
	void Update () {

        // arm1Time still holds last frame's parent clip time here, so it must be compared before
        // the next line overwrites it; e.g. last 0.6 and now 0.5 gives true.
        arm1enable = arm1Time > transform.parent.animation[transform.parent.animation.clip.name].time;
        arm1Time = transform.parent.animation[transform.parent.animation.clip.name].time;
        // True once the bucket clip has passed 0.2 of its time; the trigger path requires this
        // before it loads.
        arm2pos = transform.animation[transform.animation.clip.name].time > 0.2;
        
        // Same backward test for the bucket's own clip. arm2Time starts at 0, so the first frame
        // never counts as backward.
        arm2enable = arm2Time > transform.animation[transform.animation.clip.name].time;
        arm2Time = transform.animation[transform.animation.clip.name].time;
        if (arm2enable)
        {
            Vector3 fwd = transform.TransformDirection(Vector3.forward);

            // The ray has no length limit and points along the bucket's negative forward axis.
            if (Physics.Raycast(transform.position, -fwd, out hit))
            {
                Debug.DrawLine(transform.position, hit.point, Color.red);
                Debug.Log("hit object:" + hit.collider.name);
                if (hit.collider.tag == "MudMud")
                {
                    Debug.Log("Mud Collided =============================================================== 11 " + arm1enable + " " + arm2pos + " " + isMudLoaded);
                    // An empty bucket is required, so a second mud object is not consumed while
                    // one is being carried.
                    if (!isMudLoaded)
                    {
                        hit.collider.gameObject.SetActive(false);
                        mudObjectBucket.SetActive(true);
                        isMudLoaded = true;
                        // Marks the first unused slot. After five loads every slot is true and
                        // nothing more is marked.
                        for (int j = 0; j < arrMudBool.Length; j++)
                        {
                            if (!(arrMudBool[j]))
                            {
                                arrMudBool[j] = true;
                                break;
                            }
                        }
                    }
                }

                if (hit.collider.gameObject.tag == "trali")
                {
                    Debug.Log("Mud Unloaded");
                    mudObjectBucket.SetActive(false);
                    arm2enable = false;
                    // Clearing the flag lets the next mud hit load again.
                    isMudLoaded = false;
                    craneObjective.ObjectiveCompleted();
                    isMudTrue1 = false;
                    isMudTrue2 = false;
                }
            }
        }
	}


    void OnTriggerEnter(Collider other)
    {
        Debug.Log("OnTrigger crane bucket");
        if (other.collider.tag == "MudMud")
        {
            Debug.Log("Mud Collided =============================================================== 11 " + arm1enable + " " + arm2pos + " " + isMudLoaded);
            // Loading needs three things: the parent clip running backward on the latest Update,
            // the bucket clip past 0.2, and an empty bucket.
            if (arm1enable && arm2pos && !isMudLoaded)
            {
                other.collider.gameObject.SetActive(false);
                mudObjectBucket.SetActive(true);
                isMudLoaded = true;
                for (int j = 0; j < arrMudBool.Length; j++)
                {
                    if (!(arrMudBool[j]))
                    {
                        arrMudBool[j] = true;
                        break;
                    }
                }
            }
        }
    }
}
