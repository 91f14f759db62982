/*
 * Drives truck and level selection with taps. PlayerPrefs is the shared record of cash, owned
 * cars, unlocked levels and the chosen truck and level, and the text_price TextMesh shows the
 * price of the car on display.
 */
using UnityEngine;
using Xunit;

public class SelectionTests
{
	static string Price() { return World.Find("text_price").GetComponent<TextMesh>().text; }

	[Fact]
	public void Job03_VehicleSelectionBrowsesBuysAndSelects()
	{
		GameScene scene = World.Start();
		// 700 cash covers the 500 car once and leaves 200, which is too little for the next car,
		// so buying that one opens LockedDialog.
		PlayerPrefs.SetInt("totalcash", 700);
		Driver.Tap("Play");
		Driver.Tap("NextButton");
		Assert.True(World.Shown("Car2") && World.Shown("Spec2") && World.Shown("LockSprite") && World.Shown("CarBuyButton"));
		Assert.False(World.Shown("Car1"));
		Assert.Equal("500", Price());

		Driver.Tap("SelectButton");
		Assert.True(World.Shown("LockedDialog"));
		Driver.Tap("LockedDialogOkButton");
		Assert.False(World.Shown("LockedDialog"));

		Driver.Tap("CarBuyButton");
		// Buying Car2 stores car1, so a car's pref index is one below its display number.
		Assert.Equal(1, PlayerPrefs.GetInt("car1"));
		Assert.Equal(200, PlayerPrefs.GetInt("totalcash"));
		Assert.Equal("0", Price());
		Assert.False(World.Shown("LockSprite"));

		Driver.Tap("NextButton");
		Driver.Tap("CarBuyButton");
		Assert.True(World.Shown("LockedDialog"));
		Assert.Equal(0, PlayerPrefs.GetInt("car2"));
		Driver.Tap("LockedDialogOkButton");

		Driver.Tap("PrevButton");
		Driver.Tap("SelectButton");
		// Selecting Car2 stores Truck 2 and selectedBus 1, then moves on to level selection.
		Assert.Equal(2, PlayerPrefs.GetInt("Truck"));
		Assert.Equal(1, CarSelectionScript.selectedBus);
		Assert.True(scene.levelSelection.activeSelf);
		Assert.False(scene.truckSelection.activeSelf);
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void Job03_BackReturnsToTheMenuAndUnlockAllOpensTheStore()
	{
		GameScene scene = World.Start();
		Driver.Tap("Play");
		Driver.Tap("UnlockAllButton");
		Assert.Equal("Store", Application.loadedLevelName);
		// Calls the purchase listener directly with the unlock-all id, which should mark car3
		// owned and hide the button.
		scene.truckSelection.GetComponent<CarSelectionScript>().StoreSuccessfullPurchaseEventListener(".unlockcars");
		Assert.Equal(1, PlayerPrefs.GetInt("car3"));
		Assert.False(World.Shown("UnlockAllButton"));
		Driver.Tap("BackButton");
		Assert.True(scene.menu.activeSelf);
		Assert.False(scene.truckSelection.activeSelf);
	}

	[Fact]
	public void Job04_LevelSelectionStartsAnUnlockedLevel()
	{
		GameScene scene = World.Start();
		Driver.Tap("Play");
		Driver.Tap("NextButton");
		// car1 is owned through prefs before Select. With UnlockedLevel at 1, the Level2 button
		// leaves selection open.
		PlayerPrefs.SetInt("car1", 1);
		Driver.Tap("SelectButton");
		Driver.Tap("Level2Button");
		Assert.Equal(1, PlayerPrefs.GetInt("UnlockedLevel"));
		Assert.True(scene.levelSelection.activeSelf);

		PlayerPrefs.SetInt("UnlockedLevel", 2);
		// Reloading the menu and then selection is expected to let the level buttons see
		// UnlockedLevel 2.
		scene.sceneManager.LoadMainMenu();
		scene.sceneManager.LoadLevelSelection();
		Driver.Tap("Level2Button");
		Driver.Wait(0.1f);
		Assert.Equal(2, PlayerPrefs.GetInt("level"));
		Assert.False(scene.levelSelection.activeSelf);
		GameObject levels = World.Find("LevelManager");
		Assert.True(levels.transform.GetChild(1).gameObject.activeSelf);
		Assert.False(levels.transform.GetChild(0).gameObject.activeSelf);
		Assert.True(World.Find("Bus2").activeSelf);
		Assert.Equal("Bus2", World.Find("Vehicles").GetComponent<Veichle_Manager>().getCurrentVeichle().name);
		Assert.Equal("2D/LevelSelection/Levels Text/l2", World.Find("levelStrip").GetComponent<SpriteRenderer>().sprite.name);
		Assert.Empty(EngineHost.Errors);
	}
}
