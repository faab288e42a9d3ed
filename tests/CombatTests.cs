/*
 * Xunit tests of damage and death, driving HealthScript, SceneCollider and DestroyObjects either
 * through a loaded GameScene01 or through bare GameObjects built in a fresh world. Each test then
 * checks health values, spawned clones, saved PlayerPrefs counters and HUD text. Collisions are
 * built by hand with a collider on a tagged GameObject, so the tag alone picks the damage rule
 * under test.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CombatTests
{
	/// <summary>
	/// Only the collider of the Collision is set, on a new GameObject named and tagged with the
	/// given tag; the damage rules read nothing else from it.
	/// </summary>
	static Collision Hit(string tag) => new Collision { collider = new GameObject(tag) { tag = tag }.AddComponent<Collider>() };

	[Fact]
	public void DivingIntoTheGroundKillsThePlayer()
	{
		Frames.Scene("GameScene01");
		// Holding the up arrow for five seconds dives the plane into the ground. Health should end
		// at -1, the Player object should be gone, exactly one explosion clone should exist and
		// the 3D armor label should read 0%.
		Input.SetKey(KeyCode.UpArrow, true);
		Frames.Wait(5);
		Assert.Equal(-1, PlayerPlaneControl.sharedInstance().healthScript.health);
		Assert.False(GameObject.Find("Player"));
		Assert.Equal(1, Frames.Count("Explosion(Clone)"));
		Assert.Equal("ARMOR: 0%", Frames.Get<Text>("Armor 3D").text);
	}

	[Fact]
	public void EachTagCostsWhatItShould()
	{
		Frames.Fresh();
		// One smoke prefab serves as both the damage smoke and the explosion effect, so
		// Smoke(Clone) counts every hit that spawned smoke.
		var smoke = Engine.Prefab(new GameObject("Smoke"));
		HealthScript Plane(string tag)
		{
			var health = new GameObject(tag) { tag = tag }.AddComponent<HealthScript>();
			health.smoke = health.explosionFXPrefab = smoke;
			return health;
		}
		var enemy = Plane("enemy");
		// A player bullet costs an enemy 10, taking it from 100 to 90, and leaves one smoke clone.
		enemy.OnCollisionEnter(Hit("PlayerBullet"));
		Assert.Equal(90, enemy.health);
		Assert.Equal(1, Frames.Count("Smoke(Clone)"));
		// Nine more hits take the enemy from 90 to 0, and the test expects that kill to be saved
		// in killedWithMachineGun.
		for (int i = 0; i < 9; i++) enemy.OnCollisionEnter(Hit("PlayerBullet"));
		Assert.Equal(1, PlayerPrefs.GetInt("killedWithMachineGun"));
		enemy.health = 100;
		// A seeker hit is fatal whatever health is left: 100 drops straight to -1.
		enemy.OnCollisionEnter(Hit("seeker"));
		Assert.Equal(-1, enemy.health);
		enemy.health = 100;
		// Contact with the player's body and hits from enemy bullets leave an enemy's health
		// unchanged.
		enemy.OnCollisionEnter(Hit("Player"));
		enemy.OnCollisionEnter(Hit("EnemyBullet"));
		Assert.Equal(100, enemy.health);
		// The enemy was killed above but is only gone after this step, which is why the lines
		// above can still reset and hit it.
		Engine.Step();
		Assert.False(enemy);

		var player = Plane("Player");
		// The player loses 1 to an enemy bullet and nothing to its own bullet, going from 100 to
		// 99.
		player.OnCollisionEnter(Hit("EnemyBullet"));
		player.OnCollisionEnter(Hit("PlayerBullet"));
		Assert.Equal(99, player.health);
		// A player-seeking missile costs 15, taking health from 99 to 84.
		player.OnCollisionEnter(Hit("seekForPlayer"));
		Assert.Equal(84, player.health);
		// Ramming an enemy is fatal for the player.
		player.OnCollisionEnter(Hit("enemy"));
		Assert.Equal(-1, player.health);
	}

	[Fact]
	public void KillsCountPerTypeWithTheirXP()
	{
		Frames.Fresh();
		var score = new GameObject("Score").AddComponent<ScoreController>();
		score.labelXPCount = new GameObject("XP").AddComponent<Text>();
		var waves = new GameObject("Waves").AddComponent<SpawnPointController>();
		waves.totalEnemyNumber = 6;
		var explosion = Engine.Prefab(new GameObject("Explosion"));
		foreach (EnemyType type in new[] { EnemyType.helicopter, EnemyType.F117, EnemyType.F17, EnemyType.S37, EnemyType.F117 })
		{
			var enemy = new GameObject(type.ToString()) { tag = "enemy" };
			enemy.AddComponent<EnemyPlaneAI>().enemyType = type;
			var health = enemy.AddComponent<HealthScript>();
			health.explosionFXPrefab = explosion;
			health.health = -1;
		}
		Engine.Step();
		Assert.Equal(new[] { 1, 2, 1, 1 }, new[] { "helicopterCount", "f117Count", "f17Count", "s37Count" }.Select(key => PlayerPrefs.GetInt(key)));
		Assert.Equal(5, PlayerPrefs.GetInt("destroy20Enemies"));
		Assert.Equal("XP: 70", score.labelXPCount.text);
		Assert.Equal(70, PlayerPrefs.GetInt("bestXpCount"));
		Assert.Equal(1, waves.totalEnemyNumber);
		Assert.Equal(5, Frames.Count("Explosion(Clone)"));
		Assert.Empty(Object.FindObjectsOfType<EnemyPlaneAI>());
	}

	[Fact]
	public void SceneryKillsPlayersExplodesMissilesAndFlyingLowIsDeadly()
	{
		Frames.Scene("GameScene01");
		var player = PlayerPlaneControl.sharedInstance();
		var tile = Frames.Get<SceneCollider>("Terrain 1");
		var missile = Object.Instantiate(player.seeker, new Vector3(0, 50, 0), Quaternion.identity);
		// A missile striking a terrain tile is gone after the next step and leaves one smoke
		// clone, while the player keeps full health.
		tile.OnCollisionEnter(new Collision { collider = missile.GetComponent<Collider>() });
		Engine.Step();
		Assert.False(missile);
		Assert.Equal(1, Frames.Count("Smoke(Clone)"));
		Assert.Equal(100, player.healthScript.health);
		// At height 2.6 the plane counts as flying too low, and a single step sets its health to
		// -1.
		player.transform.position = new Vector3(0, 2.6f, -20);
		Engine.Step();
		Assert.Equal(-1, player.healthScript.health);
		player.healthScript.health = 50;
		// Even with health restored to 50, touching the terrain tile kills the player outright.
		tile.OnCollisionEnter(new Collision { collider = player.GetComponent<Collider>() });
		Assert.Equal(-1, player.healthScript.health);

		// A DestroyObjects wall removes whatever hits it, here a stray player bullet, but is not
		// destroyed itself.
		var wall = new GameObject("Wall").AddComponent<DestroyObjects>();
		var stray = Hit("PlayerBullet");
		wall.OnCollisionEnter(stray);
		Engine.Step();
		Assert.False(stray.gameObject);
		Assert.True(wall);
	}
}
