/*
 * Drives gameplay scenarios with World, Driver and EngineHost, then asserts on scene objects,
 * PlayerPrefs keys and game statics. Play writes the level and vehicle prefs before LoadGamePlay,
 * so gameplay can read them when it loads. GameOver builds on Play: it seeds the unlock,
 * play-count and rate-us prefs, then forces a completion or a failure. Stop and FailsAfter hold
 * repeated steps: serving a stop with its bus animation, and checking whether an action leaves
 * levelState at the failure value. Several tests end by asserting that EngineHost.Errors is empty,
 * so any error logged during the scenario fails them.
 */
using UnityEngine;
using Xunit;

public class GamePlayTests
{
	// Gameplay started as level selection starts it, with the stored level and vehicle.
	static GameScene Play(int level, int truck = 1)
	{
		// The prefs are written after World.Start, which resets the engine, and before
		// LoadGamePlay, which the tests expect to pick them up.
		GameScene scene = World.Start();
		PlayerPrefs.SetInt("level", level);
		PlayerPrefs.SetInt("Truck", truck);
		scene.sceneManager.LoadGamePlay();
		// A tenth of a second lets the loaded gameplay run its first frames before the caller
		// asserts.
		Driver.Wait(0.1f);
		return scene;
	}

	static LevelManager Levels() { return World.Find("LevelManager").GetComponent<LevelManager>(); }

	/// <summary>
	/// Moves Bus1 to z at height -100 and taps the door button. The pick or drop bus should appear
	/// at the stop while Bus1 hides, and the busanimfinish message should bring Bus1 and the
	/// Dashboard back.
	/// </summary>
	static void Stop(string stop, float z, string bus)
	{
		Driver.Move("Bus1", 0, -100, z);
		// Reaching the stop is expected to make Bus1 kinematic before the door is used.
		Assert.True(World.Find("Bus1").rigidbody.isKinematic);
		DoorOpenButton door = World.Find("DoorButton").GetComponent<DoorOpenButton>();
		Assert.Equal(stop, door.name);
		Driver.Tap("DoorButton");
		Assert.True(World.Shown(bus));
		Assert.False(World.Shown("Bus1"));
		// The stop's bus must sit exactly at station1 of that stop's PickPointObjective.
		Assert.Equal(World.Find(stop).GetComponent<PickPointObjective>().station1.transform.position, World.Find(bus).transform.position);
		// Ending the bus animation by message is what the final assertion waits on.
		Driver.Send(bus, "busanimfinish");
		Driver.Wait(0.1f);
		Assert.True(World.Shown("Bus1") && World.Shown("Dashboard"));
	}

	[Fact]
	public void Job05_GameplayStartsTheStoredLevelWithTheStoredVehicle()
	{
		// The stored Truck 2 is paired below with Bus2 shown and selectedBus 1, the same pairing
		// the selection test checks.
		Play(3, 2);
		LevelManager levels = Levels();
		Assert.Equal("Level3", levels.getCurrentLevel().name);
		// For level 3, child 1 of the level manager is expected to be inactive, while Vehicles
		// takes the local position of that child's child 2.
		Assert.False(levels.transform.GetChild(1).gameObject.activeSelf);
		Assert.Equal(levels.transform.GetChild(1).GetChild(2).localPosition, World.Find("Vehicles").transform.localPosition);
		Assert.True(World.Shown("Bus2"));
		Assert.Equal(1, CarSelectionScript.selectedBus);
		Assert.Equal(World.Find("pos1").transform.position, World.Find("PickBus1").transform.position);
		Assert.False(World.Find("Rain").activeSelf);
		Assert.Equal("Objective: Go to Highlighted point", World.Find("ObjectiveStripText").GetComponent<TextMesh>().text);
		// Starting level 3 is expected to store a 300-second limit in Time and to reset lives to
		// 5.
		Assert.Equal(300, PlayerPrefs.GetInt("Time"));
		Assert.Equal(5, GameConstants.life);
		Assert.True(World.Shown("StreetLights"));
		// The test waits again before reading the arrow target, and expects it to point at the
		// current level's Pick child.
		Driver.Wait(0.1f);
		Assert.Equal(levels.getCurrentLevel().transform.Find("Pick"), World.Find("Arrow").GetComponent<Arrow>().target);
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void Job07_BusStopsCompleteTheLevel()
	{
		World.PlayFirstLevel();
		LinkedLevels level = Levels().getCurrentLevel().GetComponent<LinkedLevels>();
		Assert.Equal("Pick", level.getCurrentObjective().name);

		Stop("Pick", 30, "PickBus1");
		Assert.True(World.Shown("Drop"));
		Assert.Equal("Drop", level.getCurrentObjective().name);
		Assert.Equal("Drop", World.Find("Arrow").GetComponent<Arrow>().target.name);
		// Transform.Find also finds inactive children, so null here means Pick has left the level
		// rather than just being hidden.
		Assert.Null(level.transform.Find("Pick"));

		// The drop stop lies further along the road at z 60. Serving it should leave no objective,
		// store completed and show the completion dialog.
		Stop("Drop", 60, "DropBus1");
		Assert.Null(level.getCurrentObjective());
		Assert.Equal("completed", PlayerPrefs.GetString("levelState"));
		Assert.True(World.Shown("GameOverDialog") && World.Shown("LevelCompleteText"));
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void Job07_PassengerWalksToTheCarAndDropsOff()
	{
		World.Start();
		// A bare passenger with an Animation, plus a CarCollider-tagged box 5 units ahead, is
		// enough to exercise Walk and Drop outside a level.
		GameObject man = new GameObject("Passenger");
		man.AddComponent<Animation>();
		Passenger passenger = man.AddComponent<Passenger>();
		GameObject car = new GameObject("CarDoor");
		car.tag = "CarCollider";
		car.AddComponent<BoxCollider>().size = new Vector3(1, 6, 1);
		car.transform.position = new Vector3(0, 0, 5);
		GameObject arrived = null;
		// The completion event hands back the walking object, which is captured here to compare
		// with man.
		passenger.OnWalkCompleteEvent += g => arrived = g;
		passenger.Walk(car);
		Driver.Wait(1);
		Assert.Equal(man, arrived);
		// The walk is expected to stop short of the box at z 5, somewhere between z 3 and 4, with
		// the animation still playing.
		Assert.InRange(man.transform.position.z, 3, 4);
		Assert.True(man.animation.isPlaying);

		// After Drop, the passenger should move on by more than 2 units of z within one second.
		passenger.Drop();
		float z = man.transform.position.z;
		Driver.Wait(1);
		Assert.True(man.transform.position.z > z + 2);
	}

	/// <summary>
	/// Starts the level, seeds UnlockedLevel, gpcount and optionally rateUs, then calls
	/// levelComplete or levelFailed directly with null and returns the dialog.
	/// </summary>
	static GameObject GameOver(int level, int unlocked, bool completed, int playCount = 0, bool rated = false)
	{
		Play(level);
		// These prefs are set after Play so that the game-over logic reads them, not the gameplay
		// start.
		if (rated) PlayerPrefs.SetString("rateUs", "rated");
		PlayerPrefs.SetInt("UnlockedLevel", unlocked);
		PlayerPrefs.SetInt("gpcount", playCount);
		if (completed) Levels().levelComplete(null);
		else Levels().levelFailed(null);
		Driver.Wait(0.1f);
		return World.Find("GameOverDialog");
	}

	[Fact]
	public void Job08_CompletionAdvancesAndNextPlaysOn()
	{
		// Completing level 1 with 1 unlocked is expected to raise level and UnlockedLevel to 2 and
		// gpcount from 0 to 1, with rate-us still hidden.
		GameOver(1, 1, true);
		Assert.Equal(2, PlayerPrefs.GetInt("level"));
		Assert.Equal(2, PlayerPrefs.GetInt("UnlockedLevel"));
		Assert.True(World.Shown("GameOverPanel") && World.Shown("Next") && World.Shown("VideoButton"));
		Assert.False(World.Shown("RateUsDialog"));
		Assert.Equal(1, PlayerPrefs.GetInt("gpcount"));
		// Next is expected to load the stored level 2 directly.
		Driver.Tap("Next");
		Driver.Wait(0.1f);
		Assert.Equal("Level2", Levels().getCurrentLevel().name);
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void Job08_ReplayWrapRestartAndRateUsRules()
	{
		// With 5 already unlocked, completing level 3 moves level to 4 but leaves UnlockedLevel at
		// 5, and Restart steps level back to 3.
		GameOver(3, 5, true);
		Assert.Equal(4, PlayerPrefs.GetInt("level"));
		Assert.Equal(5, PlayerPrefs.GetInt("UnlockedLevel"));
		Driver.Tap("Restart");
		Assert.Equal(3, PlayerPrefs.GetInt("level"));

		// Level 10 wraps around. Completion stores level 1, hides Next and moves Restart to Next's
		// position, and Restart stores 10 again.
		GameObject dialog = GameOver(10, 10, true);
		Assert.Equal(1, PlayerPrefs.GetInt("level"));
		Assert.False(World.Shown("Next"));
		GameOverDialouge over = dialog.GetComponent<GameOverDialouge>();
		Assert.Equal(over.next.transform.localPosition, over.restart.transform.localPosition);
		Driver.Tap("Restart");
		Assert.Equal(10, PlayerPrefs.GetInt("level"));

		// A play count of 2 before completion shows rate-us in place of the panel. Once rateUs is
		// rated, a count of 4 shows the panel.
		GameOver(3, 3, true, 2);
		Assert.True(World.Shown("RateUsDialog"));
		Assert.False(World.Shown("GameOverPanel"));
		GameOver(2, 2, true, 4, true);
		Assert.True(World.Shown("GameOverPanel"));
		Assert.False(World.Shown("RateUsDialog"));
	}

	[Fact]
	public void Job08_FailureLayoutAndMainMenu()
	{
		GameScene scene = Play(1);
		// A failure is expected to keep level at 4 and show the fail text without Next.
		GameOver(4, 4, false);
		Assert.True(World.Shown("LevelFailText") && World.Shown("GameOverPanel"));
		Assert.False(World.Shown("LevelCompleteText") || World.Shown("Next"));
		Assert.Equal(4, PlayerPrefs.GetInt("level"));
		// Main menu from the dialog is expected to open level selection and deactivate GamePlay.
		Driver.Tap("MainMenuButton");
		Assert.True(World.Find("LevelSelection").activeSelf);
		Assert.False(World.Find("SceneManager").GetComponent<SceneManager>().GamePlay.activeSelf);
	}

	[Fact]
	public void Job08_RateUsButtons()
	{
		// Each button gets a fresh rate-us dialog, because each one returns to the game-over
		// panel. ILikeIt also stores rated.
		GameOver(1, 1, true, 2);
		Driver.Tap("NotNow");
		Assert.True(World.Shown("GameOverPanel"));
		Assert.False(World.Shown("RateUsDialog"));

		GameOver(1, 1, true, 2);
		Driver.Tap("RateFeedback");
		Assert.Equal("SendFeedbackMail", AGameUtils.LastAction);
		Assert.True(World.Shown("GameOverPanel"));

		GameOver(1, 1, true, 2);
		Driver.Tap("ILikeIt");
		Assert.Equal("rateUsLink", AGameUtils.LastAction);
		Assert.Equal("rated", PlayerPrefs.GetString("rateUs"));
		Assert.True(World.Shown("GameOverPanel"));
	}

	[Fact]
	public void Job09_TimeUpFailsTheLevel()
	{
		Play(1);
		// Level 1 is expected to time out between 199 and 201 seconds: no dialog at 199, then the
		// failed state and fail text after 2 more seconds.
		Driver.Wait(199);
		Assert.False(World.Shown("GameOverDialog"));
		Driver.Wait(2);
		Assert.Equal("falied", PlayerPrefs.GetString("levelState"));
		Assert.True(World.Shown("LevelFailText"));
	}

	/// <summary>
	/// Builds a 2-unit tagged box at (0, y, z), optionally with a Rigidbody. The default y of -100
	/// is the height Bus1 is moved to, so moving the bus there overlaps the box.
	/// </summary>
	static GameObject Box(string tag, float z, bool body = false, float y = -100)
	{
		GameObject g = new GameObject(tag + "Box");
		g.tag = tag;
		g.AddComponent<BoxCollider>().size = new Vector3(2, 2, 2);
		if (body) g.AddComponent<Rigidbody>();
		g.transform.position = new Vector3(0, y, z);
		return g;
	}

	/// <summary>
	/// Clears levelState first so an earlier failure cannot count. It then runs the action, lets
	/// 0.05 seconds pass and reports whether the failure value was stored.
	/// </summary>
	static bool FailsAfter(System.Action act)
	{
		PlayerPrefs.SetString("levelState", "");
		act();
		Driver.Wait(0.05f);
		return PlayerPrefs.GetString("levelState") == "falied";
	}

	[Fact]
	public void Job09_HitsLivesAndFailScripts()
	{
		Play(1);
		// A traffic hit should cost one life (5 to 4) and play HitSound without failing the level.
		// Setting life to 0 should fail it.
		Box("traffic", 80);
		Assert.False(FailsAfter(() => Driver.Move("Bus1", 0, -100, 80)));
		Assert.Equal(4, GameConstants.life);
		Assert.True(World.Find("HitSound").audio.isPlaying);
		Assert.True(FailsAfter(() => GameConstants.life = 0));

		Box("Finish", 90);
		Assert.True(FailsAfter(() => Driver.Move("Bus1", 0, -100, 90)));
		// Moving Bus1 to x 30 at the TrafficCar's z is expected to fail the level too.
		Assert.True(FailsAfter(() => Driver.Move("Bus1", 30, -100, World.Find("TrafficCar").transform.position.z)));
		Assert.True(World.Shown("GameOverDialog"));

		// These boxes sit at y -90, clear of the bus at -100. A boxscript crate overlapping a
		// SnowTruck box should not fail the level, but moving it onto a Wall box should.
		Box("SnowTruck", 300, y: -90);
		GameObject crate = Box("Untagged", 300, true, -90);
		crate.AddComponent<boxscript>().levels = Levels();
		Assert.False(FailsAfter(() => EngineHost.Frame()));
		Box("Wall", 310, y: -90);
		Assert.True(FailsAfter(() => crate.transform.position = new Vector3(0, -90, 310)));
		GameObject trap = new GameObject("trap");
		// levelfail is added while the object is inactive, so the failure is expected on
		// SetActive(true), after levels has been assigned.
		trap.SetActive(false);
		trap.AddComponent<levelfail>().levels = Levels();
		Assert.True(FailsAfter(() => trap.SetActive(true)));
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void Job10_PauseResumeRestartAndMainMenu()
	{
		GameScene scene = Play(1);
		GamePlayManager manager = World.Find("GamePlayManager").GetComponent<GamePlayManager>();
		// Pausing is expected to set timeScale to 0, show PauseDialog, set gameIsPaued and hide
		// Controls. Resume should undo each of these and keep BusSound1 playing.
		Driver.Tap("PauseButton");
		Assert.Equal(0f, Time.timeScale);
		Assert.True(World.Shown("PauseDialog") && manager.gameIsPaued);
		Assert.False(World.Shown("Controls"));
		Driver.Tap("Resume");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(World.Shown("PauseDialog") || manager.gameIsPaued);
		Assert.True(World.Shown("Controls") && World.Find("BusSound1").audio.isPlaying);

		Driver.Tap("PauseButton");
		Driver.Tap("PauseButton");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(World.Shown("PauseDialog"));
		Assert.True(World.Shown("Controls")); // the button's own resume turns the controls back on

		// GamePlay is captured before the restart. The test expects it to be destroyed (Unity's
		// null comparison) and replaced by a new active GamePlay, with timeScale back at 1.
		GameObject before = scene.sceneManager.GamePlay;
		Driver.Tap("PauseButton");
		Driver.Tap("PauseRestart");
		Assert.Equal(1f, Time.timeScale);
		Assert.True(before == null);
		Assert.True(scene.sceneManager.GamePlay.activeSelf);

		// Lets the restarted gameplay run before pausing it again and leaving for the menu.
		Driver.Wait(0.1f);
		Driver.Tap("PauseButton");
		Driver.Tap("PauseMainMenu");
		Assert.True(scene.menu.activeSelf);
		Assert.False(scene.sceneManager.GamePlay.activeSelf);
		Assert.Empty(EngineHost.Errors);
	}
}
