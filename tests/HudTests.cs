/*
 * HUD tests covering the scene's armor, speed and XP readouts, where HUDController places the
 * background panel and minimap, and the best-XP record that ScoreController keeps in PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HudTests
{
	[Fact]
	public void HudShowsArmorSpeedAndXPAndPlacesItsPanels()
	{
		Frames.Fresh();
		// Fighter 1 is chosen before the scene loads, and its speed readout should be 560 km/h.
		PlayerPrefs.SetInt("currentFighter", 1);
		Scenes.Register();
		Engine.LoadScene("GameScene01");
		Frames.Wait(0.2f);
		Assert.Equal("ARMOR: 100%", Frames.Get<Text>("Armor 3D").text);
		Assert.Equal("Speed: 560 km/h", Frames.Get<TextMesh>("Speed").text);
		PlayerPlaneControl.sharedInstance().healthScript.health = 40;
		ScoreController.sharedInstance().setXP(15);
		Frames.Wait(0.2f);
		Assert.Equal("ARMOR: 40%", Frames.Get<Text>("Armor 3D").text);
		Assert.Equal("XP: 15", Frames.Get<Text>("XP").text);
		// At the default screen size the background panel sits at y = 580, which is 60 below a
		// 640-pixel height.
		Assert.Equal(new Rect(20, 580, 350, 60), Frames.Get<GUITexture>("Background HUD").pixelInset);
		Assert.Equal(1 - 7.5f, Frames.Get<Transform>("Minimap").localPosition.x, 3);
	}

	[Fact]
	public void SmallScreensKeepTheHudWidthAndBestXPIsKeptUntilPassed()
	{
		Frames.Fresh();
		Screen.width = 480;
		Screen.height = 320;
		var background = new GameObject("Background").AddComponent<GUITexture>();
		background.pixelInset = new Rect(10, 0, 200, 60);
		var hud = new GameObject("HUD");
		// The HUD object is inactive while the background reference is assigned, so HUDController
		// only runs once it is activated with the field already set.
		hud.SetActive(false);
		hud.AddComponent<HUDController>().backbroundHUD = background;
		hud.SetActive(true);
		// On a 480x320 screen the panel keeps its x and width and moves to y = 320 - 60 = 260.
		Assert.Equal(new Rect(10, 260, 200, 60), background.pixelInset);

		PlayerPrefs.SetInt("bestXpCount", 30);
		var score = new GameObject("Score").AddComponent<ScoreController>();
		score.labelXPCount = new GameObject("XP").AddComponent<Text>();
		// The saved best of 30 survives a first call of 20 and is replaced once a second call
		// brings the running total to 40, so setXP adds to the total rather than replacing it.
		score.setXP(20);
		Assert.Equal(30, PlayerPrefs.GetInt("bestXpCount"));
		score.setXP(20);
		Assert.Equal(40, PlayerPrefs.GetInt("bestXpCount"));
	}
}
