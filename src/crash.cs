/*
 * On a collision with an object tagged "Cars", writes a "levelState" string to PlayerPrefs and
 * shows gameOverDialouge. Every other collision is ignored.
 */
using UnityEngine;

public class crash : MonoBehaviour {
    public GameObject gameOverDialouge;

	// Use this for initialization
	void Start () {
	
	}
	
    void OnCollisionEnter(Collision collidedObject)
    {
        // Exact tag match; every new contact with such an object writes the state and shows the
        // dialog again.
        if (collidedObject.gameObject.tag == "Cars")
        {
            PlayerPrefs.SetString("levelState", "falied");
            Debug.Log("LevelManager--> CRASH");
            gameOverDialouge.SetActive(true);
        }
        else
        {
            return;
        }
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
