/*
 * Turns a dragged knob into stick input. The rest position is recorded at Start, drags keep the
 * knob within radius of it, and release snaps it back. On iOS and Android, a touch that begins on
 * this object's collider claims the stick by finger id, and only that finger's moves and end drive
 * it. Elsewhere the left mouse button drives it with no hit test. GetPosition reports the
 * displacement divided by radius.
 */
using UnityEngine;

public class JoyStick : MonoBehaviour {

	private Vector3 oldPosition;
	public float radius = 3.0f;
	public GameObject cameraObject;
	private Camera _camera;
	
	/// <summary>
	/// -1 marks that no finger holds the stick.
	/// </summary>
	private float fingerId=-1;
	private float dist;
	private Vector3 v3Offset;
	
	private Plane plane;
	private float distanceOffset;
	private Ray ray;
	private RaycastHit hit;
	public bool joystickEnabled=true;
	
	void Start () {
		oldPosition = transform.position;
		_camera = cameraObject.GetComponent<Camera>();
	}
	
	void Update()
	{

		if(joystickEnabled)
		{
		if(Application.platform == RuntimePlatform.IPhonePlayer ||Application.platform == RuntimePlatform.Android)
		{
			for(int i=0;i<Input.touchCount;i++)
			{
				Touch touch = Input.GetTouch(i);
				ray = _camera.ScreenPointToRay(Input.GetTouch(i).position);
				
				
				if ( touch.phase == TouchPhase.Began)
				{
					if(Physics.Raycast (ray, out hit)&& hit.collider !=null && hit.collider.transform == transform)
					{
						fingerId=Input.GetTouch(i).fingerId;
						OnMouseDownEvent(Input.GetTouch(i).position);
						
					}
				}
				if(touch.phase == TouchPhase.Moved)
				{
					if(Input.GetTouch(i).fingerId==fingerId)
					{ 
						OnMouseDragEvent(Input.GetTouch(i).position);
					}
				}
				
				if ( touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
				{
					if(Input.GetTouch(i).fingerId==fingerId)
					{ 
						OnMouseUpEvent(Input.GetTouch(i).position);
						fingerId=-1;
					}
				}
				
			}
		
		}
		else
		{
			
			ray = _camera.ScreenPointToRay (Input.mousePosition);
			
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
					OnMouseUpEvent(new Vector2(Input.mousePosition.x,Input.mousePosition.y));
					
				}
				
			}
			
		}
		}
	}
	
	public Vector3 GetPosition()
	{
		// While the knob stays within radius the result has magnitude at most 1, and it is zero at
		// rest.
		return (transform.position - oldPosition)/radius;
	}
	
	void OnMouseDownEvent(Vector2 touch)
	{
		// The drag plane faces the camera and passes through the knob, and the stored offset keeps
		// the knob from jumping to the pointer.
		plane.SetNormalAndPosition(_camera.transform.forward,transform.position);
		Ray ray = _camera.ScreenPointToRay(touch);
		float dist;
		plane.Raycast(ray,out dist);
		v3Offset = transform.position - ray.GetPoint(dist);
		
	}
	
	void OnMouseDragEvent(Vector2 touch)
	{
		Ray ray = _camera.ScreenPointToRay(touch);
		float dist;
		plane.Raycast(ray,out dist);
		
		Vector3 v3Pos = ray.GetPoint(dist);
		
		Vector3 adjustedPosition = v3Pos + v3Offset;
		Vector3 distance = adjustedPosition - oldPosition;
		// With radius 3, a drag 5 units to the right stops 3 units right, and GetPosition then
		// returns (1, 0, 0).
		transform.position = oldPosition + Vector3.ClampMagnitude(distance,radius);
		
		
	}
	
	void OnMouseUpEvent(Vector2 touch)
	{
		transform.position = oldPosition;
	}
	
}
