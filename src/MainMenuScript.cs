/*
 * Drives the main menu. Awake wires the five button handlers and Start listens for successful
 * purchases. OnEnable shows a top-left banner and requests an interstitial unless the saved
 * remove-ads flag is 1. Buying ad removal sets that flag, saves it, destroys the banner and hides
 * the button, so later visits skip ads. Holding Escape opens the exit dialog.
 */
using System;
using UnityEngine;

public class MainMenuScript : MonoBehaviour {

    public SceneManager sceneManager;
    public InAppStore inappStore;
    public DialogButton playButton;
    public DialogButton feedback;
    public DialogButton moreApps;
    public DialogButton removeAds;
    public DialogButton restore;
    public GameObject sound;
    public ExitDialouge exitDialouge;

	// Use this for initialization
	void Awake () {
        registerEvents();

	}

    void Start()
    {
        inappStore.OnSuccessfullPurchaseListener += new Action<string>(StoreSuccessfullEventListener);
    }

    void OnEnable()
    {
        // PlayerPrefs.GetInt returns 0 for a missing key, so a fresh install counts as ads not
        // removed and keeps the button.
        if (PlayerPrefs.GetInt(GameConstants.remove_Ads_Preference_Tag) == 1)
        {
            removeAds.gameObject.SetActive(false);
        }
        
        if (PlayerPrefs.GetInt(GameConstants.remove_Ads_Preference_Tag) != 1)
        {
            MoPubAds.createBanner(MoPubAds._bannerAdUnitId, MoPubAdPosition.TopLeft);
            // hideBanner with false makes the banner just created visible.
            MoPubAds.hideBanner(false);

            MoPubAds.requestInterstitalAd(MoPubAds._interstitialOnStartId);

        }
    }
	
	// Update is called once per frame
	void Update () {
        // GetKey is true on every frame the key is held, so Show runs repeatedly while Escape
        // stays down.
        if (Input.GetKey(KeyCode.Escape))
        {
            exitDialouge.Show();
        }
	}

    void playButtonAction(GameObject gameObject)
    {
        // sound.audio is the legacy shortcut to the object's AudioSource; each handler plays it as
        // a click.
        sound.audio.Play();
        Debug.Log("Play Button Hit");
        sceneManager.LoadTruckSelection();
    }

    void feedbackButtonAction(GameObject gameObject)
    {
        sound.audio.Play();
        AGameUtils.SendFeedbackMail();
    }
    void moreappsButtonAction(GameObject gameObject)
    {
        sound.audio.Play();
        AGameUtils.moreAppsLink();
    }
    void removeadsButtonAction(GameObject gameObject)
    {
        sound.audio.Play();
        // The purchase starts only while the flag is 0; once it is 1, the press just plays the
        // click.
        if (PlayerPrefs.GetInt(GameConstants.remove_Ads_Preference_Tag) == 0)
        {
            Debug.Log("Remove Ads called");
            inappStore.purchaseInApp(InAppStore.removeAdsProductKey);
        }
    }
    void restoreButtonAction(GameObject gameObject)
    {
        sound.audio.Play();
    }

    void OnDisable()
    {
        
    }

    private void registerEvents()
    {
        Debug.Log("registerEvents");
        playButton.TouchDown_Click_Event += new Action<GameObject>(playButtonAction);
        feedback.TouchDown_Click_Event += new Action<GameObject>(feedbackButtonAction);
        moreApps.TouchDown_Click_Event += new Action<GameObject>(moreappsButtonAction);
        removeAds.TouchDown_Click_Event += new Action<GameObject>(removeadsButtonAction);
        restore.TouchDown_Click_Event += new Action<GameObject>(restoreButtonAction);
    }

    private void removeEvents()
    {
        Debug.Log("removeEvents");
        playButton.TouchDown_Click_Event -= new Action<GameObject>(playButtonAction);
        feedback.TouchDown_Click_Event -= new Action<GameObject>(feedbackButtonAction);
        moreApps.TouchDown_Click_Event -= new Action<GameObject>(moreappsButtonAction);
        removeAds.TouchDown_Click_Event -= new Action<GameObject>(removeadsButtonAction);
        restore.TouchDown_Click_Event -= new Action<GameObject>(restoreButtonAction);
    }

    public void restore_OnClickListener(GameObject sender)
    {
    }

    /// <summary>
    /// Runs for any successful purchase, whatever sku_Id holds. Save writes the flag to storage at
    /// once instead of waiting for quit.
    /// </summary>
    public void StoreSuccessfullEventListener(string sku_Id)
    {
        Debug.Log("StoreSuccessfullEventListener" + PlayerPrefs.GetInt(GameConstants.remove_Ads_Preference_Tag));
        PlayerPrefs.SetInt(GameConstants.remove_Ads_Preference_Tag, 1);
        PlayerPrefs.Save();
        MoPubAds.destroyBanner();
        removeAds.gameObject.SetActive(false);
    }
}
