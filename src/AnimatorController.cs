/*
 * Each frame sets the Animator's "speed" float to the distance moved since the previous frame. The
 * value is per frame, so at 60 fps a speed of 6 units per second gives 0.1.
 */
using UnityEngine;

public class AnimatorController : MonoBehaviour {
  Vector3 oldPosition;
  Animator animator = null;
  // Use this for initialization
  void Start () {
      animator = this.gameObject.GetComponent<Animator>();
      oldPosition = this.gameObject.transform.position;
  }
  
  // Update is called once per frame
  void Update () {
      float currentMovementSpeed = (oldPosition - this.gameObject.transform.position).magnitude;
      oldPosition = this.gameObject.transform.position;
      animator.SetFloat("speed",currentMovementSpeed);
  }
}
