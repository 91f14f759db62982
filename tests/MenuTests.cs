/*
 * Checks the start state: only the menu is active, TRUCKMAIN sits under it at truckposition, the
 * banner shows, and the on-start interstitial was requested. It then checks the menu's buttons,
 * the Escape exit dialog, Play, and quitting through ExitYes.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void Job01_StartShowsTheMenuAndItsButtonsAnswer()
	{
		GameScene scene = World.Start();
		Assert.True(scene.menu.activeSelf);
		Assert.False(scene.truckSelection.activeSelf || scene.levelSelection.activeSelf || scene.sceneManager.GamePlay.activeSelf);
		Assert.Equal(scene.menu.transform, scene.sceneManager.TRUCKMAIN.transform.parent);
		Assert.Equal(scene.sceneManager.truckposition.transform.position, scene.sceneManager.TRUCKMAIN.transform.position);
		Assert.True(MoPubAds.BannerVisible);
		Assert.Equal(MoPubAds._interstitialOnStartId, MoPubAds.LastInterstitial);

		Driver.Tap("Feedback");
		Assert.Equal("SendFeedbackMail", AGameUtils.LastAction);
		Driver.Tap("MoreApps");
		Assert.Equal("moreAppsLink", AGameUtils.LastAction);
		Driver.Tap("Restore");
		Assert.True(World.Find("ButtonSound").audio.isPlaying);

		Driver.Key("Escape");
		Assert.True(World.Find("ExitDialog").activeSelf);
		Driver.Tap("ExitNo");
		Assert.False(World.Find("ExitDialog").activeSelf);

		Driver.Tap("Play");
		Assert.True(scene.truckSelection.activeSelf);
		Assert.False(scene.menu.activeSelf);

		// Play left the menu, so the menu is loaded again before Escape opens the exit dialog a
		// second time.
		scene.sceneManager.LoadMainMenu();
		Driver.Key("Escape");
		Driver.Tap("ExitYes");
		Assert.True(EngineHost.HasQuit);
		Assert.Empty(EngineHost.Errors);
	}
}
