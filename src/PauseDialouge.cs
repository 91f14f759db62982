/*
 * Runs the pause dialog. Enabling it silences four bus sounds and the truck sound, and its three
 * buttons resume play, restart or leave for the main menu. Each button first calls
 * PauseScipt.ResumeGame to hide the dialog and restore time. The restart and main-menu paths then
 * raise static events for other code to act on.
 */
using System;
using UnityEngine;

public class PauseDialouge : MonoBehaviour {

    public PauseScipt pauseScript;
    public GameObject trucksound;
    public GameObject[] bussounds;
    public GameObject control;
    public DialogButton resumeButton;
    public DialogButton restart;
    public DialogButton mainMenu;
    public GameObject sound;


    public static event Action resetGameEvent;
    public static event Action MainMenuEvent;
    void OnEnable()
    {
        
        // bussounds must hold at least four entries, or these index lookups throw.
        bussounds[0].audio.Stop();
        bussounds[1].audio.Stop();
        bussounds[2].audio.Stop();
        bussounds[3].audio.Stop();
        trucksound.audio.Stop();
    }

    void Start()
    {
        
         resumeButton.TouchDown_Click_Event += new Action<GameObject>(resumeButtonAction);
         restart.TouchDown_Click_Event += new Action<GameObject>(restartButtonAction);
         mainMenu.TouchDown_Click_Event += new Action<GameObject>(mainmeuButtonAction);
        
    }

	// Update is called once per frame
	void Update () {
	    
	}

    void resumeButtonAction(GameObject obj)
    {
        bussounds[0].audio.Play();
        bussounds[1].audio.Play();
        bussounds[2].audio.Play();
        bussounds[3].audio.Play();
        control.SetActive(true);
        trucksound.audio.Play();
        sound.audio.Play();
        pauseScript.ResumeGame();
    }

    void restartButtonAction(GameObject obj)
    {
        trucksound.audio.Play();
        sound.audio.Play();
        pauseScript.ResumeGame();
        if (resetGameEvent != null)
            resetGameEvent();
    }

    void mainmeuButtonAction(GameObject obj)
    {
        sound.audio.Play();
        // The banner is shown again only when ads have not been removed.
        if (PlayerPrefs.GetInt(GameConstants.remove_Ads_Preference_Tag) != 1)
        {
            MoPubAds.hideBanner(false);
        }
        pauseScript.ResumeGame();
        if (MainMenuEvent != null)
            MainMenuEvent();
    }

    void OnDisable()
    {
    }
}
