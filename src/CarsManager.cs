/*
 * In Start, collects the child transforms of CarPoints into paths in hierarchy order and then
 * activates GamePlayObject. Update does nothing.
 */
using UnityEngine;

public class CarsManager : MonoBehaviour {

    public GameObject[] Cars;

    public GameObject GamePlayObject;

    public GameObject CarPoints;

    private System.Collections.ArrayList paths;
	
	// Use this for initialization
	void Start () 
    {
        paths = new System.Collections.ArrayList();
        for (int i = 0; i < CarPoints.transform.childCount; i++)
        {
            // The list index follows child order in the hierarchy.
            paths.Add(CarPoints.transform.GetChild(i));
        }

        GamePlayObject.SetActive(true);
	}
	
	// Update is called once per frame
	void Update () {
    }

}
