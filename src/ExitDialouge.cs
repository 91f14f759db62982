/*
 * Runs the exit dialog the main menu shows on Escape. Yes plays the click and quits the game,
 * No plays the click and hides the dialog again.
 */
using System;
using UnityEngine;

public class ExitDialouge : MonoBehaviour {

    public DialogButton yesButton;
    public DialogButton noButton;
    public GameObject sound;

    void Start()
    {
        yesButton.TouchDown_Click_Event += new Action<GameObject>(yesButtonAction);
        noButton.TouchDown_Click_Event += new Action<GameObject>(noButtonAction);
    }

    public void Show()
    {
        gameObject.SetActive(true);
    }

    void yesButtonAction(GameObject obj)
    {
        sound.audio.Play();
        Application.Quit();
    }

    void noButtonAction(GameObject obj)
    {
        sound.audio.Play();
        gameObject.SetActive(false);
    }
}
