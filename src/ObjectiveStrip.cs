/*
 * Shows the current level's objective text and handles the strip's hidden state. Start picks the
 * text from the saved "level" number. OnEnable and OnDisable add and remove a handler on
 * LevelObject's static objective-complete event. stipHidden swaps the help object for the ice help
 * when help is flagged as shown.
 */
using UnityEngine;
using System;

public class ObjectiveStrip : MonoBehaviour {

    public TextMesh textMesh;
    public GameObject iceHelp;
    public GameObject craneHelp;

    private bool helpShown = false;
    private GameObject helpObject;
	// Use this for initialization
	void Start () {

        int levelNum = PlayerPrefs.GetInt("level");
        // Level 1 names the red point, levels 2 to 10 use the "Objective:" prefix and levels 11 to
        // 14 drop it. Any other number keeps whatever text the mesh already has.
        switch(levelNum)
        {
            case 1:textMesh.text = "Objective: Go to Red point"; break;
            case 2:textMesh.text = "Objective: Go to Highlighted point"; break;
            case 3:textMesh.text = "Objective: Go to Highlighted point"; break;
            case 4:textMesh.text = "Objective: Go to Highlighted point"; break;
            case 5:textMesh.text = "Objective: Go to Highlighted point"; break;
            case 6:textMesh.text = "Objective: Go to Highlighted point"; break;
            case 7:textMesh.text = "Objective: Go to Highlighted point"; break;
            case 8:textMesh.text = "Objective: Go to Highlighted point"; break;
            case 9:textMesh.text = "Objective: Go to Highlighted point"; break;
            case 10:textMesh.text = "Objective: Go to Highlighted point"; break;
            case 11:textMesh.text = "Go to Highlighted point"; break;
            case 12:textMesh.text = "Go to Highlighted point"; break;
            case 13:textMesh.text = "Go to Highlighted point"; break;
            case 14:textMesh.text = "Go to Highlighted point"; break;
            default:break;
            

        }
	
	}

    void OnEnable()
    {
        LevelObject.Objective_Complete += new Action<GameObject>(showObjecitvieComplete);
    }
	// Update is called once per frame
	void Update () {
	}

    private void showObjecitvieComplete(GameObject objective)
    {
    }

    void OnDisable()
    {
        // Removing a new delegate works because delegates for the same method and instance compare
        // equal.
        LevelObject.Objective_Complete -= new Action<GameObject>(showObjecitvieComplete);
        // Stops the strip's legacy Animation component when the object is turned off.
        animation.Stop();
    }

    public void stipHidden()
    {
        Debug.Log("Objective strip hidden now show help if needed");
        if (helpShown)
        {
            helpObject.SetActive(false);
            iceHelp.SetActive(true);
            helpShown = false;
        }
    }
}
