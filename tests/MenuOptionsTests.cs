/*
 * Tests of the fighter selection menu. Open waits out the intro, taps Start Game so the options
 * slide in, and returns the controller; the tests then tap fighters, Select and Back, and check
 * the saved choice and the objects' positions.
 */
using UnityEngine;
using Xunit;

public class MenuOptionsTests
{
	static MenuOptionsController Open()
	{
		Frames.Scene("MenuOptions");
		// The 3.2 s and 1.2 s waits let the intro and the slide finish, because taps made while a
		// slide is running are not acted on.
		Frames.Wait(3.2f);
		Frames.Tap("Start Game");
		Frames.Wait(1.2f);
		return Frames.Get<MenuOptionsController>("Menu Options");
	}

	[Fact]
	public void ChosenFighterFliesInTheGame()
	{
		Open();
		Frames.Tap("F17 button");
		Frames.Wait(1.2f);
		Assert.Equal(1, PlayerPrefs.GetInt("currentFighter"));
		// The chosen fighter's button shrinks to scale 0.5. Select then loads the game with F17
		// present and F22 absent.
		Assert.Equal(0.5f, Frames.Get<Transform>("F17 button").localScale.x, 3);
		Frames.Tap("Select");
		Frames.Wait(1);
		Assert.Equal("GameScene01", Application.loadedLevelName);
		Assert.True(GameObject.Find("F17"));
		Assert.False(GameObject.Find("F22"));
	}

	[Fact]
	public void BackSlidesTheMainMenuInAgainAndTapsWaitForTheSlide()
	{
		Open();
		Frames.Tap("Back");
		// The S37 tap comes while the Back slide is running and is ignored, so currentFighter
		// stays 0.
		Frames.Tap("S37 button");
		Assert.Equal(0, PlayerPrefs.GetInt("currentFighter"));
		Frames.Wait(2);
		Assert.Equal(0, Frames.Get<Transform>("Start Game").localPosition.x, 3);
		Assert.Equal(-40, Frames.Get<Transform>("S37 button").localPosition.x, 3);
	}

	[Fact]
	public void ShareLabelFollowsPlatformAndScreenRatio()
	{
		Frames.Fresh();
		Application.platform = RuntimePlatform.Android;
		Screen.width = 1200;
		Scenes.Register();
		Engine.LoadScene("MenuOptions");
		Engine.Step();
		Assert.Equal("Facebook / Google+", Frames.Get<Renderer>("Share").sharedMaterial.name);
		// Share is placed at -7 scaled by the screen ratio: 1200 / 640 / 1.5 = 1.25, giving -8.75.
		Assert.Equal(-7 * (1200f / 640 / 1.5f), Frames.Get<Transform>("Share").localPosition.x, 3);
	}
}
