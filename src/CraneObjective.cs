/*
 * A level objective that switches the scene to crane play on Start. It hides the snow truck and
 * the old controls and shows the crane controls. Depending on isdiggerCrane, it activates either
 * the digger or the lifter and hands that object to the RotationControlScript. ObjectiveCompleted
 * only forwards to the LevelObject version.
 */
using UnityEngine;

public class CraneObjective : LevelObject {

    public GameObject snowTruck;
    public RotationControlScript rcs;
    public GameObject digger;
    public GameObject lifter;
    public GameObject oldControls;
    public GameObject craneControls;

    public bool isdiggerCrane = true;

	void Start () {
        snowTruck.SetActive(false);
        oldControls.SetActive(false);
        craneControls.SetActive(true);
        digger.SetActive(false);
        // Both cranes are turned off first, so exactly one is active after the branch below.
        lifter.SetActive(false);

        if (isdiggerCrane)
        {
            digger.SetActive(true);
            Debug.Log("registring Crane instance id:"+digger.GetInstanceID());
                        // Only the chosen crane's field on rcs is assigned here; the other field
                        // keeps whatever it already held.
                        rcs.digger = digger;
            rcs.SelectDigger(true);
        }
        else {
                 lifter.SetActive(true);
            Debug.Log("registring Crane instance id:"+lifter.GetInstanceID());

                        rcs.lifter = lifter;
            rcs.SelectDigger(false);
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}


    /// <summary>
    /// Declared without override, so a call through a LevelObject reference runs the base method,
    /// which this one forwards to anyway.
    /// </summary>
    public void ObjectiveCompleted()
    {
        base.ObjectiveCompleted();
    
        
    }
    
}
