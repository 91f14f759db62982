/*
 * Removes its own game object seven seconds after Start; Main and Update do nothing.
 */
using UnityEngine;

public class destroy : MonoBehaviour 
{
	// Use this for initialization

	public void Main()
	{
				
	}

	public void Start () 
	{
	
		Destroy (gameObject, 7);

	}
	
	// Update is called once per frame
	public void Update () 
	{
		


	}
}
