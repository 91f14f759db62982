/*
 * Drives the level selection screen. Each enable unlocks level 1 on a first play and lets a
 * level button answer only up to the "UnlockedLevel" preference that GameOverDialouge raises.
 * Picking a level plays the click, stores it as "level" and starts gameplay.
 */
using System;
using UnityEngine;

public class LevelSelectionScript : MonoBehaviour {

    public SceneManager sceneManager;
    public DialogButton[] levelButtons;
    public GameObject sound;

    void Awake()
    {
        for (int i = 0; i < levelButtons.Length; i++)
        {
            levelButtons[i].TouchDown_Click_Event += new Action<GameObject>(levelButtonAction);
        }
    }

    void OnEnable()
    {
        if (!PlayerPrefs.HasKey("UnlockedLevel"))
        {
            PlayerPrefs.SetInt("UnlockedLevel", 1);
        }
        for (int i = 0; i < levelButtons.Length; i++)
        {
            levelButtons[i].SetActive(i + 1 <= PlayerPrefs.GetInt("UnlockedLevel"));
        }
    }

    void levelButtonAction(GameObject obj)
    {
        sound.audio.Play();
        PlayerPrefs.SetInt("level", Array.IndexOf(levelButtons, obj.GetComponent<DialogButton>()) + 1);
        PlayerPrefs.Save();
        sceneManager.LoadGamePlay();
    }
}
