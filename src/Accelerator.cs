/*
 * Reads touches on iPhone and Android players, or the mouse elsewhere, and raycasts each pointer
 * through the HUD camera to find which HUD object it is over. A press enlarges the hit object with
 * iTween and remembers it. A release, or a frame with no touches, shrinks the remembered object
 * back. While Race or Brake is held, a local direction of 1 or -1 is worked out. Update and
 * OnMouseDownEvent share the raycast result in hit, so a press must be handled in the same frame
 * as a successful raycast.
 */
using UnityEngine;

public class Accelerator : MonoBehaviour {
    public GameObject HUDCamera;
    private Camera hcamera;
    private int steeringTouchPoint;
    private int touchCount;
    /// <summary>
    /// Filled by the latest Physics.Raycast in Update and read by OnMouseDownEvent, which scales
    /// hit.collider's object rather than using the position it is passed.
    /// </summary>
    private RaycastHit hit;
    /// <summary>
    /// Brake's starting scale is the base size for every button, so Race is also resized relative
    /// to Brake's scale, not its own.
    /// </summary>
    private Vector3 oldScale;
    public GameObject Race;
    public GameObject Brake;
    /// <summary>
    /// The last enlarged object; the next press or any release tweens it back to oldScale.
    /// </summary>
    public GameObject previousSelectedObject;

	// Use this for initialization
    void Start()
    {
        hcamera = HUDCamera.GetComponent<Camera>();
        // Captured in Start, before any tween has changed Brake's scale.
        oldScale = Brake.transform.localScale;
    }
	
	// Update is called once per frame
    void Update()
    {
        // With several touches, each Moved or Stationary touch on Race or Brake overwrites this,
        // so the last such touch in the list decides.
        int direction = 0; // -1 for reverse, 1 for forward
        Ray ray;

        if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
        {
            touchCount = Input.touchCount;
           
           // No fingers down means everything was released, even if no raycast ever reported the
           // lift.
           if (touchCount == 0)
            {
               OnMouseUpEvent();
            }




            for (int i = 0; i < Input.touchCount; i++)
            {
                Touch touch = Input.GetTouch(i);
                ray = hcamera.ScreenPointToRay(touch.position);
                if (Physics.Raycast(ray, out hit))
                {
                    if (hit.collider != null)
                    {
                        // Began enlarges the button, Moved or Stationary only sets direction, and
                        // any other phase (Ended, Canceled) restores its size.
                        if (touch.phase == TouchPhase.Began)
                        {
                            OnMouseDownEvent(touch.position);
                        }
                        else if (touch.phase == TouchPhase.Moved || touch.phase == TouchPhase.Stationary)
                        {
                            if (hit.collider.gameObject == Race)
                            {
                                direction = 1;
                            }
                            else if (hit.collider.gameObject == Brake)
                            {
                                direction = -1;

                            }
                        }
                        else
                        {
                            OnMouseUpEvent();
                        }
                    }
                }
            }
        }
else
        {
            ray = hcamera.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit))
            {
                if (hit.collider != null)
                {
                    // These three checks are separate ifs, so down, held and up can all be handled
                    // in one frame.
                    if (Input.GetMouseButtonDown(0))
                    {
                        OnMouseDownEvent(Input.mousePosition);
                    }
                    if (Input.GetMouseButton(0))
                    {
                        if (hit.collider.gameObject == Race)
                        {
                            direction = 1;
                        }
                        else if (hit.collider.gameObject == Brake)
                        {
                            direction = -1;
                        }
                    }
                    if (Input.GetMouseButtonUp(0))
                    {
                        OnMouseUpEvent();
                    }
                }
            }
            else
            {
                // A mouse pointer that is over no collider counts as a release.
                OnMouseUpEvent();
            }
        }
    }

    void OnMouseDownEvent(Vector2 touch)
    {
        if (previousSelectedObject != null)
        {
            // The old selection shrinks first. Example: with oldScale (1, 1), the new hit object
            // grows to (1.1, 1.1) over 0.5 s.
            iTween.ScaleTo(previousSelectedObject, iTween.Hash("x", oldScale.x, "y", oldScale.y, "time", 0.5f));
        }

        iTween.ScaleTo(hit.collider.gameObject, iTween.Hash("x", oldScale.x + 0.1f, "y", oldScale.y + 0.1f, "time", 0.5f));
        previousSelectedObject = hit.collider.gameObject;
    }
    void OnMouseMoveEvent(Vector2 touch)
    {

    }

    /// <summary>
    /// previousSelectedObject is not cleared, so repeated calls tween the same object back to
    /// oldScale again.
    /// </summary>
    void OnMouseUpEvent()
    {
        if (previousSelectedObject != null)
        {
            iTween.ScaleTo(previousSelectedObject, iTween.Hash("x", oldScale.x, "y", oldScale.y, "time", 0.5f));
            
        }
    }
}
