/*
 * Enemy wave tests. In the game scene they check the first wave, the textures it gets, radar and
 * reticle visibility, and firing only within range. SpawnPoint and SpawnPointController are also
 * driven directly to check the enemy cap and when the fourth group may first spawn.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class WaveTests
{
	[Fact]
	public void WavesSpawnShowOnRadarAndFireInRange()
	{
		Frames.Scene("GameScene01");
		// One step spawns a first wave of two enemies, counted in totalEnemyNumber. Each takes a
		// texture from its prefab's enemyPlaneTextureChange, and that component is then removed.
		Engine.Step();
		var enemies = Object.FindObjectsOfType<EnemyPlaneAI>();
		Assert.Equal(2, enemies.Length);
		Assert.Equal(2, SpawnPointController.sharedInstance().totalEnemyNumber);
		var enemy = enemies[0];
		var prefab = Frames.Get<SpawnPoint>("Spawn Point 1").listOfEnemyPrefab.Single(p => p.name + "(Clone)" == enemy.name);
		Assert.Contains(enemy.GetComponent<Renderer>().sharedMaterial.mainTexture, prefab.GetComponent<enemyPlaneTextureChange>().texture);
		Assert.Null(enemy.GetComponent<enemyPlaneTextureChange>());
		// At (0, 20, 110) the enemy shows on the minimap but is not the reticle target. At (30,
		// 40, 30) it fires once within 1.6 s; at z = -500 its icon is hidden and it does not fire.
		enemy.transform.position = new Vector3(0, 20, 110);
		Engine.Step();
		Assert.True(enemy.minimapIcon.gameObject.activeSelf);
		Assert.Null(ReticleController.sharedInstance().getTarget());
		enemy.transform.position = new Vector3(30, 40, 30);
		Frames.Wait(1.6f);
		Assert.Equal(1, Frames.Count("Enemy Bullet(Clone)"));
		enemy.transform.position = new Vector3(0, 20, -500);
		Frames.Wait(2);
		Assert.False(enemy.minimapIcon.gameObject.activeSelf);
		Assert.Equal(1, Frames.Count("Enemy Bullet(Clone)"));
	}

	/// <summary>
	/// All points of the group share one x, so each spawned clone can be traced back to its group
	/// by position.
	/// </summary>
	static SpawnPoint Group(float x, int points, GameObject prefab)
	{
		var group = new GameObject("Group").AddComponent<SpawnPoint>();
		group.listOfEnemyPrefab = new[] { prefab };
		group.listOfPoints = Enumerable.Range(0, points).Select(i => new GameObject("Point").transform).ToArray();
		foreach (var p in group.listOfPoints) p.position = new Vector3(x, 0, 0);
		return group;
	}

	[Fact]
	public void CapIsCheckedOncePerCallAndTheFourthGroupWaitsThreeWaves()
	{
		Frames.Fresh();
		var prefab = Engine.Prefab(new GameObject("Enemy"));
		var waves = new GameObject("Waves").AddComponent<SpawnPointController>();
		waves.maximumEnemyNumber = 10;
		// At 9 of 10 the first spawn passes the cap check and fills all three points, bringing the
		// total to 12. The second call is refused, so the cap is checked once per call, not once
		// per point.
		waves.totalEnemyNumber = 9;
		var group = Group(0, 3, prefab);
		group.spawn();
		group.spawn();
		Assert.Equal(12, waves.totalEnemyNumber);
		Assert.Equal(3, Frames.Count("Enemy(Clone)"));

		int early = 0, late = 0;
		for (int seed = 0; seed < 20; seed++)
		{
			waves = new GameObject("Waves").AddComponent<SpawnPointController>();
			waves.maximumEnemyNumber = 1000;
			waves.listOfSpawnPoints = new[] { 100, 200, 300, 400 }.Select(x => Group(x, 1, prefab)).ToArray();
			// Over 20 seeds and six waves, the group at x = 400 should never spawn in waves 1 to 3
			// and should spawn at least once afterwards.
			Random.InitState(seed);
			for (int wave = 1; wave <= 6; wave++)
			{
				int before = Object.FindObjectsOfType<Transform>().Count(t => t.name == "Enemy(Clone)" && t.position.x > 390);
				waves.spawnEnemy();
				int after = Object.FindObjectsOfType<Transform>().Count(t => t.name == "Enemy(Clone)" && t.position.x > 390);
				if (after > before) { if (wave < 4) early++; else late++; }
			}
		}
		Assert.Equal(0, early);
		Assert.True(late > 0);
	}
}
