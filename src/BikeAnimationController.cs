/*
 * Cross-fades the legacy Animation clips "DriveLeft" and "DriveRight" from the Horizontal input
 * axis each frame, and offers public calls for the idle, reverse and steering clips. The speed
 * value given to the steer helpers does not change playback.
 */
using UnityEngine;

public class BikeAnimationController : MonoBehaviour {
    public Animation animationComponent;
    public Animator animatorComponent;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {


        float h = Input.GetAxis("Horizontal");
        float v = Input.GetAxis("Vertical");
        // At h == 0 neither branch runs, so the current clip keeps playing.
        if(h>0)
        {
            steerRight(h);
        }
        if(h<0)
        {
            steerLeft(-h);
        }
	}

    public void animateIdel()
    {
        animationComponent.CrossFade("Idel");
    }

     public void animateReverse()
    {
        animationComponent.CrossFade("reverseAnimationClip");
    }

    public void animateSteer(float steerAngle, float maximumSteer)
    {
        // With a positive maximumSteer, any negative angle goes left and any positive angle goes
        // right. Example: -15 with a maximum of 30 gives steerLeft(0.5). An angle of 0 plays
        // nothing.
        if (steerAngle < 0 && steerAngle < maximumSteer)
        {
            steerLeft(-(steerAngle / maximumSteer));
        }
        if (steerAngle > 0 && steerAngle > -maximumSteer)
        {
            steerRight(steerAngle / maximumSteer);
        }
    }

    private void steerLeft(float speed)
    {
        animationComponent.CrossFade("DriveLeft");
    }

    private void steerRight(float speed)
    {
        animationComponent.CrossFade("DriveRight");
    }
}
