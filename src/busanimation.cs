/*
 * Each time this object is enabled, it hides the dashboard and plays its legacy Animation.
 * busanimfinish shows the dashboard and bus, sets the static anim_check flag and turns this object
 * off.
 */
using UnityEngine;
using System.Collections;

public class busanimation : MonoBehaviour {

    public GameObject bus; 
    public GameObject dashboard;
    /// <summary>
    /// Static and only ever set to true here, so it stays true once any instance finishes.
    /// </summary>
    public static bool anim_check = false;

	// Use this for initialization
	void OnEnable () {

        dashboard.SetActive(false);

        gameObject.animation.Play();
        Debug.Log("busanimation");
	}

    public void busanimfinish()
    {
        dashboard.SetActive(true);
        bus.SetActive(true);
        anim_check = true;
        // Turning itself off means the intro plays again only if something re-enables this object.
        gameObject.SetActive(false);
        Debug.Log("bus finish anim");
    }


    IEnumerator Collision_Cam_Delay()
    {
        yield return new WaitForSeconds(4);
        Debug.Log("hello");
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
