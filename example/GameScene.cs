// The host's part: the game's scene and prefabs, built from the game's own classes and wired as
// the scripts expect (fields, the names GameObject.Find looks up, tags), as the Unity scene would
// hold them. Menu screens sit before the menu camera, the HUD before its own camera at x = 100,
// and the 3D world (levels, vehicles, buses, traffic) at y = -100.
using UnityEngine;

/// <summary>
/// One instance keeps the built scene; its public fields give the host and tests handles to the
/// menu screens, the gameplay prefab and the menu bus.
/// </summary>
public class GameScene
{
	public SceneManager sceneManager;
	public GameObject menu, truckSelection, levelSelection, gamePlayPrefab, menuBusPrefab;

	/// <summary>
	/// The next free grid spot for Button. BuildMenu shares it across all menu screens, and
	/// BuildGamePlay sets it back to 0 so gameplay buttons start their own grid.
	/// </summary>
	int slot;

	// Builds the scene on a reset engine and tells it the scene is loaded.
	public static GameScene Build()
	{
		// BuildMenu must run first: it creates sceneManager, which the gameplay tree is handed to,
		// and the scene is reported loaded only after both trees are wired.
		GameScene scene = new GameScene();
		scene.BuildMenu();
		scene.gamePlayPrefab = scene.BuildGamePlay();
		scene.sceneManager.GamePlayObject = scene.gamePlayPrefab;
		EngineHost.SceneLoaded();
		return scene;
	}

	/// <summary>
	/// The position is local to the parent, or world position when the parent is null; a child at
	/// (0, -3) sits 3 below its parent.
	/// </summary>
	static GameObject Obj(string name, GameObject parent, float x = 0, float y = 0, float z = 0, bool active = true)
	{
		GameObject g = new GameObject(name);
		if (parent != null) g.transform.SetParent(parent.transform);
		g.transform.localPosition = new Vector3(x, y, z);
		g.SetActive(active);
		return g;
	}

	// A touchable button on the next free spot of its screen's grid.
	DialogButton Button(string name, GameObject parent, bool active = true)
	{
		// Eight columns 2 apart from x = -7 to 7, rows 1.5 apart going down from y = 4. Slot 9: x
		// = -7 + 1 * 2 = -5, y = 4 - 1 * 1.5 = 2.5.
		GameObject g = Obj(name, parent, -7 + slot % 8 * 2, 4 - slot / 8 * 1.5f, 0, active);
		slot++;
		g.AddComponent<SpriteRenderer>();
		// DialogButton requires a BoxCollider, so adding it adds the collider that touches hit.
		return g.AddComponent<DialogButton>();
	}

	static GameObject Sound(string name, GameObject parent)
	{
		GameObject g = Obj(name, parent);
		g.AddComponent<AudioSource>();
		return g;
	}

	static TextMesh Text(string name, GameObject parent)
	{
		return Obj(name, parent).AddComponent<TextMesh>();
	}

	/// <summary>
	/// The asset holds nothing but its name, which is what Show prints for a Unity object.
	/// </summary>
	static T Named<T>(string name) where T : Object, new()
	{
		T o = new T();
		o.name = name;
		return o;
	}

	void BuildMenu()
	{
		// At z = -10 the camera looks along +z at the menu plane at z = 0.
		Obj("MenuCamera", null, 0, 0, -10).AddComponent<Camera>();
		// This one click sound is shared by the main menu, the exit dialog and level selection.
		GameObject click = Sound("ButtonSound", null);
		sceneManager = Obj("SceneManager", null).AddComponent<SceneManager>();

		menu = Obj("MainMenu", null);
		MainMenuScript main = menu.AddComponent<MainMenuScript>();
		GameObject storeObject = Obj("Store", menu);
		InAppStore store = storeObject.AddComponent<InAppStore>();
		storeObject.AddComponent<InAppTestingScript>().inAppStore = store;
		main.sceneManager = sceneManager;
		main.inappStore = store;
		main.sound = click;
		main.playButton = Button("Play", menu);
		main.feedback = Button("Feedback", menu);
		main.moreApps = Button("MoreApps", menu);
		main.removeAds = Button("RemoveAds", menu);
		main.restore = Button("Restore", menu);
		// The dialog starts inactive, so its Start, which hooks the Yes and No buttons, runs only
		// the first time it is shown.
		GameObject exit = Obj("ExitDialog", menu, active: false);
		ExitDialouge exitDialog = exit.AddComponent<ExitDialouge>();
		// These take slots 5 and 6, after the main menu's five buttons, and their positions are
		// local to the dialog.
		exitDialog.yesButton = Button("ExitYes", exit);
		exitDialog.noButton = Button("ExitNo", exit);
		exitDialog.sound = click;
		main.exitDialouge = exitDialog;

		menuBusPrefab = Obj("MenuBus", null, active: false);
		Obj("Body", menuBusPrefab);
		sceneManager.TRUCK = menuBusPrefab;
		sceneManager.truckposition = Obj("TruckPosition", menu, 0, -3);
		sceneManager.MainMenu = menu;

		truckSelection = Obj("TruckSelection", null, active: false);
		CarSelectionScript cars = truckSelection.AddComponent<CarSelectionScript>();
		// Four cars, each with a spec text, matching the four prices below; car i is named
		// Car(i+1).
		cars.Cars = new Transform[4];
		cars.CarSpecs = new Transform[4];
		for (int i = 0; i < 4; i++)
		{
			cars.Cars[i] = Obj("Car" + (i + 1), truckSelection, 0, -3).transform;
			cars.CarSpecs[i] = Text("Spec" + (i + 1), truckSelection).transform;
		}
		// Price by car index: Car1 costs 0, Car4 costs 2000.
		cars.PriceArray = new int[] { 0, 500, 1000, 2000 };
		// No field points at these objects, so only their names tie them to the scripts and must
		// stay as written.
		Text("text_price", truckSelection);
		Text("text_totalcash", truckSelection);
		foreach (string b in new[] { "NextButton", "PrevButton", "SelectButton", "BackButton", "CarBuyButton", "UnlockAllButton" })
			Button(b, truckSelection);
		Button("LockedDialogOkButton", Obj("LockedDialog", truckSelection));
		Sound("ButtonSoundObject", truckSelection);
		Obj("LockSprite", truckSelection).AddComponent<SpriteRenderer>();
		cars.sceneManager = sceneManager;
		sceneManager.TruckSelection = truckSelection;

		levelSelection = Obj("LevelSelection", null, active: false);
		LevelSelectionScript levelScript = levelSelection.AddComponent<LevelSelectionScript>();
		levelScript.sceneManager = sceneManager;
		levelScript.sound = click;
		// LevelSelectionScript takes a button's array index plus 1 as its level number and lets
		// buttons answer only up to UnlockedLevel, so Level1Button must be at index 0.
		levelScript.levelButtons = new DialogButton[10];
		for (int i = 0; i < 10; i++) levelScript.levelButtons[i] = Button("Level" + (i + 1) + "Button", levelSelection);
		sceneManager.LevelSelection = levelSelection;
		sceneManager.GamePlay = Obj("GamePlaySlot", null, active: false);
	}

	GameObject BuildGamePlay()
	{
		// Gameplay buttons share one counter across controls, pause dialog and game over screen,
		// each positioned locally in its own parent.
		slot = 0;
		GameObject gp = Obj("GamePlay", null, active: false);
		GameObject click = Sound("GameSound", gp);
		GameObject world = Obj("World", gp, 0, -100, 0);
		// Created here so every bus's crash component can point at it; it moves under the HUD
		// later.
		GameObject gameOver = Obj("GameOverDialog", gp, 100, 0, 0, false);
		GameObject dashboard = Obj("Dashboard", gp, 100, -4, 0, false);
		LevelManager levels = Obj("LevelManager", world).AddComponent<LevelManager>();

		// The vehicles come first, so that the chosen one is on before the HUD looks for "car".
		GameObject vehicles = Obj("Vehicles", world);
		// Vehicles come before the HUD so the chosen bus is on before the HUD looks for "car".
		vehicles.AddComponent<Veichle_Manager>();
		carselections selection = vehicles.AddComponent<carselections>();
		AudioClip skid = Named<AudioClip>("skid");
		GameObject skidPrefab = Obj("SkidParticles", world);
		skidPrefab.AddComponent<ParticleSystem>();
		GameObject[] trucks = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			GameObject v = Obj("Bus" + (i + 1), vehicles, active: false);
			trucks[i] = v;
			// The tag must match the ObjectTag that Stop gives every Pick and Drop objective.
			v.tag = "car";
			v.AddComponent<Rigidbody>();
			v.AddComponent<BoxCollider>().size = new Vector3(2, 2, 4);
			v.AddComponent<AudioSource>();
			VehicleControl control = v.AddComponent<VehicleControl>();
			control.active = true;
			control.levelManager = levels;
			control.sound = Sound("HitSound", v);
			// Wheels sit 0.8 to each side, 1.2 front or back and 0.5 down, inside the 2 by 2 by 4
			// collider, whose half-extents are 1, 1 and 2.
			control.carWheels.wheels.frontRight = Obj("FrontRight", v, 0.8f, -0.5f, 1.2f).transform;
			control.carWheels.wheels.frontLeft = Obj("FrontLeft", v, -0.8f, -0.5f, 1.2f).transform;
			control.carWheels.wheels.backRight = Obj("BackRight", v, 0.8f, -0.5f, -1.2f).transform;
			control.carWheels.wheels.backLeft = Obj("BackLeft", v, -0.8f, -0.5f, -1.2f).transform;
			// The shortcut returns the AudioSource that Sound has just added.
			control.carSounds.nitro = Sound("NitroSound", v).audio;
			control.carSounds.switchGear = Sound("GearSound", v).audio;
			control.carParticles.shiftParticle1 = Obj("Shift1", v).AddComponent<ParticleSystem>();
			control.carParticles.shiftParticle2 = Obj("Shift2", v).AddComponent<ParticleSystem>();
			// All four buses share this one skid particle object.
			control.carParticles.brakeParticlePerfab = skidPrefab;
			control.carLights.brakeLights = new Light[] { Obj("BrakeLight", v).AddComponent<Light>() };
			control.carLights.reverseLights = new Light[] { Obj("ReverseLight", v).AddComponent<Light>() };
			control.carSetting.hitGround = new VehicleControl.HitGround[] {
				new VehicleControl.HitGround { tag = "street", grounded = true, brakeSound = skid, groundSound = skid } };
			v.AddComponent<crash>().gameOverDialouge = gameOver;
		}
		// Centred at z = 500 and 2000 long, the road spans z = -500 to 1500, past the last level's
		// end at 1000. Its top is at local y = -1, where a bus at y = 0 with half-height 1 rests.
		Obj("Road", world, 0, -1.5f, 500).AddComponent<BoxCollider>().size = new Vector3(50, 1, 2000);

		// The buses that stand in for the vehicle at a stop while the doors open.
		GameObject[] pickBuses = new GameObject[4], dropBuses = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			// Pick and drop bus i go with trucks[i]; every stop gets both full arrays.
			pickBuses[i] = Bus("PickBus" + (i + 1), world, trucks[i], dashboard);
			dropBuses[i] = Bus("DropBus" + (i + 1), world, trucks[i], dashboard);
		}

		// Ten levels, each a Pick stop, a Drop stop and an end point where the next one starts.
		for (int i = 1; i <= 10; i++)
		{
			GameObject level = Obj("Level" + i, levels.gameObject);
			level.AddComponent<LinkedLevels>();
			// Level i starts at z = 100 * (i - 1). Level 3: start 200, Pick at 230, Drop at 260,
			// End at 300, where level 4 starts.
			float start = 100 * (i - 1);
			PickPointObjective pick = Stop("Pick", level, start + 30, false, pickBuses, dropBuses, dashboard);
			PickPointObjective drop = Stop("Drop", level, start + 60, true, pickBuses, dropBuses, dashboard);
			// Drop is created inactive, so the Pick stop holds the link to the next stop.
			pick.next = drop.gameObject;
			Obj("End", level, 0, 0, start + 100);
		}

		// The HUD camera has depth 1, above the world cameras' -1, so it renders later and the HUD
		// draws over the world.
		GameObject hud = Obj("Hud", gp, 100, 0, 0);
		GameObject hudCamera = Obj("HudCamera", hud, 0, 0, -10);
		hudCamera.AddComponent<Camera>().depth = 1;
		GameObject controls = Obj("Controls", hud);
		GameObject common = Obj("Common", hud);
		GameObject crane = Obj("CraneControls", hud, active: false);

		HudCameraScript hudScript = hudCamera.AddComponent<HudCameraScript>();
		hudScript.HudCamera = hudCamera.camera;
		hudScript.raceButton = Button("Race", controls).gameObject;
		hudScript.raceButton.AddComponent<Accelrate>();
		hudScript.breakButton = Button("Brake", controls).gameObject;
		hudScript.breakButton.AddComponent<ApplyBreak>();
		hudScript.gearButton = Button("Gear", controls).gameObject;
		hudScript.nitroButton = Button("Nitro", controls).gameObject;
		hudScript.lightButton = Button("LightButton", controls).gameObject;
		// This inactive object is only the field's target; the touchable pause button is made
		// further down.
		hudScript.pauseButton = Obj("HudPause", common, active: false);
		hudScript.timeBar = Obj("timeBar", common);
		hudScript.lifesNumber = Text("lifesNumber", common).gameObject;
		hudScript.levelStrip = Obj("levelStrip", common, -8, 3);
		hudScript.levelStrip.AddComponent<SpriteRenderer>();
		hudScript.objectiveDialog = Obj("objectiveDialog", common, 0, -7);
		hudScript.objectiveDialog.AddComponent<SpriteRenderer>();
		hudScript.objectiveText = Text("objectiveText", hudScript.objectiveDialog).gameObject;
		hudScript.objectiveCheck = Obj("objectiveCheck", common, active: false);
		hudScript.checkListDialog = Obj("checkListDialog", common, 0, -7);
		hudScript.progressBar = Obj("progressBar", common, active: false);
		hudScript.progressBar.AddComponent<Animation>().clip = Named<AnimationClip>("ShowProgress");
		hudScript.insideView = Obj("InsideView", hud, active: false);
		hudScript.outsideView = Obj("OutsideView", hud);
		hudScript.hudObj = controls;
		hudScript.SOUNDS = Sound("Sounds", hud);
		hudScript.Truck1 = trucks[0];
		hudScript.Truck2 = trucks[1];
		hudScript.Truck3 = trucks[2];
		hudScript.Truck4 = trucks[3];
		hudScript.SelectedTruckLights = Obj("HeadLights", world, active: false);
		hudScript.SelectedTruckLights.AddComponent<Light>();
		// Both fields start at the same value of 600.
		hudScript.mytime = hudScript.totalTime = 600;
		hudScript.lifes = 5;
		hudScript.hornClip = Named<AudioClip>("horn");
		hudScript.breakClip = Named<AudioClip>("brake");
		hudScript.crashSoundClip = Named<AudioClip>("crash");
		hudScript.lightSoundClip = Named<AudioClip>("light");
		hudScript.busSoundClip = Named<AudioClip>("bus");

		// The name holds spaces; Program joins every word between command and numbers, so "show
		// life and time" reaches it.
		GameObject lifeAndTime = Obj("life and time", common);
		lifeAndTime.AddComponent<TextMesh>();
		LevelTime levelTime = lifeAndTime.AddComponent<LevelTime>();
		levelTime.levelBarTime = Text("levelBarTime", lifeAndTime);
		levelTime.lifetextMesh = Text("lifeText", lifeAndTime);
		levelTime.levelManager = levels;

		Accelerator accelerator = controls.AddComponent<Accelerator>();
		accelerator.HUDCamera = hudCamera;
		accelerator.Race = hudScript.raceButton;
		accelerator.Brake = hudScript.breakButton;
		Button("Horn", controls).gameObject.AddComponent<hornScript>().audioClip = hudScript.hornClip;

		GameObject outsideCamera = Obj("OutsideCamera", world, 0, 5, -15);
		outsideCamera.AddComponent<Camera>().depth = -1;
		GameObject insideCamera = Obj("InsideCamera", world, 0, 1, 0, false);
		insideCamera.AddComponent<Camera>().depth = -1;
		hudScript.OutSideCamera = outsideCamera;
		CameraSwitcher switcher = Button("CameraSwitch", controls).gameObject.AddComponent<CameraSwitcher>();
		switcher.dashboard = dashboard;
		switcher.cameras = new GameObject[] { outsideCamera };
		switcher.cameras2 = new GameObject[] { insideCamera };
		switcher.mainCamera = outsideCamera.camera;

		// The door button starts inactive, and both the door script and carselections hold it.
		DoorOpenButton door = Button("DoorButton", controls, false).gameObject.AddComponent<DoorOpenButton>();
		door.steering = dashboard;
		selection.doorOpenButton = door;

		ObjectiveStrip strip = Obj("ObjectiveStrip", common).AddComponent<ObjectiveStrip>();
		strip.gameObject.AddComponent<Animation>();
		strip.textMesh = Text("ObjectiveStripText", strip.gameObject);
		Arrow arrow = Obj("Arrow", world, 0, 3, 0).AddComponent<Arrow>();

		GamePlayManager manager = Obj("GamePlayManager", gp).AddComponent<GamePlayManager>();
		// The manager and the level manager (driveScript below) get the first bus's
		// VehicleControl.
		manager.Truck = trucks[0].GetComponent<VehicleControl>();
		manager.levelsManager = levels;

		// The pause button and the pause dialog share the same four bus sounds.
		GameObject[] busSounds = new GameObject[4];
		for (int i = 0; i < 4; i++) busSounds[i] = Sound("BusSound" + (i + 1), gp);
		PauseScipt pause = Button("PauseButton", common).gameObject.AddComponent<PauseScipt>();
		GameObject pauseDialog = Obj("PauseDialog", hud, active: false);
		PauseDialouge pauseDialouge = pauseDialog.AddComponent<PauseDialouge>();
		pause.bussounds = busSounds;
		pause.pauseDialouge = pauseDialog;
		pause.gamePlayManager = manager;
		pause.control = controls;
		pauseDialouge.pauseScript = pause;
		pauseDialouge.trucksound = Sound("TruckSound", gp);
		pauseDialouge.bussounds = busSounds;
		pauseDialouge.control = controls;
		pauseDialouge.resumeButton = Button("Resume", pauseDialog);
		pauseDialouge.restart = Button("PauseRestart", pauseDialog);
		pauseDialouge.mainMenu = Button("PauseMainMenu", pauseDialog);
		pauseDialouge.sound = click;
		hudScript.pauseMenu = pauseDialog;

		// SetParent keeps the world position by default: GameOverDialog stays at (100, 0, 0),
		// which under the HUD, also at (100, 0, 0), is local (0, 0, 0).
		gameOver.transform.SetParent(hud.transform);
		GameOverDialouge over = gameOver.AddComponent<GameOverDialouge>();
		over.lvlMgr = levels;
		over.gameOver = Obj("GameOverPanel", gameOver);
		// next and nextbtn are the same button and its object, as are videoButton and videobtn.
		over.next = Button("Next", over.gameOver);
		over.nextbtn = over.next.gameObject;
		over.restart = Button("Restart", over.gameOver);
		over.mainMenu = Button("MainMenuButton", over.gameOver);
		over.videoButton = Button("VideoButton", over.gameOver);
		over.videobtn = over.videoButton.gameObject;
		over.levelCompleteText = Obj("LevelCompleteText", gameOver);
		over.levelFailText = Obj("LevelFailText", gameOver);
		over.normalControls = controls;
		over.craneControls = crane;
		over.common2d = common;
		over.sound = click;
		over.rateUsDilouge = Obj("RateUsDialog", gameOver);
		RateUsScript rateUs = over.rateUsDilouge.AddComponent<RateUsScript>();
		rateUs.gameover = over.gameOver;
		rateUs.ilikeit = Button("ILikeIt", over.rateUsDilouge);
		rateUs.notNow = Button("NotNow", over.rateUsDilouge);
		rateUs.feedback = Button("RateFeedback", over.rateUsDilouge);
		levels.gameOverDialouge = gameOver;
		levels.driveScript = manager.Truck;
		levels.arrowScript = arrow;
		// The level manager gets the parent of all four buses, not one bus.
		levels.truck = vehicles;

		GameObject environment = Obj("Environment", world);
		// The whole tree is inactive until gameplay starts, so Environment's OnEnable, which
		// publishes night as CurrentEnvironment, runs only then.
		environment.AddComponent<Environment>().state = Environment.EnvironmentStates.night;
		environment.AddComponent<LightSwitcher>().LightsToTurnOn = new GameObject[] { Obj("StreetLights", world, 5, 4, 50) };
		environment.GetComponent<LightSwitcher>().LightsToTurnOn[0].AddComponent<Light>();
		world.AddComponent<TruckObejcts>().rain = Obj("Rain", world, 0, 10, 0);
		BUSPOSITIONLEVELWISE busPositions = Obj("BusPositions", world).AddComponent<BUSPOSITIONLEVELWISE>();
		// Each sits 6 to the left at a Pick stop's z; 230 is level 3's, 530 level 6's.
		busPositions.pos1 = Obj("pos1", busPositions.gameObject, -6, 0, 230);
		busPositions.pos2 = Obj("pos2", busPositions.gameObject, -6, 0, 330);
		busPositions.pos3 = Obj("pos3", busPositions.gameObject, -6, 0, 430);
		busPositions.pos4 = Obj("pos4", busPositions.gameObject, -6, 0, 530);
		busPositions.bus = pickBuses;

		// One traffic car that drives a loop beside the road.
		PathWay path = Obj("TrafficPath", world, 30, 0, 0).AddComponent<PathWay>();
		path.isCircular = true;
		Obj("Node1", path.gameObject, 0, 0, 10);
		Obj("Node2", path.gameObject, 0, 0, 60);
		Obj("Node3", path.gameObject, 10, 0, 60);
		// PathWay lists the children from the last backwards: Node4 comes first.
		Transform first = Obj("Node4", path.gameObject, 10, 0, 10).transform;
		GameObject traffic = Obj("TrafficCar", world, 30, 0, 0);
		// "Cars" differs from the player's "car" tag.
		traffic.tag = "Cars";
		traffic.AddComponent<BoxCollider>().size = new Vector3(2, 2, 4);
		traffic.AddComponent<Animation>();
		Way_Points way = traffic.AddComponent<Way_Points>();
		way.path = path;
		way.objectToMoveTowards = first;
		way.isCustomStart = true;
		way.speed = 5;
		way.turnSpeed = 2;
		traffic.AddComponent<CheckForTrafficCollision>();
		return gp;
	}

	static GameObject Bus(string name, GameObject parent, GameObject vehicle, GameObject dashboard)
	{
		GameObject bus = Obj(name, parent, active: false);
		bus.AddComponent<Animation>().clip = Named<AnimationClip>("busanim");
		busanimation anim = bus.AddComponent<busanimation>();
		anim.bus = vehicle;
		anim.dashboard = dashboard;
		return bus;
	}

	static PickPointObjective Stop(string name, GameObject level, float z, bool last, GameObject[] pickBuses, GameObject[] dropBuses, GameObject dashboard)
	{
		// Only Pick stops start active; the Drop stop starts inactive.
		GameObject stop = Obj(name, level, 0, 0, z, !last);
		BoxCollider trigger = stop.AddComponent<BoxCollider>();
		trigger.isTrigger = true;
		// The trigger is 6 by 4 by 6 around the stop, reaching 3 each way, so the station at x = 6
		// lies outside it.
		trigger.size = new Vector3(6, 4, 6);
		PickPointObjective objective = stop.AddComponent<PickPointObjective>();
		objective.ObjectTag = "car";
		objective.isLastObjective = last;
		objective.ObjectiveText = last ? "Drop the passengers" : "Pick up the passengers";
		objective.buspick = pickBuses;
		objective.busdrop = dropBuses;
		objective.dashboard = dashboard;
		objective.station1 = Obj("Station", stop, 6, 0, 0);
		Obj("Marker", stop, 0, 2, 0);
		return objective;
	}
}
