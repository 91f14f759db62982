/*
 * Each frame casts an unlimited ray along this object's negative up axis and logs what it hits,
 * with an extra log when the hit object is named "trali". Contacts with colliders tagged "hook"
 * are tracked as well. isCollidedWithHook is set on the first stay contact and cleared on exit,
 * and while it is false a trigger entry looks up VehicleControl five levels above the hook. Both
 * lookups store their result in dsObj.
 */
using UnityEngine;

public class HookCollisionScript : MonoBehaviour {

    RaycastHit hit;
    Ray myRay;
    VehicleControl dsObj;
    bool isCollidedWithHook = false;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        Vector3 up = transform.TransformDirection(Vector3.up);
        if (Physics.Raycast(transform.position, -up, out hit))
        {
            Debug.DrawLine(transform.position, hit.point, Color.red);
            Debug.Log(" Raycast Collider Name = " + hit.collider.gameObject.name);
            if (hit.collider.gameObject.name == "trali")
            {
                Debug.Log("pipes Unloaded");
            }
        }
        Debug.Log("Ray Cast not hit " + hit);
    }

    void OnCollisionStay(Collision collision)
    {
        Debug.Log("OIL BARREL OnCollisionStay " + collision.collider.tag + "   " + collision.collider.name);
        if (!isCollidedWithHook && collision.collider.tag == "hook")
        {
            // This path takes VehicleControl from this object itself, not from the hook. The flag
            // then blocks further lookups until the contact ends.
            dsObj = transform.GetComponent<VehicleControl>();
            isCollidedWithHook = true;
        }
    }

    void OnCollisionExit(Collision collision)
    {
        Debug.Log("OIL BARREL OnCollisionExit " + collision.collider.tag + "   " + collision.collider.name);
        // Leaving any hook-tagged collider clears the flag, so the next stay contact or trigger
        // entry looks up VehicleControl again.
        if (collision.collider.tag == "hook")
        {
            isCollidedWithHook = false;
        }
    }

    void OnTriggerEnter(Collider other)
    {

        Debug.Log("OIL BARREL OnTriggerEnter " + other.collider.tag + "   " + other.collider.name);
        // A trigger entry does not set the flag, so every new entry repeats the lookup while no
        // stay contact is active.
        if (!isCollidedWithHook && other.collider.tag == "hook")
        {
            Debug.Log("OIL BARREL OnTriggerEnter ============================ Colided");
            Debug.Log(string.Empty + other.collider.gameObject.transform.parent.parent.parent.parent.parent.name);
            // The hook must sit at least five levels deep, or a null parent throws. If that
            // ancestor has no VehicleControl, dsObj is null and the branch below logs its name.
            dsObj = other.collider.gameObject.transform.parent.parent.parent.parent.parent.GetComponent<VehicleControl>();
            if (!dsObj)
            {
                Debug.Log(string.Empty + other.collider.gameObject.transform.parent.parent.parent.parent.parent.name);
                Debug.Log("OIL BARREL OnTriggerEnter ============================ NOT ColLided");
            }
        }
    }


}
