/*
 * Pause menu and device back button tests. They open MenuPauseController in the normal or dead
 * layout and check time scale, audio, which HUD objects are shown, and that leaving through a
 * button restores time and audio before the scene loads. On Android, Escape should toggle the
 * pause menu, and DeviceBackButton should quit only on phones.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PauseTests
{
	/// <summary>
	/// Loads the game, opens the pause menu in the normal or dead layout, and steps once so it is
	/// shown.
	/// </summary>
	static void Pause(bool isDead)
	{
		Frames.Scene("GameScene01");
		Frames.Get<MenuPauseController>("Pause Menu").show(isDead);
		Engine.Step();
	}

	[Fact]
	public void ShowPausesAndResumeGoesOn()
	{
		Pause(false);
		// Pausing stops time and audio and hides the Canvas HUD. Resume undoes all three and hides
		// its own button.
		Assert.Equal(0, Time.timeScale);
		Assert.True(AudioListener.pause);
		Assert.False(GameObject.Find("Canvas"));
		Frames.Tap("Resume");
		Assert.Equal(1, Time.timeScale);
		Assert.False(AudioListener.pause);
		Assert.True(GameObject.Find("Canvas"));
		Assert.False(GameObject.Find("Resume"));
	}

	[Fact]
	public void ShowAgainTogglesAndTheDeadLayoutHasNoResume()
	{
		Pause(true);
		Assert.False(GameObject.Find("Resume"));
		// The dead layout has no Resume button and puts Restart at height 1002. Calling show a
		// second time closes the menu and restores time.
		Assert.Equal(1002, Frames.Get<Transform>("Restart").position.y, 3);
		Frames.Get<MenuPauseController>("Pause Menu").show(true);
		Assert.Equal(1, Time.timeScale);
		Assert.False(GameObject.Find("Restart"));
	}

	[Theory]
	[InlineData("Restart", "GameScene01")]
	[InlineData("Main Menu", "MainMenu")]
	public void LeavingRestoresTimeAndAudioBeforeLoading(string button, string scene)
	{
		var log = Frames.Scene("GameScene01");
		Frames.Get<MenuPauseController>("Pause Menu").show();
		Engine.Step();
		// The button is pressed by projecting its world position through the first touch camera to
		// screen space and holding the mouse button there.
		Input.mousePosition = Scenes.touchCameras[0].WorldToScreenPoint(Frames.Get<Transform>(button).position);
		Input.SetMouseButton(0, true);
		Engine.Step();
		// Time and audio should be restored before the new scene loads, so that scene does not
		// start paused.
		Assert.Equal(1, Time.timeScale);
		Assert.False(AudioListener.pause);
		Assert.Equal($"[scene] loaded {scene}", log.Last());
	}

	[Fact]
	public void BackButtonOpensThePauseMenuOncePerPress()
	{
		Frames.Fresh();
		Application.platform = RuntimePlatform.Android;
		Scenes.Register();
		Engine.LoadScene("GameScene01");
		Input.SetKey(KeyCode.Escape, true);
		// Escape held for half a second opens the menu only once. Releasing it and pressing again
		// closes the menu.
		Frames.Wait(0.5f);
		Assert.Equal(0, Time.timeScale);
		Input.SetKey(KeyCode.Escape, false);
		Engine.Step();
		Input.SetKey(KeyCode.Escape, true);
		Engine.Step();
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void BackButtonQuitsOnPhonesOnly()
	{
		var log = Frames.Fresh();
		// A DeviceBackButton set to exit ignores Escape on the default platform, then quits
		// exactly once after the platform becomes iPhone.
		new GameObject("Back").AddComponent<DeviceBackButton>().action = DeviceBackButton.Action.exit;
		Input.SetKey(KeyCode.Escape, true);
		Frames.Wait(0.5f);
		Assert.False(Application.quitRequested);
		Application.platform = RuntimePlatform.IPhonePlayer;
		Frames.Wait(0.5f);
		Assert.True(Application.quitRequested);
		Assert.Single(log, "[app] Quit");
	}
}
