/*
 * A rate-the-game prompt that wires three DialogButton touch events in Start. Rating saves
 * "rateUs" as "rated" and opens the rating link. Feedback opens a feedback mail, and not now does
 * nothing extra. All three then show gameover and hide this prompt.
 */
using UnityEngine;

public class RateUsScript : MonoBehaviour {
	public GameObject gameover;
	

	public DialogButton ilikeit, notNow , feedback;


	// Use this for initialization
	void Start () 
	{
		ilikeit.TouchDown_Click_Event+=rateUsAction;
		notNow.TouchDown_Click_Event+=notNowAction;
		feedback.TouchDown_Click_Event+=SendFeedbackMail;
	}

	private void rateUsAction(GameObject obj)
	{
		PlayerPrefs.SetString ("rateUs", "rated");
		PlayerPrefs.Save ();
		AGameUtils.rateUsLink();
		gameover.SetActive (true);
		gameObject.SetActive(false);
		
	}
	
	private void SendFeedbackMail(GameObject obj)
	{
		AGameUtils.SendFeedbackMail();
		gameover.SetActive (true);
		gameObject.SetActive(false);
		
		
	}

	private void notNowAction(GameObject obj)
	{
		gameover.SetActive (true);
		gameObject.SetActive(false);
	}



}
