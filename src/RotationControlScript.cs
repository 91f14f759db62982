/*
 * Routes slider and joystick input to the selected crane's TruckAnimator every frame. The slider's
 * local y drives arm index 0, joystick y drives buttonIndex (set to 1 in Start), and joystick x
 * drives index 2. Each value is multiplied by speedOffset and passed to AnimateArms. SelectDigger
 * or setCrane can switch the target crane at any time. The up, down and zero handlers behave
 * identically, so the sign tests only choose which one runs.
 */
using UnityEngine;

public class RotationControlScript : MonoBehaviour {

    private bool diggerSelected = true;

    public GameObject digger;
    public GameObject lifter;

    private TruckAnimator TruckAnimatorObj;
	public JoyStick joyStick;
    public Transform slider;
    int buttonIndex;
	/// <summary>
	/// Scales raw input before it becomes clip speed or rotation; e.g. joystick y 0.5 × 0.000001
	/// gives a speed of 0.0000005.
	/// </summary>
	public float speedOffset = 0.000001f;
	// Use this for initialization
	void Start () {
        if (diggerSelected)
        {
            TruckAnimatorObj = digger.GetComponent<TruckAnimator>();
        }
        else
        {
            TruckAnimatorObj = lifter.GetComponent<TruckAnimator>();
        }
        buttonIndex = 1;
	}
	
	// Update is called once per frame
    void Update()
    {
        if (slider.localPosition.y < 0f)
        {
            // Slider input and both joystick axes are sent on every frame, so all three parts
            // respond at once.
            joystickStateDownCrane1Part1(0, slider.localPosition.y);
        }
        else if (slider.localPosition.y > 0f)
        {
            joystickStateUpCrane1Part1(0, slider.localPosition.y);
        }
        else
        {
            // Zero input still reaches AnimateArms with speed 0, which sets a clip's speed to 0
            // and freezes that part when input is released.
            joystickStateZeroCrane1Part1(0, slider.localPosition.y);
        }

		if (joyStick.GetPosition().y < 0f)
        {
            joystickStateDownCrane1Part1(buttonIndex, joyStick.GetPosition().y);
        }
		else if (joyStick.GetPosition().y > 0f)
        {
            joystickStateUpCrane1Part1(buttonIndex, joyStick.GetPosition().y);
        }
        else
        {
            joystickStateZeroCrane1Part1(buttonIndex, joyStick.GetPosition().y);
        }


		if (joyStick.GetPosition().x < 0f)
        {
            joystickStateDownCrane1Part1(2, joyStick.GetPosition().x);
        }
		else if (joyStick.GetPosition().x > 0f)
        {
            joystickStateUpCrane1Part1(2, joyStick.GetPosition().x);
        }
        else
        {
            joystickStateZeroCrane1Part1(2, joyStick.GetPosition().x);
        }
    }

    public void SelectDigger(bool shouldSelect)
    {
        diggerSelected = shouldSelect;
        if (shouldSelect)
        {
            Debug.Log("selecting digger");
            TruckAnimatorObj = digger.GetComponent<TruckAnimator>();
        }
        else
        {
            Debug.Log("selecting lifter");
            TruckAnimatorObj = lifter.GetComponent<TruckAnimator>();
        }
    }

    public void setCrane(TruckAnimator tempCrane)
    {
        // A null tempCrane throws here, before the assignment.
        Debug.Log("Setting Crane instance id:" + tempCrane.GetInstanceID());
        TruckAnimatorObj = tempCrane;
    }

    public void joystickStateZeroCrane1Part1(int index, float speed)
    {
        // Input is ignored while no crane is set, e.g. when the chosen object has no
        // TruckAnimator.
        if (TruckAnimatorObj != null)
        TruckAnimatorObj.AnimateArms(index, speed * speedOffset);
    }

    public void joystickStateUpCrane1Part1(int index, float speed)
    {
        if (TruckAnimatorObj != null)
        TruckAnimatorObj.AnimateArms(index, speed * speedOffset);
    }

    public void joystickStateDownCrane1Part1(int index, float speed)
    {
        if (TruckAnimatorObj != null)
        TruckAnimatorObj.AnimateArms(index, speed * speedOffset);
    }
}
