using UnityEngine;

/// <summary>
/// Caches VehicleControl's carSetting.carPower at Start. Each frame it sets carPower to that base plus
/// increasedPower while the pitch, transform.eulerAngles.x in degrees, is below SteepRot, and to the base
/// otherwise.
/// </summary>
public class InCreaseSpeedOnSteep : MonoBehaviour {

    float normalPower;
    public VehicleControl ds;
    public float SteepRot = 330f;
    public float increasedPower = 5f;

	// Use this for initialization
	void Start () {
        // Captured once, so later outside changes to carPower are overwritten every frame.
        normalPower = ds.carSetting.carPower;
	}
	
	// Update is called once per frame
	void Update () {
        if (transform.eulerAngles.x < SteepRot)
        {
            ds.carSetting.carPower = normalPower + increasedPower;
        }
        else
            ds.carSetting.carPower = normalPower;
	}

   

}
