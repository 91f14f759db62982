/*
 * Holds references to the truck, the level manager and a pause flag, and runs no logic of its own.
 */
using UnityEngine;

public class GamePlayManager : MonoBehaviour {

	public VehicleControl Truck;
	public LevelManager levelsManager;
	public bool gameIsPaued;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
