/*
 * Shows the end-of-level dialog. Start hides every control set and panel, then reads the
 * "levelState" preference that LevelManager writes just before it enables this object. On
 * completion it advances the saved level and unlock count; on failure it shows the failure layout.
 * The button handlers added in OnEnable play a sound and raise static events so listeners can
 * reset the game or return to the main menu. Banner and interstitial ad calls run only when the
 * remove-ads preference is not 1.
 */
using UnityEngine;

public class GameOverDialouge : MonoBehaviour {

	public LevelManager lvlMgr;
	public static event System.Action resetGameEvent;
	public static event System.Action MainMenuEvent;

	public DialogButton next;
	public DialogButton restart;
	public DialogButton mainMenu;
	public GameObject levelCompleteText;
	public GameObject levelFailText;
	public GameObject normalControls;
	public GameObject craneControls;
	public GameObject common2d;
	public GameObject nextbtn;

	public GameObject gameOver;
	public GameObject rateUsDilouge;
	public GameObject sound;

	public DialogButton videoButton;
	public GameObject videobtn;
	// Use this for initialization
	void Start () {
	
		// disable all the controlws
		normalControls.SetActive(false);
		craneControls.SetActive(false);
		common2d.SetActive(false);
		gameOver.SetActive(false);
		rateUsDilouge.SetActive(false);
		levelCompleteText.SetActive(false);
		levelFailText.SetActive(false);
		videobtn.SetActive(false);
		// Completion advances the saved level by one. Finishing level 3 stores 4, and
		// UnlockedLevel rises to 4 only when 3 was the highest unlocked, so replaying an earlier
		// level leaves the unlock count alone.
		if(PlayerPrefs.GetString("levelState")=="completed")
		{
			videobtn.SetActive(true);
			int level = PlayerPrefs.GetInt("level");
			int incrementedLevel=level + 1;
			// After level 10 both values wrap to 1, the Next button is hidden, and Restart moves
			// into Next's spot.
			if(level==10)
			{
				nextbtn.SetActive(false);
				restart.transform.localPosition=next.transform.localPosition;
				level=1;
				incrementedLevel=1;
			}


			Debug.Log("incremented level:"+incrementedLevel+" Totoal Unlocked Levels:"+PlayerPrefs.GetInt("UnlockedLevel")+" current Level:"+level);
			PlayerPrefs.SetInt("level",incrementedLevel);
			
			Debug.Log("Setting Level number:"+incrementedLevel);
			
			if(level==PlayerPrefs.GetInt("UnlockedLevel"))
			{
				PlayerPrefs.SetInt("UnlockedLevel",incrementedLevel);
			}
			PlayerPrefs.Save();
			
			levelCompleteText.SetActive(true);
			// Until the player has rated, the rate-us panel replaces the game-over panel when
			// gpcount is even and above zero (2, 4, 6…). The counter is incremented only after
			// that check.
			if (PlayerPrefs.GetString("rateUs") == "rated")
			{
				gameOver.SetActive(true);
			}
			else
			{
				int playcount = PlayerPrefs.GetInt("gpcount",0);
				   if (playcount > 0 && playcount % 2 == 0)
				   {
						rateUsDilouge.SetActive(true);
				   }
				   else
				   {
						gameOver.SetActive(true);
				   }

				PlayerPrefs.SetInt("gpcount", ++playcount);
				   PlayerPrefs.Save();
			}
			next.GetComponent<SpriteRenderer>().enabled=true;
		}
		
		// Failure leaves the saved level unchanged and keeps only Restart, moved to Next's
		// position, and Main Menu.
		if(PlayerPrefs.GetString("levelState")=="falied")
		{
			Debug.Log("gameonver dlg failed");
			gameOver.SetActive(true);
			levelCompleteText.SetActive(false);
			restart.transform.localPosition=next.transform.localPosition;
			levelFailText.SetActive(true);
			nextbtn.SetActive(false);
		}
	}

	void PlayVideo(GameObject obj)
	{
	}
	
	void OnEnable()
	{
		next.TouchDown_Click_Event+=new  System.Action<GameObject>(nextButtonAction);
		restart.TouchDown_Click_Event+=new System.Action<GameObject>(restartButtonAction);
		mainMenu.TouchDown_Click_Event+=new System.Action<GameObject>(mainmeuButtonAction);
		// The video button's handler has an empty body, so pressing it does nothing.
		videoButton.TouchDown_Click_Event+=new System.Action<GameObject>(PlayVideo);		
		//if ads are not Removed
		if (PlayerPrefs.GetInt(GameConstants.remove_Ads_Preference_Tag) != 1)
		{
			Debug.Log("gameover");
			MoPubAds.hideBanner(false);
			MoPubAds.requestInterstitalAd(MoPubAds._interstitialOnGpEndId);
		}
	}
	// Update is called once per frame
	void Update () {
				
	}

	/// <summary>
	/// Start has already stored the following level, so Next only plays the sound and raises
	/// resetGameEvent.
	/// </summary>
	void nextButtonAction(GameObject obj)
	{
		sound.audio.Play();
		if (resetGameEvent != null)
		{
			resetGameEvent();
		}
	}

	void restartButtonAction(GameObject obj)
	{
		if(PlayerPrefs.GetString("levelState")=="completed")
		{
			int level = PlayerPrefs.GetInt("level");
			// Start already advanced the saved level, so restarting after a completion steps it
			// back to replay the level just finished. A saved 4 becomes 3, and a saved 1 (after
			// the level-10 wrap) becomes 10.
			int previousLevel=level - 1;
			if(previousLevel<1)
			{
				previousLevel=10;
			}
			PlayerPrefs.SetInt("level",previousLevel);
			PlayerPrefs.Save();
		}
		sound.audio.Play();
		if (resetGameEvent != null)
		{
			resetGameEvent();
		}
	
	}

	void mainmeuButtonAction(GameObject obj)
	{
		sound.audio.Play();
		if (MainMenuEvent != null)
		{
			MainMenuEvent();
		}
		// if ads are not Removed
		if (PlayerPrefs.GetInt(GameConstants.remove_Ads_Preference_Tag) != 1)
		{
			MoPubAds.hideBanner(false);
		}
	}

	void levelComplete(GameObject obj)
	{
	}
	void OnDisable()
	{
	}


}
