// Stand-in for the MoPub ads plugin (not the real plugin): only the members the game's scripts
// call, written from those calls. No ad is shown or requested; the banner's state and the
// interstitial requests are kept in public static properties and each call is logged.
using UnityEngine;

public enum MoPubAdPosition
{
	TopLeft,
	TopCenter,
	TopRight,
	Centered,
	BottomLeft,
	BottomCenter,
	BottomRight
}

public static class MoPubAds
{
	// Placeholder ad-unit ids.
	public static string _bannerAdUnitId = "banner-ad-unit";
	public static string _interstitialOnStartId = "interstitial-on-start-ad-unit";
	public static string _interstitialOnGpEndId = "interstitial-on-gameplay-end-ad-unit";

	/// <summary>True from createBanner until destroyBanner.</summary>
	public static bool BannerCreated { get; set; }

	/// <summary>True while a created banner is shown.</summary>
	public static bool BannerVisible { get; set; }

	/// <summary>The ad unit of the created banner, or null.</summary>
	public static string BannerAdUnitId { get; set; }

	public static MoPubAdPosition BannerPosition { get; set; }

	/// <summary>The ad unit of the last interstitial request, or null.</summary>
	public static string LastInterstitial { get; set; }

	/// <summary>How many interstitials were requested.</summary>
	public static int InterstitialRequests { get; set; }

	public static void createBanner (string adUnitId, MoPubAdPosition position)
	{
		BannerCreated = true;
		BannerVisible = true;
		BannerAdUnitId = adUnitId;
		BannerPosition = position;
		Debug.Log ("MoPubAds (stand-in): createBanner " + adUnitId + " at " + position);
	}

	public static void hideBanner (bool shouldHide)
	{
		if (!BannerCreated) {
			Debug.Log ("MoPubAds (stand-in): hideBanner(" + shouldHide + ") with no banner created");
			return;
		}
		BannerVisible = !shouldHide;
		Debug.Log ("MoPubAds (stand-in): banner " + (shouldHide ? "hidden" : "shown"));
	}

	public static void destroyBanner ()
	{
		BannerCreated = false;
		BannerVisible = false;
		BannerAdUnitId = null;
		Debug.Log ("MoPubAds (stand-in): destroyBanner");
	}

	public static void requestInterstitalAd (string adUnitId)
	{
		LastInterstitial = adUnitId;
		InterstitialRequests++;
		Debug.Log ("MoPubAds (stand-in): requestInterstitalAd " + adUnitId);
	}
}
