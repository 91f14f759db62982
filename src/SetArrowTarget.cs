/*
 * Holds references to an Arrow and a LevelManager, with empty Start and Update.
 */
using UnityEngine;

public class SetArrowTarget : MonoBehaviour {
	public Arrow arrowScipt;
	public LevelManager levelManager;
	// Use this for initialization
	void Start () 
	{

	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

}
