using UnityEngine;

public class levelfail : MonoBehaviour {
    public LevelManager levels;

	// Use this for initialization
	void Start () {
	
	}

    void OnEnable()
    {
        levels.levelFailed(gameObject);
    }
	
	// Update is called once per frame
    void Update()
    {
    }
}
