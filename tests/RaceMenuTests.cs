/*
 * Race menu tests. A hand-built MainMenuController is driven by taps through the touch camera,
 * checking that New Race wipes saved race points, that Continue keeps them, and that taps made
 * before the intro slide ends are ignored.
 */
using UnityEngine;
using Xunit;

public class RaceMenuTests
{
	/// <summary>
	/// Builds a minimal race menu: a main camera, an orthographic touch camera at z = -10, and five
	/// labels with colliders placed left or right of centre. It also saves points so the tests can
	/// see whether they get wiped.
	/// </summary>
	static MainMenuController Menu()
	{
		Frames.Fresh();
		new GameObject("Main Camera").AddComponent<Camera>();
		var touch = new GameObject("Touch Camera").AddComponent<Camera>();
		touch.orthographic = true;
		touch.transform.position = new Vector3(0, 0, -10);
		var menu = new GameObject("Race Menu").AddComponent<MainMenuController>();
		GameObject Label(string name, float x, float y)
		{
			var g = new GameObject(name);
			g.transform.position = new Vector3(x, y, 9);
			g.AddComponent<Collider>().size = new Vector3(4, 1.5f, 0.2f);
			return g;
		}
		menu.labelTitle1 = Label("Title", -30, 7.25f);
		menu.labelTitle2 = Label("Title 2", 30, 4.5f);
		menu.labelNewRace = Label("New Race", -30, 0.5f);
		menu.labelContinue = Label("Continue", 30, -1.5f);
		menu.labelMoreGames = Label("More Games", -30, -3.5f);
		menu.buttonNewGame = menu.labelNewRace.transform;
		menu.buttonStartGame = menu.labelContinue.transform;
		menu.buttonMoreGames = menu.labelMoreGames.transform;
		PlayerPrefs.SetInt("PlayerPointsTrack3", 50);
		PlayerPrefs.SetInt("Enemy2PointsTrack10", 7);
		return menu;
	}

	[Fact]
	public void NewRaceResetsSavedPoints()
	{
		Menu();
		Frames.Wait(2.7f);
		// After 2.7 s the intro slide is over. Tapping New Race through the second camera clears
		// the saved track points, sets PlayerPosition to -1 and slides the label back out to x =
		// -30.
		Frames.Tap("New Race", Camera.allCameras[1]);
		Frames.Wait(0.7f);
		Assert.Equal(0, PlayerPrefs.GetInt("PlayerPointsTrack3"));
		Assert.Equal(0, PlayerPrefs.GetInt("Enemy2PointsTrack10"));
		Assert.Equal(-1, PlayerPrefs.GetInt("PlayerPosition"));
		Assert.Equal(-30, Frames.Get<Transform>("New Race").position.x, 3);
	}

	[Fact]
	public void ContinueKeepsPointsAndEarlyTapsAreIgnored()
	{
		Menu();
		Frames.Wait(2.3f);
		// At 2.3 s the slide is still running, so this tap is ignored and the label settles at x =
		// 0.
		Frames.Tap("New Race", Camera.allCameras[1]);
		Frames.Wait(1);
		Assert.Equal(0, Frames.Get<Transform>("New Race").position.x, 3);
		// Continue keeps the saved 50 points and slides its label out to x = 30.
		Frames.Tap("Continue", Camera.allCameras[1]);
		Frames.Wait(0.7f);
		Assert.Equal(50, PlayerPrefs.GetInt("PlayerPointsTrack3"));
		Assert.Equal(30, Frames.Get<Transform>("Continue").position.x, 3);
	}
}
