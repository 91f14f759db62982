/*
 * Switches the police Animation component to the fire clip, plays the thief's animation with a
 * sound, and raises a static event when the police sequence ends.
 */
using UnityEngine;
using System;

public class AnimationManager : MonoBehaviour {

	public GameObject policeMan;				//object to be animated
	public AnimationClip runAnimation;			//your clip
	public AnimationClip fireAnimation;			//your clip
	public AudioSource audioSource;
	public Animation policeAnimationComponent;
	public GameObject theif;
	public static event Action PoliceAnimationFinished;
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void WalkAnimation()
	{
	
	}

	public void RunANimation()
	{
	
	}

	public void FireAnimation()
	{

		policeAnimationComponent.Stop();
		policeAnimationComponent.clip = fireAnimation;
		policeAnimationComponent.Play();
	}

	public void HandsUpAnimation()
	{
		audioSource.Play();
		theif.GetComponent<Animation>().Play();

	}

	public void EndANimationFinished()
	{
		// A static event is null when it has no subscribers, so this check avoids a
		// NullReferenceException.
		if(PoliceAnimationFinished != null)
		{
			PoliceAnimationFinished();
		}
	}
}
