/*
 * Tests of the main menu and the missions screen. IMGUI buttons are found by label in GUI.drawn
 * and clicked, and the test checks which level loads; layout and skin are checked at two screen
 * sizes, and mission check marks are compared with saved PlayerPrefs progress. The assembly
 * attribute turns off parallel test runs because Screen, Input, PlayerPrefs and Application are
 * static state shared by every test.
 */
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MainMenuTests
{
	[Fact]
	public void StartGameShowsLoadingThenLoadsTheFight()
	{
		Frames.Scene("MainMenu");
		Frames.Click(Frames.Drawn("Start Game"));
		// One click should both draw the loading label and load GameScene01.
		Assert.Contains(GUI.drawn, d => d.text == "Loading Game...");
		Assert.Equal("GameScene01", Application.loadedLevelName);
	}

	[Fact]
	public void MissionsButtonLoadsLevelTwo()
	{
		Frames.Scene("MainMenu");
		Frames.Click(Frames.Drawn("Missions"));
		Assert.Equal(2, Application.loadedLevel);
	}

	/// <summary>
	/// Buttons scale with screen height. At 640 high Start Game is 440x120 at (260, 200); at 320
	/// every number halves. Missions sits directly below Start Game, and the smaller skin is used
	/// at 480x320.
	/// </summary>
	[Theory]
	[InlineData(960, 640, 260, 200, 440, 120, false)]
	[InlineData(480, 320, 130, 100, 220, 60, true)]
	public void ButtonsAndSkinFollowTheScreenHeight(int width, int height, float x, float y, float w, float h, bool small)
	{
		Frames.Fresh();
		Screen.width = width;
		Screen.height = height;
		Scenes.Register();
		Engine.LoadScene("MainMenu");
		Engine.Step();
		var menu = Frames.Get<MainMenu>("Menu");
		Assert.Equal(new Rect(x, y, w, h), Frames.Drawn("Start Game"));
		Assert.Equal(new Rect(x, y + h, w, h), Frames.Drawn("Missions"));
		Assert.Same(small ? menu.guiSkin_480x320 : menu.guiSkin, GUI.skin);
	}

	[Fact]
	public void MissionsScreenChecksSavedProgressAndGoesBack()
	{
		Frames.Fresh();
		PlayerPrefs.SetInt("fly300", 1);
		PlayerPrefs.SetInt("destroy20Enemies", 20);
		Scenes.Register();
		Engine.LoadScene("Missions");
		Engine.Step();
		// Eight mission labels are drawn, and a check mark appears 6 pixels above the label of
		// each completed mission, here missions 1 and 2.
		Assert.Equal(8, GUI.drawn.Count(d => d.kind == "label"));
		var checks = GUI.drawn.Where(d => d.text == "check mark").Select(d => d.rect.y).ToList();
		Assert.Equal(new[] { Frames.Drawn("01) Fly 300 km.").y - 6, Frames.Drawn("02) Destroy 20 enemies.").y - 6 }, checks);
		Frames.Click(Frames.Drawn("Back"));
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void MissionsNeedTheFlagOrTheWholeCount()
	{
		Frames.Fresh();
		// Of these four saved values, only the f17Count of 40 should complete a mission, number 8.
		// A flag of 2 and counts one short leave the other missions unchecked.
		PlayerPrefs.SetInt("fly300", 2);
		PlayerPrefs.SetInt("destroy20Enemies", 19);
		PlayerPrefs.SetInt("s37Count", 39);
		PlayerPrefs.SetInt("f17Count", 40);
		Scenes.Register();
		Engine.LoadScene("Missions");
		Engine.Step();
		Assert.Equal(new[] { Frames.Drawn("08) Destroy 40 Sky Kongs.").y - 6 }, GUI.drawn.Where(d => d.text == "check mark").Select(d => d.rect.y));
	}
}
