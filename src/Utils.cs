/*
 * Static helpers that convert values laid out for a 960 by 640 reference screen to the current
 * screen. Also holds a back-key check and a network reachability test.
 */
using UnityEngine;

public class Utils  {

	public Utils ()
	{
	}

	public static float getX(float valX)
	{
		// The times 100 and divide by 100 cancel, leaving valX / 960 * Screen.width; for example,
		// 480 on a 1920-wide screen gives 960.
		float valX1 =  (valX/960.0f)*100.0f;
		return (valX1/100)*(float)Screen.width;
	}

	public static float getY(float valY)
	{
		float valY1 =  (valY/640.0f)*100.0f;
		return (valY1/100)*(float)Screen.height;
	}

	public bool isBackKeyPressed()
	{
		return Input.GetKeyDown(KeyCode.Escape);
	}

	/// <summary>
	/// percX and percY compute the same results as getX and getY.
	/// </summary>
	public static float percX(float valX)
	{
		float valX1 =  (valX/960.0f)*100.0f;
		return (valX1/100)*(float)Screen.width;
	}

	public static float percY(float valY)
	{
		float valY1 =  (valY/640.0f)*100.0f;
		return (valY1/100)*(float)Screen.height;
	}


    	public static Vector3 getVector3(Vector3 vect)
	{
		// Scales x by the current aspect over the 960:640 reference aspect. The factor is 1 at
		// 960x640 and about 1.185 at 1920x1080.
		vect.x = vect.x *(640f/960f)*(Screen.width/(float)Screen.height);	
		return vect;	 
	}

	
		public static void makeMultiresObject(Transform obj)
	{
		float s1 = obj.localScale.x ;
		
		float s = s1 *(640f/960f)*((float)Screen.width/(float)Screen.height);
		// Only x of the scale and of the position changes; y and z stay as they were.
		obj.localScale = new Vector3(s,obj.localScale.y ,obj.localScale.z);

		float p = obj.localPosition.x*(640f/960f)*((float)Screen.width/(float)Screen.height);
		obj.localPosition = new Vector3(p,obj.localPosition.y ,obj.localPosition.z);
	}

	
		public static float getMultiObjectX(Transform obj)
	{
		return obj.localScale.x *(640f/960f)*((float)Screen.width/(float)Screen.height);
		
	}
	
	public static float  getMultiObjectY(Transform obj)
	{
		// Uses 960/640 instead of 640/960, so at 960x640 this returns 2.25 times localScale.y.
		return obj.localScale.y *(960f/640f)*((float)Screen.width/(float)Screen.height);
	}

	public static float getMultiObjPosX(float x)
	{
		return x*(640f/960f)*((float)Screen.width/(float)Screen.height);
	}
	public static bool isInternetConnected ()
    {
		// Either mobile data or a local network counts as connected; this reports reachability,
		// not whether a server answers.
		return (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork) || (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork);
    }
}
