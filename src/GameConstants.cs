/*
 * Names and values shared by the game's scripts: the PlayerPrefs key of the remove-ads flag, the
 * store's product id for ad removal and the lives left in the current level.
 */
using UnityEngine;

public class GameConstants {

	public const string remove_Ads_Preference_Tag = "removeAds";
	public const string string_Tag_For_InApp_Remove_Ads_Preference = "inapp_remove_ads";

	// LevelTime sets it to 5 at the start of a level and VehicleControl takes one per hit.
	public static int life = 5;
}
