/*
 * Works like the accelerate handler, but sets the car's VehicleControl.hudSpeed to -1 on press and
 * to 0 on release. The car is found by its "car" tag on enable or in a later frame.
 */
using UnityEngine;

public class ApplyBreak : MonoBehaviour {

    public VehicleControl driveScript;

	// Use this for initialization
	void OnEnable () {

        if (GameObject.FindGameObjectWithTag("car"))
        {
            driveScript = GameObject.FindGameObjectWithTag("car").GetComponent<VehicleControl>();
        }
	}
	
	// Update is called once per frame
	void Update () {

        if (!driveScript && GameObject.FindGameObjectWithTag("car"))
        {
            driveScript = GameObject.FindGameObjectWithTag("car").GetComponent<VehicleControl>();
        }
	}

    public void clickStart(GameObject obj)
    {
        if (driveScript)
            driveScript.hudSpeed = -1;
        Debug.Log("Accelrate Touch Begin");
    }

    public void clickEnd(GameObject obj)
    {
        // hudSpeed is shared with the accelerate handler, so releasing brake zeroes it even if
        // accelerate is still held.
        if (driveScript)
            driveScript.hudSpeed = 0;
        Debug.Log(" Accelrate Touch End");
    }
}
