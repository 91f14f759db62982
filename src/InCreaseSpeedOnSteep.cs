using UnityEngine;

/// <summary>
/// Caches DriveScript's enginePower at Start. Each frame it sets enginePower to that base plus
/// increasedPower while transform.rotation.x is below SteepRot, and to the base otherwise.
/// </summary>
public class InCreaseSpeedOnSteep : MonoBehaviour {

    float normalPower;
    public DriveScript ds;
    public float SteepRot = 330f;
    public float increasedPower = 5f;

	// Use this for initialization
	void Start () {
        // Captured once, so later outside changes to enginePower are overwritten every frame.
        normalPower = ds.enginePower;
	}
	
	// Update is called once per frame
	void Update () {
        if (transform.rotation.x < SteepRot)
        {
            ds.enginePower = normalPower + increasedPower;
        }
        else
            ds.enginePower = normalPower;
	}

   

}
