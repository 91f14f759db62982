using UnityEngine;

public class BikeAnimationController : MonoBehaviour {
    public Animation animationComponent;
    public Animator animatorComponent;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {


        float v = Input.GetAxis("Horizontal");
        float h = Input.GetAxis("Vertical");
        if(v>0)
        {
            steerRight(v);
        }
        if(v<0)
        {
            steerLeft(-v);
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
