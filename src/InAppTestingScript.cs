/*
 * Test hook: a UI button buys the remove-ads product through the assigned InAppStore and logs the
 * key reported on success.
 */
using UnityEngine;

public class InAppTestingScript : MonoBehaviour
{
	public InAppStore inAppStore;

	// Use this for initialization
	void Start ()
	{
		inAppStore.OnSuccessfullPurchaseListener += OnSuccessfulPurchase;
	}

	public void buttonClicked ()
	{
		Debug.Log ("Button Clicked");
		inAppStore.purchaseInApp (InAppStore.removeAdsProductKey);
	}

	void OnSuccessfulPurchase (string key)
	{
		Debug.Log ("Successfull Purchase Key: " + key);
	}
}
