/*
 * Moves a passenger figure. Walk sets a target and starts a walk that ends near a car, raising
 * OnWalkCompleteEvent. Drop makes the figure walk straight ahead with no end. Both movements run
 * in Update and restart the Walk clip whenever it stops.
 */
using System;
using UnityEngine;

public class Passenger : MonoBehaviour {

    private bool starWalking = false;
    private bool isDropped = false;


    private GameObject target;
	// Use this for initialization
	void Start () {
	    
	}

    public event Action<GameObject> OnWalkCompleteEvent;

    public void Walk(GameObject target_)
    {
        starWalking = true;
        animation.Play("Walk");
        target = target_;
    }

    public void Drop()
    {
        animation.Play("Walk");
        isDropped = true;
    }
	

	// Update is called once per frame
	void Update () {
        if (isDropped)
        {
            if (!animation.isPlaying)
            {
                animation.Play("Walk");
            }
            // Moves 0.04 units along local z per frame, so speed depends on frame rate.
            this.transform.Translate(0.0f, 0.0f, 0.04f);
        }

        if (starWalking)
        {
            // The ray starts 2.5 units above the pivot and is cast 20 units along the facing
            // direction after LookAt turns toward the target.
            Vector3 rayOrigin = new Vector3(this.transform.position.x, this.transform.position.y + 2.5f, this.transform.position.z);

            if( target != null)
                transform.LookAt(target.transform);
            RaycastHit[] hits ;

            // ... and draw a ray in the scene view from the point of aim, in the direction of aim
            hits = Physics.RaycastAll(rayOrigin, transform.TransformDirection(Vector3.forward), 20.0f);
            Debug.DrawRay(rayOrigin, transform.TransformDirection(Vector3.forward) * 20);
            for (int i = 0; i < hits.Length; i++)
            {
                if (hits[i].collider.tag == "CarCollider")
                {
                    // Until a CarCollider hit is within 1 unit, the passenger steps 0.1 per frame;
                    // from 5 units away that takes about 40 frames. Each extra CarCollider hit in
                    // the same frame adds a step, and with no such hit the passenger turns but
                    // stays still.
                    if (hits[i].distance > 1)
                    {
                        if (!animation.isPlaying)
                        {
                            animation.Play("Walk");
                        }
                        this.transform.Translate(0.0f, 0.0f, 0.1f);
                    }
                    else
                    {
                        if (OnWalkCompleteEvent != null)
                        {
                            OnWalkCompleteEvent(this.gameObject);
                        }
                        starWalking = false;
                    }
                }
            }
        }
	}
}
