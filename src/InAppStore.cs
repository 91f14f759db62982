/*
 * Bridges game code and the Soomla store. A caller passes a market product key, which is
 * translated to the matching virtual item ID and bought through StoreInventory. Soomla's
 * market-purchase event goes the other way: the item ID is translated back to a product key and
 * passed to OnSuccessfullPurchaseListener. Start subscribes to that event before initializing the
 * store with IStoreImplementation, and OnDestroy removes the subscription.
 */
using UnityEngine;
using System.Collections.Generic;
using Soomla.Store;

public class InAppStore : MonoBehaviour
{
	public const string removeAdsHashKey = "remove_ads";

	public const string inGameCurrency1Key = "curreny_first";
	public const string inGameCurrency2Key = "curreny_second";
	public const string inGameCurrency3Key = "curreny_third";


	public static string removeAdsProductKey = GameConstants.string_Tag_For_InApp_Remove_Ads_Preference;
	public static string currencyPack1Key = "inapp_currency_first";
	public static string currencyPack2Key = "inapp_currency_second";
	public static string currencyPack3Key = "inapp_currency_third";

	public event System.Action<string> OnSuccessfullPurchaseListener;

	void Start ()
	{
		StoreEvents.OnMarketPurchase += OnMarketPurchase;

		SoomlaStore.Initialize (new IStoreImplementation ());
	}

	void OnDestroy ()
	{
		StoreEvents.OnMarketPurchase -= OnMarketPurchase;
	}

	public void purchaseInApp (string value)
	{

		// A key that matches none of the four product keys is ignored, and nothing is bought.
		if (value == removeAdsProductKey) {
			StoreInventory.BuyItem (removeAdsHashKey);
		} else if (value == currencyPack1Key) {
			// in game currency 1
			StoreInventory.BuyItem (inGameCurrency1Key);
		} else if (value == currencyPack2Key) {
			// in game currency 2
			StoreInventory.BuyItem (inGameCurrency2Key);
		} else if (value == currencyPack3Key) {
			// in game currency 3
			StoreInventory.BuyItem (inGameCurrency3Key);
		}
	}
	
	void OnMarketPurchase (PurchasableVirtualItem pvi, string payLoad, Dictionary<string,string> extras)
	{
		if (OnSuccessfullPurchaseListener != null) {
			// Starts as the remove-ads key, so any item ID other than the three currency IDs is
			// reported as removeAdsProductKey.
			string key = removeAdsProductKey;
			if (pvi.ID == inGameCurrency1Key) {
				key = currencyPack1Key;
			} else if (pvi.ID == inGameCurrency2Key) {
				key = currencyPack2Key;
			} else if (pvi.ID == inGameCurrency3Key) {
				key = currencyPack3Key;
			}
			OnSuccessfullPurchaseListener (key);
		}
	}
}
