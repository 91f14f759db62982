/*
 * A touchable button on an object with a BoxCollider. A press on it raises TouchBegin_Click_Event
 * and a click (pressed and released on it) raises TouchDown_Click_Event, each with the button's
 * own gameObject. SetActive(false) stops it answering touches while the object stays shown.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class DialogButton : MonoBehaviour {

	public event System.Action<GameObject> TouchBegin_Click_Event;
	public event System.Action<GameObject> TouchDown_Click_Event;

	private bool isTouchable = true;

	// Only stops answering touches; the object itself stays active and visible.
	public void SetActive(bool active)
	{
		isTouchable = active;
	}

	void OnMouseDown()
	{
		if (isTouchable && TouchBegin_Click_Event != null)
		{
			TouchBegin_Click_Event(gameObject);
		}
	}

	void OnMouseUpAsButton()
	{
		if (isTouchable && TouchDown_Click_Event != null)
		{
			TouchDown_Click_Event(gameObject);
		}
	}
}
