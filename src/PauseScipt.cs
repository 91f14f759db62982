/*
 * Pauses and resumes play from the DialogButton on the same object. Pausing disables controls,
 * flags GamePlayManager, shows the dialog and sets timeScale to 0. Resuming replays four bus
 * sounds, hides the dialog, turns the controls back on and restores timeScale to 1. gamePaused
 * stops the public PauseGame and ResumeGame from repeating a step, while the button toggles
 * between them.
 */
using System;
using UnityEngine;

public class PauseScipt : MonoBehaviour {


    public GameObject[] bussounds;
    public GameObject pauseDialouge;
   
    public GamePlayManager gamePlayManager;

     public GameObject control;
    bool gamePaused = false; 
   
    // Use this for initialization
    void Start()
    {
        // GetComponent must find a DialogButton here, or this line throws.
        gameObject.GetComponent<DialogButton>().TouchDown_Click_Event += new Action<GameObject>(PauseButtonAction);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void PauseGame()
    {
        if(!gamePaused)
            pauseGame();
    }
    public void ResumeGame()
    {
        if (gamePaused)
            resumeGame();
    }

    void PauseButtonAction(GameObject obj)
    {
        if (!gamePaused)
        {
            pauseGame();
            
        }
        else
        {
            resumeGame();
            
        }
    }

    void pauseGame()
    {
        control.SetActive(false);
        gamePlayManager.gameIsPaued = true;
        showPauseDialouge();
        // timeScale 0 freezes code driven by deltaTime, such as the level countdown.
        Time.timeScale = 0.0F;
        gamePaused = true;

       
    }

    void resumeGame()
    {
        
        bussounds[0].audio.Play();
        bussounds[1].audio.Play();
        bussounds[2].audio.Play();
        bussounds[3].audio.Play();
        pauseDialouge.SetActive(false);
        control.SetActive(true);
        Time.timeScale = 1.0F;
        gamePaused = false;
        gamePlayManager.gameIsPaued = false;
        
    }

    void showPauseDialouge()
    {
        pauseDialouge.SetActive(true);
    }

    void OnDisable()
    {
    }
}
