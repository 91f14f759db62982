/*
 * Switches between two camera setups each time the DialogButton on this object reports TouchDown.
 * In state 0 the cameras array is active. In state 1 cameras2 and the dashboard are active and
 * mainCamera is off. Each press flips the state.
 */
using UnityEngine;

public class CameraSwitcher : MonoBehaviour {

    public GameObject dashboard;
    public GameObject[] cameras;
    public GameObject[] cameras2;
    public Camera mainCamera;
    /// <summary>
    /// Static, so every instance shares one state; Start resets it to 0.
    /// </summary>
    public static int currentIndex = 0;

    // Use this for initialization
    void Start()
    {
        currentIndex = 0;
        // Needs a DialogButton on the same object, otherwise GetComponent returns null here.
        gameObject.GetComponent<DialogButton>().TouchDown_Click_Event +=switchCamera;
    }

    void OnEnable()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }
    void switchCamera(GameObject obj)
    {
        // Turned off before either branch runs; only the branch that returns to state 0 turns it
        // back on.
        mainCamera.enabled = false;
        if ( currentIndex == 0)
        {
            for (int i = 0; i < cameras.Length; i++)
            {
                cameras[i].SetActive(false);

            }

            for (int i = 0; i < cameras2.Length; i++)
            {
                cameras2[i].SetActive(true);

            }

            dashboard.SetActive(true);
            currentIndex = 1;
        }
        else if (currentIndex == 1)
        {
            mainCamera.enabled = true;
            for (int i = 0; i < cameras2.Length; i++)
            {
                cameras2[i].SetActive(false);

            }
            for (int i = 0; i < cameras.Length; i++)
            {
                cameras[i].SetActive(true);


            }

            dashboard.SetActive(false);
            currentIndex = 0;
        }
    }

    void OnDisable()
    {
    }
}
