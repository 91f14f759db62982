/*
 * Runs the in-level truck HUD: it activates the truck chosen in PlayerPrefs and turns mouse or
 * touch raycasts through HudCamera into race, brake, nitro, gear, pause and light commands on
 * VehicleControl. It also counts down a time bar that sets earnings and can end the level. Public
 * methods such as consumeLife, showProgressBar and progressbarFinished drive lives and objectives
 * from outside Update. iTween chains the dialog slides by naming follow-up methods in oncomplete,
 * so renaming those methods breaks the chain silently. Time-up, running out of lives and reaching
 * an end point write Earning, Time and GameOver to PlayerPrefs before loading the Game Over scene.
 */
using UnityEngine;

public class HudCameraScript : MonoBehaviour
{
	public Camera HudCamera;
	public GameObject pauseButton;
	public GameObject lightButton;
	public GameObject raceButton;
	public GameObject breakButton;
	public GameObject gearButton;
	public GameObject nitroButton;
	public GameObject timeBar;
	public GameObject progressBar;
	public GameObject lifesNumber;
	public GameObject objectiveDialog;
	public GameObject objectiveText;
	public GameObject levelStrip;
	public GameObject insideView;
	public GameObject outsideView;
	public GameObject pauseMenu;
	public GameObject pauseMainMenuButton;
	public GameObject pauseRestartButton;
	public GameObject pauseResumeButton;
	
	public GameObject hudObj;
	public GameObject SOUNDS;
	public GameObject checkListDialog;
	/// <summary>
	/// Captured in Start so the checklist slides to fixed heights measured from its starting y, 5
	/// above to show and 5 below to hide, rather than from wherever it currently is.
	/// </summary>
	Vector3 checkListDialogOldPosition;
	public GameObject objectiveCheck;
	//level details
	public static float outsideCamHeight = 2;
	/// <summary>
	/// Read from the PlayerPrefs key Truck in Start. Only values 1 to 4 pick and activate a truck;
	/// any other value leaves Truck at its Inspector value.
	/// </summary>
	private int selectedTruck = 1;
	public GameObject Truck,Truck1,Truck2,Truck3,Truck4;
	public GameObject TruckLights1,TruckLights2,TruckLights3,TruckLights4;
	public GameObject SelectedTruckLights;
	public GameObject OutSideCamera;
	public GameObject mapCamera;
	public bool insideCamera = true;
	/// <summary>
	/// Gear state copied into vControl.hudSpeed when race or nitro is pressed: 1 drives forward and
	/// -1 reverses.
	/// </summary>
	public float direction = 1;
	public bool isPause = false;
	public bool gameOver = false;
	
	/// <summary>
	/// mytime holds the remaining seconds and is counted down in gameCalculation. totalTime is the
	/// full allowance, and timeBarValue is roughly their ratio, used as the time bar's x scale.
	/// </summary>
	public float mytime;
	public float timeBarValue;
	public float totalTime;
	public int lifes;
	public int earning;
	public bool startPosition=false;
	public bool endPosition=false;
	public bool gasStation=false;
	public bool repairShop=false;
	public bool sleepStation=false;
	/// <summary>
	/// 0 means headlights off and 1 means on; lightFunction flips between the two.
	/// </summary>
	private int isLightOn=0;
	
	
	public AudioClip hornClip;
	public AudioClip breakClip;
	public AudioClip busStartClip;
	public AudioClip busSoundClip;
	public AudioClip crashSoundClip;
	public AudioClip lightSoundClip;
	public AudioClip bumpClip;
	public AudioClip ringCollectionClip;
	
	
	public AudioSource mAudioSource;
	private AudioSource mAudioSource1;  
	private AudioSource mAudioSource2;   
	/// <summary>
	/// Lets pauseFunction hide the checklist only when it was shown.
	/// </summary>
	private bool checkListDialogeShown=false;
	
	public VehicleControl vControl;

	private bool isBrakeApplied;
	private bool raceIsOn;
	private	RaycastHit hit;
	private Ray myRay;
	private Ray ray;

	private Touch touch;
	private GameObject lifeAndTimeBar;

	/// <summary>
	/// Makes one crash cost one life. consumeLife clears it, and it is set again when the life
	/// pulse tween finishes, on resume, or at once in Level_0.
	/// </summary>
	private bool consumeLifeFlag;
	private float timebarOffsetx;
	private bool loadNextLevelAfterDelay;
	private double delayTimer;
	/// <summary>
	/// Remembers whether the outside camera was active when truckStartAnimation hid it, so
	/// enableStartObjects(true) brings it back only in that case.
	/// </summary>
	private bool outSideCamera;
	/// <summary>
	/// Holds the trigger object whose progress bar is running. While it is non-null,
	/// showProgressBar ignores new triggers.
	/// </summary>
	private GameObject hitObject;


	void OnApplicationQuit(){

		Debug.Log ("   *****   Unity3D :     OnApplicationQuit()    called");

	}

	void Awake(){
	
	}
	
	void Start ()
	{
		
		Debug.Log ("hudcamera");
		Debug.Log ("Hud Camera Script");
		// The bar's scale at load is the starting fraction; gameCalculation replaces it once the
		// countdown runs.
		timeBarValue = timeBar.transform.localScale.x;
		checkListDialogOldPosition = checkListDialog.transform.position;
		Debug.Log ("Time Bar value " + timeBarValue);

		
		consumeLifeFlag = true;
		gameOver = false;
		selectedTruck = PlayerPrefs.GetInt ("Truck");
		if (selectedTruck == 1)
		{
			Truck1.SetActive(true);
			Truck = Truck1;
		}
		else if (selectedTruck == 2)
		{
			Truck2.SetActive(true);
			Truck = Truck2;
		}
		else if (selectedTruck == 3)
		{
			Truck3.SetActive(true);
			Truck = Truck3;
		}
		else if (selectedTruck == 4) {
			Truck4.SetActive(true);
			Truck = Truck4;
		}
		Debug.Log (Truck.name);
		
		// mAudioSource2 carries the one-shot effects from the play methods below, and stopHorn
		// stops it.
		mAudioSource2 =Truck.AddComponent<AudioSource> ();
		mAudioSource = Truck.AddComponent<AudioSource> ();
		
		vControl = Truck.transform.GetComponent<VehicleControl> ();
	
		// The level number is appended to the sprite path, so level 3 loads the sprite named l3.
		levelStrip.GetComponent<SpriteRenderer>().sprite = (Sprite)Resources.Load("2D/LevelSelection/Levels Text/l"+PlayerPrefs.GetInt("level"), typeof(Sprite));
		// Two delayed tweens make the strip pop in and out: the first slides to x 0 between 1 s
		// and 2 s, the second slides to x -8 between 2 s and 3 s.
		iTween.MoveTo (levelStrip, iTween.Hash ("x", 0f, "easeType", iTween.EaseType.easeOutBack, "loopType", iTween.LoopType.none, "time", 1f, "delay", 1f));
		iTween.MoveTo (levelStrip, iTween.Hash ("x", -8f, "easeType", iTween.EaseType.easeInBack, "loopType", iTween.LoopType.none, "time", 1f, "delay", 2f));
		lifeAndTimeBar = GameObject.Find ("life and time");
	
		// gameCalculation counts down only while this bar is active, so hiding it in Level_0 also
		// stops the clock there.
		if (Application.loadedLevelName == "Level_0") {
			lifeAndTimeBar.SetActive(false);
			

		}

	}
	
	void Update ()
	{
		loadNextLevelAfterDelay = false;
		gameCalculation ();
		if (loadNextLevelAfterDelay) {
			// This runs only on frames where the flag is still true after gameCalculation. Each
			// such frame adds 0.1 plus the frame time, so at 60 fps about 0.117 per frame reaches
			// 10 in roughly 86 frames.
			delayTimer +=0.1+Time.deltaTime;

		}

		if (delayTimer >= 10) {
			Debug.Log ("Load Game Over");
			Application.LoadLevel("Game Over");
		}
		
		// In the Windows editor the mouse acts as a single touch. Holding button 0 calls
		// touchBegainFunctions every frame, and on release the last held ray is cast again for
		// touchEndFunctions.
		if (Application.platform == RuntimePlatform.WindowsEditor)
		{
			
			if (Input.GetMouseButton(0))
			{
				ray = HudCamera.ScreenPointToRay(Input.mousePosition);
				if (Physics.Raycast(ray, out hit))
				{
					touchBegainFunctions(hit);
				}
			}
			
			if (Input.GetMouseButtonUp(0))
			{
				if (Physics.Raycast(ray, out hit))
				{
					touchEndFunctions(hit);
				}
			}
			
		}
		else
		{
			// Each touch is handled separately, and a touch whose ray hits no collider is skipped
			// in every phase.
			for (int i = 0; i < Input.touchCount; i++)
			{
				
				touch = Input.GetTouch(i);
				ray = HudCamera.ScreenPointToRay(touch.position);
				if (Physics.Raycast(ray, out hit))
				{			
					if (touch.phase == TouchPhase.Began)
					{
						touchBegainFunctions(hit);
						
						// On touch devices, pause and light react when a touch begins. In the
						// editor they react on mouse release, in the block below. Both paths skip
						// them while paused.
						if(isPause == false)
						{
							BtnFunctions(hit);
							
						}
					}

					if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
					{
						touchEndFunctions(hit);
					}
				}
			}
		}
		
		if (Application.platform == RuntimePlatform.WindowsEditor)
		{
			myRay = HudCamera.ScreenPointToRay(Input.mousePosition);

			if (Physics.Raycast(myRay, out hit))
				
			{

				if (Input.GetMouseButtonUp(0))
				{

					if (isPause == false)
					{

						BtnFunctions(hit);
						
					}
					
				}	
				
			}
			
		}
		
		// timeBarValue is the bar's x scale, so 1 shows it full and 0.5 shows it half.
		timeBar.transform.localScale = new Vector3 (timeBarValue, 1, 1);
		
		// For example, lifes 3 shows " x 3".
		lifesNumber.transform.GetComponent<TextMesh> ().text = " x " + lifes;
		
	}
	/// <summary>
	/// Press handling. Race sets hudSpeed to the current gear and brake sets hudBrake. Nitro sets
	/// both speed and nitro and swaps the button sprite. Each button is tested separately against
	/// the hit collider's GameObject.
	/// </summary>
	void touchBegainFunctions(RaycastHit mhit)
	{

		if (mhit.collider.gameObject == raceButton.gameObject)
		{

			Debug.Log ("race");
			raceIsOn = true;
			vControl.hudSpeed=direction;
			
		}

		if (mhit.collider.gameObject == breakButton.gameObject)
		{
			raceIsOn = false;
			vControl.hudBrake=true;
			
		}
		
	
		if (mhit.collider.gameObject == nitroButton.gameObject)
		{
			vControl.hudSpeed=direction;
			vControl.hudNitro=true;
			nitroButton.GetComponent<SpriteRenderer>().sprite = (Sprite)Resources.Load ("2D/GamePlay/nos2", typeof(Sprite));

		}
		

	}

	/// <summary>
	/// Release handling resets every control input and button sprite, whichever collider was hit.
	/// Only the gear button changes state here.
	/// </summary>
	void touchEndFunctions(RaycastHit mhit){

		Debug.Log ("touch end function");
		raceIsOn = false;
		if (mhit.collider.gameObject == gearButton.gameObject) {
			
			// Gear cycle: 0 or -1 goes to 1 and 1 goes to -1, so each release on the gear button
			// alternates forward and reverse.
			if (direction==0) {
				gearButton.GetComponent<SpriteRenderer>().sprite = (Sprite)Resources.Load ("2D/GamePlay/Gear1", typeof(Sprite));
				direction=1;	
			} else if(direction==1) {
				gearButton.GetComponent<SpriteRenderer>().sprite = (Sprite)Resources.Load ("2D/GamePlay/gear-2", typeof(Sprite));
				direction=-1;	
			}else if(direction==-1) {
				gearButton.GetComponent<SpriteRenderer>().sprite = (Sprite)Resources.Load ("2D/GamePlay/Gear1", typeof(Sprite));
				direction=1;	
			}

		}
		raceButton.GetComponent<SpriteRenderer>().sprite = (Sprite)Resources.Load ("2D/GamePlay/Race", typeof(Sprite));
		breakButton.GetComponent<SpriteRenderer>().sprite = (Sprite)Resources.Load ("2D/GamePlay/Break", typeof(Sprite));
		nitroButton.GetComponent<SpriteRenderer>().sprite = (Sprite)Resources.Load ("2D/GamePlay/nos1", typeof(Sprite));
		
		vControl.hudSpeed=0;
		vControl.hudNitro=false;
		vControl.hudBrake=false;
		// Lets the next playBreakSound play again.
		isBrakeApplied = false;
	}
	void BtnFunctions (RaycastHit mhit)
	{
		if (mhit.collider.gameObject == pauseButton.gameObject)
		{
			// The brake is applied before pausing, and resumeFunction releases it.
			vControl.hudBrake=true;
			pauseFunction ();
			Debug.Log ("Paused With Leadbolt interstitial ");
		}
		
		if (mhit.collider.gameObject == lightButton.gameObject)
		{
			lightFunction();
		}
		
	}
	
	/// <summary>
	/// Called from Update every frame: advances the countdown, checks the end conditions, picks
	/// earnings and ramps the engine pitch.
	/// </summary>
	public void gameCalculation ()
	{
		if (isPause == false && lifeAndTimeBar != null) {
			if (lifeAndTimeBar && lifeAndTimeBar.activeSelf) {
				mytime -= Time.deltaTime;
				
				if (!gameOver) {
					// Example: totalTime 120 and mytime 60 give about 0.5. Subtracting deltaTime
					// again puts the bar one frame ahead of the clock, and once gameOver is set
					// the bar keeps its last value.
					timeBarValue = (mytime - Time.deltaTime) / totalTime;
					
				}
			}
		}
		// Both end checks run every frame, even while paused or with the bar hidden, and write
		// zero earnings and time. lifes must therefore start above zero, or the level ends on its
		// first frame.
		if (timeBarValue <= 0) {
			gameOver = true;
			PlayerPrefs.SetInt ("Earning", 0);
			PlayerPrefs.SetInt ("Time", 0);
			PlayerPrefs.SetString ("GameOver", "TimeUp");
			Application.LoadLevel ("Game Over");
		}
		
		if (lifes <= 0) {
			gameOver = true;
			PlayerPrefs.SetInt ("Earning", 0);
			PlayerPrefs.SetInt ("Time", 0);
			PlayerPrefs.SetString ("GameOver", "Crash");
			Application.LoadLevel ("Game Over");
		}
		
		// Earnings by remaining fraction: above 0.8 gives 200, 0.5 to 0.8 gives 150, 0.3 to 0.5
		// gives 120, and 0 to 0.3 gives 90. Later checks win at the boundaries, so 0.5 gives 120
		// and 0.3 gives 90. A negative value leaves earning unchanged.
		if (timeBarValue <= 0.8f && timeBarValue >= 0.5f) {
			earning = 150;
		}
		if (timeBarValue <= 0.5f && timeBarValue >= 0.3f) {
			earning = 120;
		}
		if (timeBarValue <= 0.3f && timeBarValue >= 0.0f) {
			
			earning = 90;
		} else if (timeBarValue>0.8f) {
			earning=200;
		}

		// Pitch rises by 0.01 per frame while racing, to just over 3, and falls back to about 1
		// otherwise. Going from 1 to 3 takes about 200 frames.
		if (raceIsOn && Truck.audio.pitch <= 3) {
			Truck.audio.pitch += 0.01f;
		}
	
		if (!raceIsOn && Truck.audio.pitch>1.0f) {
			Truck.audio.pitch -= 0.01f;
		}
	}

	public void setPrefrences()  //used in animate to truck function
	{
		PlayerPrefs.SetInt ("Earning", earning);
		// Both values are truncated before subtracting, so totalTime 120 and mytime 45.7 store 120
		// - 45 = 75 seconds used.
		int secondsInt = (int)totalTime - (int)mytime;
		PlayerPrefs.SetInt ("Time", secondsInt);
		
		PlayerPrefs.SetString ("GameOver", "LevelComplete");
		Application.LoadLevel ("Game Over");
		
	}


	public void loadNextLevel(){
		Application.LoadLevel ("Game Over");
	}

	public void truckStartAnimation()
	{
		Debug.Log ("Start Animation of Truck");
		// This must be read before enableStartObjects(false) hides the camera, because that call
		// relies on it to decide whether to touch the camera.
		outSideCamera = OutSideCamera.activeSelf;

		enableStartObjects (false);

	}

	public void enableStartObjects(bool enable)
	{
		Truck.SetActive(enable);
		if(outSideCamera)
		OutSideCamera.SetActive(enable);
		hudObj.SetActive(enable);
	}

	/// <summary>
	/// Hides the cameras, HUD and all four trucks, then records a completed level through
	/// setPrefrences, which loads Game Over.
	/// </summary>
	public void animate2Truck (){
		OutSideCamera.SetActive(false);
		insideView.SetActive(false);
		outsideView.SetActive(false);
		insideCamera = false;
		HudCamera.enabled=false;
		hudObj.SetActive(false);

		Truck1.SetActive(false);
		Truck2.SetActive(false);
		Truck3.SetActive(false);
		Truck4.SetActive(false);
		
		setPrefrences();
	}
	
	public void playHorn()
	{
		mAudioSource2.PlayOneShot(hornClip);
	}

	public void playCrashSound()
	{
		mAudioSource2.PlayOneShot(crashSoundClip);
	}
	
	public void playLightSound()
	{
		mAudioSource2.PlayOneShot(lightSoundClip);
	}
	
	public void playRingCollectionSound()
	{
		mAudioSource2.PlayOneShot(ringCollectionClip);
	}
	
	public void stopHorn()
	{
		mAudioSource2.Stop();
	}
	
	/// <summary>
	/// Loops busSoundClip on the truck's own AudioSource. pauseFunction stops it and resumeFunction
	/// plays it again.
	/// </summary>
	public void playBusStart()
	{
		Truck.audio.clip = busSoundClip;
		Truck.audio.loop = true;
		Truck.audio.Play();
	}
	
	public void playBreakSound()
	{
		// Plays the brake sound once per press; touchEndFunctions clears isBrakeApplied.
		if(isBrakeApplied)
		{
			return;
		}
		isBrakeApplied = true;

		mAudioSource2.PlayOneShot(breakClip);
	}
	
	public void playBusSound()
	{
		Truck.audio.Play();
	}
	
	public void stopBusSound()
	{
		Truck.audio.Stop();
	}

	/// <summary>
	/// While consumeLifeFlag is false, further crashes are ignored. The four tweens pulse the lives
	/// counter between scales 0.2 and 0.1 over 1.2 s, and the last one calls setConsumeLifeFlag to
	/// re-arm it.
	/// </summary>
	public  void consumeLife()
	{
		if (consumeLifeFlag) {
			
			playCrashSound ();
			lifes--;
			consumeLifeFlag = false;	
			iTween.ScaleTo (lifesNumber, iTween.Hash ("x", 0.2f, "y", 0.2f, "easeType", iTween.EaseType.easeInBack, "loopType", iTween.LoopType.none, "time", 0.3f));
			iTween.ScaleTo (lifesNumber, iTween.Hash ("x", 0.1f, "y", 0.1f, "easeType", iTween.EaseType.easeInBack, "loopType", iTween.LoopType.none, "time", 0.3f, "delay", 0.3f));	
			iTween.ScaleTo (lifesNumber, iTween.Hash ("x", 0.2f, "y", 0.2f, "easeType", iTween.EaseType.easeInBack, "loopType", iTween.LoopType.none, "time", 0.3f, "delay", 0.6f)); 
			iTween.ScaleTo (lifesNumber, iTween.Hash ("x", 0.1f, "y", 0.1f, "easeType", iTween.EaseType.easeInBack, "loopType", iTween.LoopType.none, "time", 0.3f, "delay", 0.9f, "oncomplete", "setConsumeLifeFlag", "oncompletetarget", this.gameObject));

			// In Level_0 the flag is restored at once, so every hit there costs a life.
			if (Application.loadedLevelName == "Level_0") {
				setConsumeLifeFlag();
			}

		}
	}
	/// <summary>
	/// Called by name from the iTween oncomplete in consumeLife.
	/// </summary>
	public void setConsumeLifeFlag(){
		consumeLifeFlag = true;
	}
	private void startFunction()
	{
		playBusStart();
		playBusSound();
	}
	
	public void pauseFunction()
	{
		
		// isPause stops the countdown in gameCalculation and blocks BtnFunctions.
		isPause = true;
		SOUNDS.audio.Play ();
		hudObj.SetActive(false);
		Truck.audio.Stop();
		
		pauseMenu.SetActive(true);
		if (checkListDialogeShown) {
			hideCheckListDialog();
		}
	}
	
	public void resumeFunction()
	{
		
		isPause = false;
		Truck.audio.Play();
		SOUNDS.audio.Play();
		
		hudObj.SetActive(true);
		pauseMenu.SetActive(false);
		// Resuming also re-arms life loss and releases the brake set by the pause button.
		consumeLifeFlag = true;
		vControl.hudBrake=false;
	}


	
	public void switchCameraFunction()
	{
	}

	public void lightFunction()
	{
		
		playLightSound();
		if(isLightOn==0)
		{
			lightButton.GetComponent<SpriteRenderer>().sprite = (Sprite)Resources.Load ("2D/GamePlay/HeadlightOn", typeof(Sprite));
			SelectedTruckLights.SetActive(true);
			isLightOn=1;
			
		}
		else
		{
			lightButton.GetComponent<SpriteRenderer>().sprite = (Sprite)Resources.Load ("2D/GamePlay/HeadlightOff", typeof(Sprite));
			SelectedTruckLights.SetActive(false);
			isLightOn=0;
		}
	}

	/// <summary>
	/// Each dialog method swaps the sprite and slides objectiveDialog 5 units up from its current
	/// y. On arrival, hideObjectiveBar slides it 5 back down and then calls showNextObjective.
	/// Because both moves are relative to the current position, the dialog returns to its height
	/// only if each slide completes.
	/// </summary>
	public void showLoadingDialog(){
		objectiveDialog.GetComponent<SpriteRenderer> ().sprite = (Sprite)Resources.Load ("2D/Dialogs/Loading", typeof(Sprite));
		iTween.MoveTo (objectiveDialog, iTween.Hash ("y", objectiveDialog.transform.position.y + 5, "easeType", iTween.EaseType.easeOutBack, "loopType", iTween.LoopType.none, "time", 1f,  "oncomplete", "hideObjectiveBar", "oncompletetarget", this.gameObject)); 
	}
	public void showStartDialog1(){
		
		objectiveDialog.GetComponent<SpriteRenderer> ().sprite = (Sprite)Resources.Load ("2D/Dialogs/Loading", typeof(Sprite));
		iTween.MoveTo (objectiveDialog, iTween.Hash ("y", objectiveDialog.transform.position.y + 5, "easeType", iTween.EaseType.easeOutBack, "loopType", iTween.LoopType.none, "time", 1f
		                                             , "oncomplete", "hideObjectiveBar", "oncompletetarget", this.gameObject)); 
	}

	/// <summary>
	/// Like the other unloading dialogs, but it also slides in the checklist.
	/// </summary>
	public void showUnloadingDialog(){
	
		objectiveDialog.GetComponent<SpriteRenderer> ().sprite = (Sprite)Resources.Load ("2D/Dialogs/Unloading", typeof(Sprite));
		iTween.MoveTo (objectiveDialog, iTween.Hash ("y", objectiveDialog.transform.position.y + 5, "easeType", iTween.EaseType.easeOutBack, "loopType", iTween.LoopType.none, "time", 1f
		                                             , "oncomplete", "hideObjectiveBar", "oncompletetarget", this.gameObject)); 
		showCheckListDialog ();
		Debug.Log ("animating truck and then loading next scene in 15 seconds");
	}
	
	public void show1UnloadingDialog(){
		
		objectiveDialog.GetComponent<SpriteRenderer> ().sprite = (Sprite)Resources.Load ("2D/Dialogs/Unloading", typeof(Sprite));
		iTween.MoveTo (objectiveDialog, iTween.Hash ("y", objectiveDialog.transform.position.y + 5, "easeType", iTween.EaseType.easeOutBack, "loopType", iTween.LoopType.none, "time", 1f
		                                             , "oncomplete", "hideObjectiveBar", "oncompletetarget", this.gameObject)); 
		Debug.Log ("animating truck and then loading next scene in 15 seconds");
	}
	
	public void show2UnloadingDialog(){
		
		objectiveDialog.GetComponent<SpriteRenderer> ().sprite = (Sprite)Resources.Load ("2D/Dialogs/Unloading", typeof(Sprite));
		iTween.MoveTo (objectiveDialog, iTween.Hash ("y", objectiveDialog.transform.position.y + 5, "easeType", iTween.EaseType.easeOutBack, "loopType", iTween.LoopType.none, "time", 1f
		                                             , "oncomplete", "hideObjectiveBar", "oncompletetarget", this.gameObject)); 
		Debug.Log ("animating truck and then loading next scene in 15 seconds");
		// Ends the level straight away through animate2Truck and setPrefrences.
		animate2Truck ();
	}
	
	public void showGasStationDialog(){
		
		objectiveDialog.GetComponent<SpriteRenderer>().sprite = (Sprite)Resources.Load ("2D/Dialogs/GasStation", typeof(Sprite));
		iTween.MoveTo(objectiveDialog, iTween.Hash("y", objectiveDialog.transform.position.y+ 5,"easeType",iTween.EaseType.easeOutBack,"loopType",iTween.LoopType.none,"time",1f
		                                           ,"oncomplete","hideObjectiveBar","oncompletetarget",this.gameObject));
		showCheckListDialog();
	}
	
	public void showSleepingDialog(){
		objectiveDialog.GetComponent<SpriteRenderer> ().sprite = (Sprite)Resources.Load ("2D/Dialogs/SleepingPoint", typeof(Sprite));
		iTween.MoveTo (objectiveDialog, iTween.Hash ("y", objectiveDialog.transform.position.y + 5, "easeType", iTween.EaseType.easeOutBack, "loopType", iTween.LoopType.none, "time", 1f
		                                             , "oncomplete", "hideObjectiveBar", "oncompletetarget", this.gameObject));
		showCheckListDialog();
	}
	
	public void showRepairDialog(){
		
		objectiveDialog.GetComponent<SpriteRenderer>().sprite = (Sprite)Resources.Load ("2D/Dialogs/RepairShop", typeof(Sprite));
		iTween.MoveTo(objectiveDialog, iTween.Hash("y", objectiveDialog.transform.position.y+ 5,"easeType",iTween.EaseType.easeOutBack,"loopType",iTween.LoopType.none,"time",1f
		                                           ,"oncomplete","hideObjectiveBar","oncompletetarget",this.gameObject));
		showCheckListDialog();
	}
	
	/// <summary>
	/// Hides the tick shown by showObjectiveComplete, then waits 1 s before sliding down.
	/// </summary>
	public void hideObjectiveBar(){
		objectiveCheck.SetActive(false);
		iTween.MoveTo(objectiveDialog, iTween.Hash("y",objectiveDialog.transform.position.y-5,"easeType",iTween.EaseType.easeInBack,"loopType",iTween.LoopType.none,"time",1f,"delay",1f
		                                           ,"oncomplete","showNextObjective","oncompletetarget",this.gameObject));
	}
	/// <summary>
	/// Slides up after 3.5 s. On arrival, hideCheckListDialog waits 1 s, slides down, and then
	/// calls hideDetectedObject.
	/// </summary>
	public void showCheckListDialog(){
		
		iTween.MoveTo (checkListDialog, iTween.Hash ("y", checkListDialogOldPosition.y + 5, "easeType", iTween.EaseType.easeOutBack, "loopType", iTween.LoopType.none, "delay", 3.5f, "time", 1f
		                                             , "oncomplete", "hideCheckListDialog", "oncompletetarget", this.gameObject));
		checkListDialogeShown = true;
	}
	
	public void hideCheckListDialog(){
		checkListDialogeShown = false;
		iTween.MoveTo (checkListDialog, iTween.Hash ("y", checkListDialogOldPosition.y - 5, "easeType", iTween.EaseType.easeInBack, "loopType", iTween.LoopType.none, "time", 1f, "delay", 1f
		                                             , "oncomplete", "hideDetectedObject", "oncompletetarget", this.gameObject));
	}
	
	/// <summary>
	/// Hides the trigger only if hitObject is still set when the checklist finishes hiding.
	/// </summary>
	public void hideDetectedObject(){
	
		if(hitObject!=null)
		{
			hitObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// Only one objective runs at a time. progressbarFinished later acts on the hitObject stored
	/// here, not on its own argument.
	/// </summary>
	public void showProgressBar(GameObject hit){
		Debug.Log ("showProgressBar");
		if (hitObject == null) {
			progressBar.SetActive (true);
			progressBar.animation.Play ("ShowProgress");
			hitObject = hit;
			Debug.Log ("fab.... ");

		}
	}
	
	public void showObjectiveComplete(){
		objectiveCheck.SetActive (true);
		
		iTween.MoveTo (objectiveDialog, iTween.Hash ("y", objectiveDialog.transform.position.y + 5, "easeType", iTween.EaseType.easeOutBack, "loopType", iTween.LoopType.none, "time", 1f
		                                             , "oncomplete", "hideObjectiveBar", "oncompletetarget", this.gameObject));
	}
	
	public void showNextObjective(){
	}
	
	/// <summary>
	/// Slides the dialog down and then resets its sprite and text through resetObjective.
	/// </summary>
	public void hideNextObjective(){
		iTween.MoveTo (objectiveDialog, iTween.Hash ("y", objectiveDialog.transform.position.y - 5, "easeType", iTween.EaseType.easeInBack, "loopType", iTween.LoopType.none, "time", 1f,
		                                             "oncomplete", "resetObjective", "oncompletetarget", this.gameObject)); 
	}
	
	public void resetObjective(){
		objectiveDialog.GetComponent<SpriteRenderer> ().sprite = (Sprite)Resources.Load ("2D/Dialogs/objective", typeof(Sprite));
		// Expects the dialog's first child to carry a TextMesh.
		objectiveDialog.transform.GetChild (0).GetComponent<TextMesh> ().text = "Current Objective Achieved";
	}
	
	
	
	/// <summary>
	/// Dispatches on the stored trigger's tag: each matching tag sets its flag, hides the trigger
	/// and runs its follow-up. hideProgressBar always runs last. showProgressBar must have set
	/// hitObject first, since it is read without a null check.
	/// </summary>
	public void progressbarFinished(GameObject sender){
		if (hitObject.tag == "startPosition") {
			startPosition=true;
			hitObject.SetActive(false);
			showObjectiveComplete();

		}
		if (hitObject.tag == "startPosition1") {
			Debug.Log ("Start Position 1 hit");
			startPosition=true;
			hitObject.SetActive(false);
			truckStartAnimation();
		}
		if (hitObject.tag == "endPosition") {
			Debug.Log ("Ending tag hit");
			endPosition=true;
			hitObject.SetActive(false);
			setPrefrences();
		}
		if (hitObject.tag == "endPosition1") {
			Debug.Log ("Ending tag 1 hit");
			endPosition=true;
			hitObject.SetActive(false);
			show1UnloadingDialog();
		}
		if (hitObject.tag == "endPosition2") {
			Debug.Log ("Ending tag 2 hit");
			endPosition=true;
			hitObject.SetActive(false);
			show2UnloadingDialog();
		}
		
		if (hitObject.tag == "gasStation") {
			gasStation=true;
			hitObject.SetActive(false);
			showObjectiveComplete();
		}
		
		if (hitObject.tag == "repairShop") {
			repairShop=true;
			hitObject.SetActive(false);
			showObjectiveComplete();
		}

	
		if (hitObject.tag == "sleepingPosition") {
			sleepStation=true;
			hitObject.SetActive(false);
			showObjectiveComplete();
		}

		hideProgressBar();
	}
	
	public void hideProgressBar(){
		progressBar.SetActive (false);
		progressBar.animation.Stop ();
		// Clearing hitObject lets the next showProgressBar start.
		hitObject = null;

	}
	
	
}
