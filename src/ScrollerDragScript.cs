/*
 * Lets the player drag a "Scroller"-tagged object up and down as a vertical slider. It uses touch
 * on iOS and Android and the left mouse button elsewhere. Each frame a camera ray must hit a
 * Scroller collider before any press or drag is handled. A press records the offset between the
 * object and the pointer's world point. Each drag reapplies that offset, then clamps the local
 * height between -0.5 and 0.5 and pins local x and z to zero.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class ScrollerDragScript : MonoBehaviour {

	private Vector3 screenPoint;
	private Vector3 offset;
	public GameObject cameraObject;
	private Camera cam;
	private Vector3 originalPos;
	private Rigidbody planeObjectRigidbody;
	private RaycastHit hit;
	private Ray myRay;
	private Ray ray;
	private Touch touch;
	private int Platform;
	bool isScrollerSelected;
	float oldPositionY;
	float rotation_limit;
	void Start()
	{
		cam=cameraObject.GetComponent<Camera>();
		originalPos=transform.localPosition;
		oldPositionY=transform.position.y;
		rotation_limit=500.0f;
		
	}
	
	void Update()
	{
		if(Application.platform == RuntimePlatform.IPhonePlayer ||Application.platform == RuntimePlatform.Android)
		{
			for(int i=0;i<Input.touchCount;i++)
			{
				touch=Input.GetTouch(i);
				ray = cam.ScreenPointToRay( touch.position );
				isScrollerSelected=false;
				// The raycast gates every touch phase, so a finger that slides off the Scroller
				// collider stops driving the slider.
				if (Physics.Raycast( ray, out hit ) && hit.collider != null && hit.collider.tag =="Scroller")
				{
				
					if(  touch.phase == TouchPhase.Began)
					{
						OnMouseDownEvent(touch.position);
					}
					if( touch.phase == TouchPhase.Moved)
					{
						OnMouseDragEvent(touch.position);
					}
					if( touch.phase == TouchPhase.Canceled)
					{
						OnMouseEndedEvent(touch.position);
					}
					if (  touch.phase == TouchPhase.Ended)
					{
						OnMouseEndedEvent(touch.position);
					}
					if( touch.phase == TouchPhase.Stationary)
					{
						OnMouseEndedEvent(touch.position);
					}
				}
			}	
		}
		else
		{
			
			ray = cam.ScreenPointToRay( Input.mousePosition);
			
				if ( Physics.Raycast( ray, out hit ) && hit.collider != null && hit.collider.tag =="Scroller")
				{
					if(Input.GetMouseButtonDown(0))
					{
						OnMouseDownEvent(new Vector2(Input.mousePosition.x,Input.mousePosition.y));
			            
					}
					if(Input.GetMouseButton(0))
					{
						OnMouseDragEvent(new Vector2(Input.mousePosition.x,Input.mousePosition.y));
			            
					}
					if(Input.GetMouseButtonUp(0))
					{
						OnMouseEndedEvent(new Vector2(Input.mousePosition.x,Input.mousePosition.y));
						
					}
				}
			
		}
		
	}
	void OnMouseDownEvent(Vector2 touch)
	{
		// The pointer uses the fixed screen x from Utils.getX(74) rather than its own x, at 10
		// units from the camera, so only its vertical position affects the result.
		offset = gameObject.transform.position - cam.ScreenToWorldPoint(new Vector3(Utils.getX(74),touch.y,10));
	}
	
	public void  Reset()
	{
		// Reset places the slider at local height 1, which is outside the -0.5 to 0.5 range a drag
		// clamps to.
		transform.localPosition = new Vector3(0.0f,1.0f,0.0f);
	}
	
	void OnMouseDragEvent(Vector2 touch)
	{
		float UpperLimit=0.5f;
		float lowerLimit=-0.5f;
		
		Vector3 curScreenPoint = new Vector3(Utils.getX(74),touch.y,10);
		Vector3 worldPos= cam.ScreenToWorldPoint(curScreenPoint) + offset;
		oldPositionY = worldPos.y;
		
		transform.position = worldPos;
		// The position is set in world space first so the offset applies, then clamped in local
		// space; a local y of 0.8 becomes 0.5.
		float clampedPositionY = Mathf.Clamp(transform.localPosition.y,lowerLimit,UpperLimit);
		transform.localPosition = new Vector3(0.0f, clampedPositionY, 0.0f);
	
	}
	
	void OnMouseEndedEvent(Vector3 touch)
	{
	
	}
	
}
