/*
 * Covers the in-app store, the driving HUD buttons and HudCameraScript. Paid raises a market
 * purchase event with an empty payload, and Capture swaps EngineHost.Log for a StringWriter so
 * store messages can be matched. Car, Wheel and Hud fetch Bus1's VehicleControl, its named
 * WheelColliders and the HUD camera script. Played searches every AudioSource on Bus1 for a
 * one-shot clip with the given name.
 */
using System.Collections.Generic;
using System.IO;
using Soomla.Store;
using UnityEngine;
using Xunit;

public class StoreHudDrivingTests
{
	static int AdsFlag() { return PlayerPrefs.GetInt(GameConstants.remove_Ads_Preference_Tag); }
	static void Paid(VirtualGood good) { StoreEvents.OnMarketPurchase(good, "", new Dictionary<string, string>()); }
	static StringWriter Capture() { StringWriter log = new StringWriter(); EngineHost.Log = log; return log; }

	static VehicleControl Car() { return World.Find("Bus1").GetComponent<VehicleControl>(); }
	static WheelCollider Wheel(string name) { return World.Find(name + "WheelCollider").GetComponent<WheelCollider>(); }
	static HudCameraScript Hud() { return World.Find("HudCamera").GetComponent<HudCameraScript>(); }
	static bool Played(string clip) { return System.Array.Exists(World.Find("Bus1").GetComponents<AudioSource>(), a => a.oneShots.Exists(c => c.name == clip)); }

	[Fact]
	public void Job02_RemoveAdsAsksTheMarketAndAPaidAnswerRemovesAds()
	{
		World.Start();
		StringWriter log = Capture();
		Driver.Tap("RemoveAds");
		// A tap only asks the market. With no payment, the ads flag stays 0 and the banner and
		// button remain.
		Assert.Contains("asked the market for remove_ads (product inapp_remove_ads); the purchase was not paid", log.ToString());
		Assert.Equal(0, AdsFlag());
		Assert.True(MoPubAds.BannerVisible && World.Shown("RemoveAds"));

		// The paid event on its own is expected to set the flag to 1 and remove the banner and the
		// button.
		Paid(IStoreImplementation.REMOVE_ADS);
		Assert.Equal(1, AdsFlag());
		Assert.False(MoPubAds.BannerCreated || MoPubAds.BannerVisible || World.Shown("RemoveAds"));
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void Job02_EveryProductKeyMapsToItsItemAndBackAndAPaidFlagSkipsAds()
	{
		GameScene scene = World.Start();
		InAppStore store = World.Find("Store").GetComponent<InAppStore>();
		string[] keys = { InAppStore.removeAdsProductKey, InAppStore.currencyPack1Key, InAppStore.currencyPack2Key, InAppStore.currencyPack3Key };
		VirtualGood[] goods = { IStoreImplementation.REMOVE_ADS, IStoreImplementation.CURRENCY_PACK_1, IStoreImplementation.CURRENCY_PACK_2, IStoreImplementation.CURRENCY_PACK_3 };
		StringWriter log = Capture();
		// Each request line pairs a key with its good's ID, and paying that good logs the key
		// back. keys and goods must stay in the same order.
		for (int i = 0; i < 4; i++)
		{
			store.purchaseInApp(keys[i]);
			Assert.Contains("asked the market for " + goods[i].ID + " (product " + keys[i] + ")", log.ToString());
			Paid(goods[i]);
			Assert.Contains("Successfull Purchase Key: " + keys[i], log.ToString());
		}
		int length = log.ToString().Length;
		// An unknown key should log nothing, which is checked by comparing log lengths.
		store.purchaseInApp("unknown");
		Assert.Equal(length, log.ToString().Length);
		World.Find("Store").GetComponent<InAppTestingScript>().buttonClicked();
		Assert.EndsWith("asked the market for remove_ads (product inapp_remove_ads); the purchase was not paid", log.ToString().TrimEnd());

		// Remove ads was paid above, so reloading the menu should create no banner and request no
		// interstitial.
		int requests = MoPubAds.InterstitialRequests;
		scene.sceneManager.LoadTruckSelection();
		scene.sceneManager.LoadMainMenu();
		Assert.False(MoPubAds.BannerCreated || World.Shown("RemoveAds"));
		Assert.Equal(requests, MoPubAds.InterstitialRequests);
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void Job06_HudButtonsDriveTheBus()
	{
		World.PlayFirstLevel();
		VehicleControl car = Car();
		// Sets a forward speed of 10. Holding Race for 0.6 s should grow the button to 1.1 and
		// drive both wheels; releasing resets hudSpeed at once and the scale after 0.6 s.
		car.rigidbody.velocity = new Vector3(0, 0, 10);
		Driver.Press("Race");
		Driver.Wait(0.6f);
		Assert.Equal(1, car.hudSpeed);
		Assert.True(Wheel("FrontRight").motorTorque > 0 && Wheel("BackLeft").motorTorque > 0);
		Assert.Equal(1.1f, World.Find("Race").transform.localScale.x, 2);
		Driver.Release();
		Assert.Equal(0, car.hudSpeed);
		Driver.Wait(0.6f);
		Assert.Equal(1f, World.Find("Race").transform.localScale.x, 2);

		Driver.Press("Brake");
		Driver.Wait(0.2f);
		// Braking should put full brakePower on the back wheel. It should also start two
		// WheelParticle children with audio and emission on.
		Assert.Equal(car.carSetting.brakePower, Wheel("BackRight").brakeTorque);
		Assert.True(World.Find("BrakeLight").GetComponent<Light>().intensity > 1);
		int skids = 0;
		for (int i = 0; i < car.transform.childCount; i++)
		{
			GameObject p = car.transform.GetChild(i).gameObject;
			if (p.name == "WheelParticle" && p.audio.isPlaying && p.GetComponent<ParticleSystem>().enableEmission) skids++;
		}
		Assert.Equal(2, skids);
		Driver.Release();

		// Gear flips the HUD direction to -1, so Race gives hudSpeed -1. A second tap restores 1.
		Driver.Tap("Gear");
		Assert.Equal(-1, Hud().direction);
		Driver.Press("Race");
		Assert.Equal(-1, car.hudSpeed);
		Driver.Release();
		Driver.Tap("Gear");
		Assert.Equal(1, Hud().direction);

		Driver.Tap("Horn");
		Assert.True(Played("horn"));
		// CameraSwitch toggles between the inside camera with the dashboard and the outside
		// camera.
		Driver.Tap("CameraSwitch");
		Assert.True(World.Shown("InsideCamera") && World.Shown("Dashboard"));
		Assert.False(World.Shown("OutsideCamera"));
		Driver.Tap("CameraSwitch");
		Assert.True(World.Shown("OutsideCamera"));
		Assert.False(World.Shown("InsideCamera") || World.Shown("Dashboard"));
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void Job06_ReverseNitroAndTheClickHandlers()
	{
		World.PlayFirstLevel();
		VehicleControl car = Car();
		// At speed 1 the click handlers are called directly. Braking from near standstill should
		// give hudSpeed -1, gear 0, negative motor torque and the reverse light.
		car.rigidbody.velocity = new Vector3(0, 0, 1);
		World.Find("Race").GetComponent<Accelrate>().clickStart(null);
		Assert.Equal(1, car.hudSpeed);
		World.Find("Race").GetComponent<Accelrate>().clickEnd(null);
		Assert.Equal(0, car.hudSpeed);
		World.Find("Brake").GetComponent<ApplyBreak>().clickStart(null);
		Assert.Equal(-1, car.hudSpeed);
		Driver.Wait(0.3f);
		Assert.Equal(0, car.currentGear);
		Assert.True(Wheel("FrontLeft").motorTorque < 0);
		Assert.True(World.Find("ReverseLight").GetComponent<Light>().intensity > 1);
		World.Find("Brake").GetComponent<ApplyBreak>().clickEnd(null);
		Assert.Equal(0, car.hudSpeed);

		// Manual gearbox at speed 20: three page-up shifts, each after 1.1 s, should reach gear 3
		// before Nitro is pressed.
		car.carSetting.automatic = false;
		car.rigidbody.velocity = new Vector3(0, 0, 20);
		Driver.Wait(1.1f);
		Driver.Key("page up");
		Driver.Wait(1.1f);
		Driver.Key("page up");
		Driver.Wait(1.1f);
		Driver.Key("page up");
		Assert.Equal(3, car.currentGear);
		Driver.Press("Nitro");
		Driver.Wait(0.5f);
		Assert.True(car.hudNitro && car.carSounds.nitro.isPlaying);
		Assert.True(car.powerShift < 100 && car.carParticles.shiftParticle1.emissionRate > 10);
		Driver.Release();
		Assert.False(car.hudNitro);
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void Job06_TheEditorReadsTheKeyboard()
	{
		// On the editor platform, the axes drive and steer the wheels while hudSpeed stays 0. Jump
		// brakes fully, and the Race button still works.
		World.PlayFirstLevel(RuntimePlatform.WindowsEditor);
		EngineHost.SetAxis("Vertical", 1);
		EngineHost.SetAxis("Horizontal", 1);
		Driver.Wait(0.2f);
		Assert.Equal(0, Car().hudSpeed);
		Assert.True(Wheel("BackRight").motorTorque > 0);
		Assert.True(Wheel("FrontRight").steerAngle > 0);
		EngineHost.SetButton("Jump", true);
		Driver.Wait(0.1f);
		Assert.Equal(Car().carSetting.brakePower, Wheel("BackRight").brakeTorque);
		EngineHost.SetButton("Jump", false);
		Driver.Press("Race");
		Driver.Wait(0.6f);
		Assert.Equal(1, Car().hudSpeed);
		Assert.Equal(1.1f, World.Find("Race").transform.localScale.x, 2);
		Driver.Release();
		Assert.Equal(0, Car().hudSpeed);
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void Job06_TheCameraSwitchStillTogglesAfterPause()
	{
		World.PlayFirstLevel();
		// Inside view, pause, resume: the next switch must still go back to the outside view.
		Driver.Tap("CameraSwitch");
		Driver.Tap("PauseButton");
		Driver.Tap("Resume");
		Driver.Tap("CameraSwitch");
		Assert.True(World.Shown("OutsideCamera"));
		Assert.False(World.Shown("InsideCamera"));
		Driver.Tap("CameraSwitch");
		Assert.True(World.Shown("InsideCamera") && World.Shown("Dashboard"));
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void Job11_TimeBarEarningsAndAnObjectiveEndInGameOver()
	{
		World.PlayFirstLevel();
		HudCameraScript hud = Hud();
		// With totalTime 100, remaining times of 90, 70, 40 and 20 are expected to give earnings
		// of 200, 150, 120 and 90, and the time bar's x scale should follow timeBarValue.
		hud.totalTime = 100;
		float[] times = { 90, 70, 40, 20 };
		int[] earnings = { 200, 150, 120, 90 };
		for (int i = 0; i < 4; i++)
		{
			hud.mytime = times[i];
			Driver.Wait(0.02f);
			Assert.Equal(earnings[i], hud.earning);
			Assert.Equal(hud.timeBarValue, World.Find("timeBar").transform.localScale.x);
		}

		// Finishing a gasStation stop should set gasStation, hide the stop and the bar, and show
		// objectiveCheck. objectiveDialog should rise 5 within 1.1 s and drop back within a
		// further 2.1 s.
		GameObject stop = new GameObject("Stop");
		stop.tag = "gasStation";
		hud.showProgressBar(stop);
		Assert.True(World.Shown("progressBar"));
		float y = hud.objectiveDialog.transform.position.y;
		hud.progressbarFinished(null);
		Assert.True(hud.gasStation && World.Shown("objectiveCheck"));
		Assert.False(stop.activeSelf || World.Shown("progressBar"));
		Driver.Wait(1.1f);
		Assert.Equal(y + 5, hud.objectiveDialog.transform.position.y, 3);
		Driver.Wait(2.1f);
		Assert.Equal(y, hud.objectiveDialog.transform.position.y, 3);
		Assert.False(World.Shown("objectiveCheck"));

		// Zero time left should load the Game Over level with GameOver set to TimeUp.
		hud.mytime = 0;
		Driver.Wait(0.02f);
		Assert.Equal("Game Over", Application.loadedLevelName);
		Assert.Equal("TimeUp", PlayerPrefs.GetString("GameOver"));
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void Job11_TagsLivesLightsAndPause()
	{
		World.PlayFirstLevel();
		HudCameraScript hud = Hud();
		// An untagged second showProgressBar call is expected not to replace the tagged stop,
		// which finishing deactivates. Once all four tags are done, LevelComplete leads to Game
		// Over.
		foreach (string tag in new[] { "startPosition", "repairShop", "sleepingPosition", "endPosition" })
		{
			GameObject stop = new GameObject(tag);
			stop.tag = tag;
			hud.showProgressBar(stop);
			hud.showProgressBar(new GameObject("other"));
			hud.progressbarFinished(null);
			Assert.False(stop.activeSelf);
		}
		Assert.True(hud.startPosition && hud.repairShop && hud.sleepStation && hud.endPosition);
		Assert.Equal("LevelComplete", PlayerPrefs.GetString("GameOver"));
		Assert.Equal("Game Over", Application.loadedLevelName);

		// Two back-to-back consumeLife calls cost one life. After 1.3 s another call costs one
		// more, and the text shows " x 3".
		hud.consumeLife();
		hud.consumeLife();
		Assert.Equal(4, hud.lifes);
		Assert.True(Played("crash"));
		Driver.Wait(1.3f);
		hud.consumeLife();
		Assert.Equal(3, hud.lifes);
		Driver.Wait(0.02f);
		Assert.Equal(" x 3", World.Find("lifesNumber").GetComponent<TextMesh>().text);

		Driver.Tap("LightButton");
		Assert.True(World.Shown("HeadLights") && Played("light"));
		Driver.Tap("LightButton");
		Assert.False(World.Shown("HeadLights"));

		// While paused, mytime should not change over 0.1 s.
		hud.pauseFunction();
		float left = hud.mytime;
		Driver.Wait(0.1f);
		Assert.Equal(left, hud.mytime);
		Assert.False(World.Shown("Controls"));
		Assert.True(World.Shown("PauseDialog"));
		hud.resumeFunction();
		Assert.True(World.Shown("Controls"));
		Assert.False(World.Shown("PauseDialog"));

		// Level is loaded again first, so that zero lives is then seen moving to Game Over with
		// GameOver set to Crash.
		Application.LoadLevel("Level");
		hud.lifes = 0;
		Driver.Wait(0.02f);
		Assert.Equal("Game Over", Application.loadedLevelName);
		Assert.Equal("Crash", PlayerPrefs.GetString("GameOver"));
		Assert.Empty(EngineHost.Errors);
	}
}
