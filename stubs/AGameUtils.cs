// Stand-in for the AGameUtils native helper plugin (feedback mail, store links, analytics), not
// the real plugin: only the members the game's scripts call, written from those calls. Nothing is
// opened or sent; each call logs what would be done and records its own name in LastAction.
using UnityEngine;

public static class AGameUtils
{
	/// <summary>The name of the last method called, or null before any call.</summary>
	public static string LastAction { get; set; }

	public static void SendFeedbackMail ()
	{
		Record ("SendFeedbackMail", "would open the feedback mail");
	}

	public static void moreAppsLink ()
	{
		Record ("moreAppsLink", "would open the developer's more-apps page in the store");
	}

	public static void rateUsLink ()
	{
		Record ("rateUsLink", "would open the game's rating page in the store");
	}

	public static void initAnalytics ()
	{
		Record ("initAnalytics", "would start the analytics session");
	}

	public static void closeAnalytics ()
	{
		Record ("closeAnalytics", "would close the analytics session");
	}

	private static void Record (string call, string action)
	{
		LastAction = call;
		Debug.Log ("AGameUtils (stand-in): " + call + ": " + action);
	}
}
