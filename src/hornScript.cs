/*
 * When the required DialogButton reports TouchBegin, plays audioClip once through the AudioSource
 * on the car's object. The car's VehicleControl is found by the "car" tag in Start, or at the
 * first press if no car existed yet.
 */
using UnityEngine;

[RequireComponent(typeof(DialogButton))]
public class hornScript : MonoBehaviour {
    public AudioClip audioClip;
    public VehicleControl driveScript;


	// Use this for initialization
	void Start () {

        gameObject.GetComponent<DialogButton>().TouchBegin_Click_Event += new System.Action<GameObject>(playHornSound);

        if (GameObject.FindGameObjectWithTag("car")) 
        {
            driveScript = GameObject.FindGameObjectWithTag("car").GetComponent<VehicleControl>();
        }
	}

    private void playHornSound(GameObject gameObject)
    {

        Debug.Log("Horn Sound Played");

        // Lazy lookup for a car that appears after Start.
        if (!driveScript && GameObject.FindGameObjectWithTag("car"))
        {
            driveScript = GameObject.FindGameObjectWithTag("car").GetComponent<VehicleControl>();
        }
     

        if (driveScript)
        {
            // PlayOneShot layers the horn over whatever clip that source is playing without
            // stopping it.
            driveScript.audio.PlayOneShot(audioClip);
        }
    }

}
