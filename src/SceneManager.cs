    /*
     * Switches between the main menu, vehicle selection, level selection and gameplay by turning
     * their root objects on and off. Gameplay and the menu vehicle are rebuilt from prefab
     * objects. Start shows the menu, then subscribes to pause and game-over dialog events for
     * restarting and leaving. Quitting or pausing the app closes analytics, and resuming reopens
     * it.
     */
    using UnityEngine;

public class SceneManager : MonoBehaviour
{


		public GameObject truckposition;
		public GameObject MainMenu;
		public GameObject TruckSelection;
		public GameObject LevelSelection;
		public GameObject GamePlay;
		public GameObject TRUCKMAIN;


    public Object GamePlayObject;
    public Object TRUCK;

	void OnApplicationQuit()
	{
		Debug.Log ("   *****   Unity3D :     OnApplicationQuit()    called");
		AGameUtils.closeAnalytics ();

	}

	void OnApplicationPause(bool pauseStatus)
	{
		if(pauseStatus)
		{
			AGameUtils.closeAnalytics();
		}else{
			AGameUtils.initAnalytics();
		}
	}

    void Start()
    {
      	// LoadMainMenu calls GamePlay.SetActive, so GamePlay must be assigned before the first
      	// frame.
      	LoadMainMenu();
		PauseDialouge.resetGameEvent+=resetGameScene ;
		PauseDialouge.MainMenuEvent+=LoadMainMenu ;
		
		GameOverDialouge.resetGameEvent+=resetGameScene ;
		GameOverDialouge.MainMenuEvent+=LoadLevelSelection ;

    }

    void Update()
    {
    }

	public void resetGameScene()
	{
			// Each restart throws away the old gameplay root, so nothing from the last run carries
			// over.
			Destroy (GamePlay);

		// The as cast gives null if GamePlayObject is not a GameObject, and the next line would
		// then throw.
		GamePlay = Instantiate (GamePlayObject) as GameObject;
		GamePlay.SetActive (true);
	}

	public void LoadMainMenu()
	{
			MainMenu.SetActive(true);
			TruckSelection.SetActive(false);
			LevelSelection.SetActive(false);
			GamePlay.SetActive(false);
          
		// The menu vehicle is rebuilt on every menu load, placed at truckposition and parented to
		// MainMenu so it hides with the menu.
		Destroy (TRUCKMAIN);
		TRUCKMAIN = Instantiate (TRUCK) as GameObject;
		TRUCKMAIN.SetActive (true);

		TRUCKMAIN.transform.position = truckposition.transform.position;
		TRUCKMAIN.transform.SetParent (MainMenu.transform);
	 
			
	}



	public void LoadTruckSelection()
	{
		MainMenu.SetActive(false);
		LevelSelection.SetActive(false);
		TruckSelection.SetActive(true);

	}

	public void LoadLevelSelection()
	{
		MainMenu.SetActive(false);
		TruckSelection.SetActive(false);
		LevelSelection.SetActive(true);

		GamePlay.SetActive(false);

	}

	public void LoadGamePlay()
	{
		MainMenu.SetActive(false);
		TruckSelection.SetActive(false);
		LevelSelection.SetActive(false);
			resetGameScene();
	}





}
