using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MainMenuTests
{
	[Fact]
	public void MissionsButtonLoadsLevelTwo()
	{
		Engine.Reset();
		Engine.Log = _ => { };
		foreach (var name in new[] { "MainMenu", "GameScene01", "Missions" })
			Engine.AddScene(name, () => { if (name == "MainMenu") new GameObject("Menu").AddComponent<MainMenu>(); });
		Engine.LoadScene(0);
		Engine.Step();
		var missions = GUI.drawn.Single(d => d.text == "Missions").rect;
		Input.mousePosition = new Vector3(missions.x + 10, Screen.height - missions.y - 10, 0);
		Input.SetMouseButton(0, true);
		Engine.Step();
		Assert.Equal("Missions", Application.loadedLevelName);
	}
}
