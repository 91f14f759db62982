/*
 * Moves a crane's parts on request. Start freezes each part's clip, and after that AnimateArms
 * either sets a clip's playback speed, where negative speed plays it backward, or, for index 2 on
 * the two named cranes, adds the speed to horizRotate and applies it as a clamped local rotation.
 */
using UnityEngine;

public class TruckAnimator : MonoBehaviour {
    public Transform[] objects;
    public float horizRotate;
	// Use this for initialization
	void Start () {
	  for(int i=0; i<objects.Length; i++)
      {
          // Every objects entry needs an Animation with a default clip, or Start throws.
          objects[i].animation[objects[i].animation.clip.name].speed = 0f;
	  }
	}
	
	void Update () {
	
	}

    public void OnAnimationCompleteEvent() {

    }

    public void AnimateArms(int index, float speed){
        if (index == 2 && gameObject.name == "digerCrane 1")
        {
            horizRotate = horizRotate + speed;
            // Example: horizRotate 54.9 plus 0.2 gives 55.1, which is clamped to 55.
            horizRotate = Mathf.Clamp(horizRotate, -55.0f, 55.0f);
            objects[index].transform.localRotation = Quaternion.Euler(0, horizRotate, 0f);
           
        }
        else
        {
            if (index == 2 && gameObject.name == "lifterCraneClone")
            {
                // The lifter turns at one sixth of the speed, within 50 to 144 degrees about x.
                horizRotate = horizRotate + (speed/6);
                horizRotate = Mathf.Clamp(horizRotate, 50.0f, 144.0f);
                objects[index].transform.localRotation = Quaternion.Euler(horizRotate, 95, 86);
            }
            else
            {
                // Time is clamped to 0 to 1 before the new speed applies, so each call pulls a
                // clip that overran back into that range.
                objects[index].animation[objects[index].animation.clip.name].time = Mathf.Clamp(objects[index].animation[objects[index].animation.clip.name].time, 0.0f, 1f);
                objects[index].animation[objects[index].animation.clip.name].speed = speed;
            }
        }
	}
}
