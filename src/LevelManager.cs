/*
 * Owns the levels, which are its direct children. Start hides them all and activates the one
 * stored under the one-based "level" preference. For levels after the first, the truck takes the
 * pose of the previous level's third child. A moment later, once the level's Start has collected its
 * objectives, setArrow points the arrow at the first one. Completion and failure both store a levelState string
 * and then enable the game-over dialog, which reads that string in its Start.
 */
using UnityEngine;
/// <summary>
/// this case will only work for linear games.
/// </summary>
public class LevelManager : MonoBehaviour {
	public EveryplayThumbnailPool thumbnailPool;
public GameObject[] levels;
public Texture2D[] tumbNail;
public GameObject gameOverDialouge;
public VehicleControl driveScript ;
public Arrow arrowScript;
public GameObject truck;

	GameObject currentLevel;

	// Use this for initialization
	void Start () {

		if (PlayerPrefs.GetInt(GameConstants.remove_Ads_Preference_Tag) != 1)
		{
			MoPubAds.hideBanner(true);
		} 

		levels =new GameObject[transform.childCount];

		for(int i=0;i<transform.childCount;i++)
		{
			levels[i]=transform.GetChild (i).gameObject;
			levels[i].SetActive(false);
		}

		
			ActivateCurrentLevel();
		Invoke ("setArrow", 0.1f);
	}
	void OnEnable()
	{
		Debug.Log ("enabled called");
		Level.levelCompletedEvent += new System.Action<GameObject>(levelComplete);
	}

	void ActivateCurrentLevel()
	{

		int currentLevelNumber=PlayerPrefs.GetInt("level");
		
		
		
		// Requires a stored level from 1 to the number of children; level 3 uses index 2.
		currentLevel = levels[currentLevelNumber-1];
		
		currentLevel.SetActive (true);
		
		//if it is second-level or morethan that 
		if(currentLevelNumber != 1 )
		{
			GameObject previousLevel=levels[currentLevelNumber-2];
			Debug.Log("activating level number:"+currentLevelNumber);
			
			
			// The previous level's child at index 2 serves as its end point, so level 3 starts
			// where level 2 ended. Position is copied in local space and rotation in world space.
			truck.transform.localPosition =previousLevel.transform.GetChild(2).gameObject.transform.localPosition;
			truck.transform.rotation =previousLevel.transform.GetChild(2).gameObject.transform.rotation;


		}
		
		
	}
	
	void setArrow()
	{
		// Needs currentLevel set by ActivateCurrentLevel, and the Level's objectives filled by its
		// own Start.
		arrowScript.target =currentLevel.GetComponent<Level> ().objectives[0].transform;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void objectiveTriggerCallBack(GameObject obj)
	{
		Debug.Log("LevelManager --> objectiveTriggerCallBack() - objective Name "+obj.name);

	}

	void ObjectiveCompletedCallBack(GameObject obj)
	{
		Debug.Log("LevelManager --> ObjectiveCompletedCallBack() - objective Name "+obj.name);
	

	}

	public void levelComplete(GameObject obj)
	{//show dilouge
		LevelEnded ();
		// levelState must be written before the dialog is enabled, because the dialog's Start
		// reads it.
		PlayerPrefs.SetString("levelState","completed");
		Debug.Log("LevelManager--> levelComplete");
		gameOverDialouge.SetActive(true);
	}


	public void levelFailed(GameObject obj)
	{
		LevelEnded ();
		PlayerPrefs.SetString ("levelState", "falied");
		Debug.Log ("LevelManager--> failed");
		gameOverDialouge.SetActive (true);
	}



	void LevelEnded()
	{
	}

	void OnDisable()
	{
		Level.levelCompletedEvent -= new System.Action<GameObject>(levelComplete);
	}

	public GameObject getCurrentLevel()
	{
		return currentLevel;

	}
}
