/*
 * End-to-end check that forty helicopter kills, saved in helicopterCount, put a check mark beside
 * mission three on a Missions screen registered only for this test.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MissionTests
{
	[Fact]
	public void FortyHelicopterKillsCheckMissionThree()
	{
		Frames.Fresh();
		Engine.AddScene("Missions", () => new GameObject("Missions").AddComponent<MissionMenu>().checkMark = new Texture { name = "check" });
		new GameObject("Score").AddComponent<ScoreController>().labelXPCount = new GameObject("XP").AddComponent<Text>();
		new GameObject("Waves").AddComponent<SpawnPointController>();
		var explosion = Engine.Prefab(new GameObject("Explosion"));
		for (int i = 0; i < 40; i++)
		{
			var enemy = new GameObject("Copter") { tag = "enemy" };
			enemy.AddComponent<EnemyPlaneAI>().enemyType = EnemyType.helicopter;
			var health = enemy.AddComponent<HealthScript>();
			health.explosionFXPrefab = explosion;
			health.health = 0;
		}
		// Health 0 counts as dead, so this one step kills all forty helicopters at once.
		Engine.Step();
		Assert.Equal(40, PlayerPrefs.GetInt("helicopterCount"));
		Engine.LoadScene("Missions");
		Engine.Step();
		var label = GUI.drawn.Single(d => d.text == "03) Destroy 40 Copters.").rect;
		// The check mark is expected 3 * 2 = 6 pixels above the mission label.
		Assert.Contains(GUI.drawn, d => d.text == "check" && System.Math.Abs(d.rect.y - (label.y - 3 * 2)) < 0.01f);
	}
}
