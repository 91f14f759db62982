using UnityEngine;
using System.Collections;

public class YieldTestScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		StartCoroutine(expampleDo());
	}

	IEnumerator expampleDo()
	{
		Debug.Log ("Do now");
		transform.Rotate (10, 0, 0);
		yield return new WaitForSeconds(2);
		transform.Rotate (-10, 0, 0);
		Debug.Log ("Do 2 seconds later");
	}
	// Update is called once per frame
	void Update () {
	
	}
}
