/*
 * Pickup tests. In the game scene, flying through items should restore armor or add missiles and
 * spawn a short-lived pickup sound. ItemSpawnController is driven directly to check its item cap,
 * that no spawn point is used twice, that no item repeats three times in a row, and that its
 * search for a free point ends.
 */
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

public class PickupTests
{
	[Fact]
	public void FlyingThroughMedicineRestoresArmor()
	{
		Frames.Scene("GameScene01");
		var player = PlayerPlaneControl.sharedInstance();
		player.healthScript.health = 30;
		Assert.Equal(1, Frames.Count("Medicine(Clone)"));
		// Within 2.2 seconds the plane should fly through the medicine: 30 + 50 = 80 armor, the
		// pickup is gone and one pickup sound is spawned.
		Frames.Wait(2.2f);
		Assert.Equal(80, player.healthScript.health);
		Assert.Equal("Armor: 80%", player.armorCountLabel.text);
		Assert.Equal(0, Frames.Count("Medicine(Clone)"));
		Assert.Equal(1, Frames.Count("Pickup Sound(Clone)"));
		// Item 1, spawned on the player, is collected on the next step and lifts the missile label
		// to 15.
		var pack = Object.Instantiate(Frames.Get<ItemSpawnController>("Item Spawner").listOfItems[1], player.transform.position, Quaternion.identity);
		Engine.Step();
		Assert.Equal("Missile: 15", player.missileCountLabel.text);
		// The pickup sound should remove itself within five seconds.
		Frames.Wait(5);
		Assert.Equal(0, Frames.Count("Pickup Sound(Clone)"));
	}

	[Fact]
	public async Task SpawnsStopAtTheCapNeverRepeatThriceAndTakeFreeSpots()
	{
		Frames.Fresh();
		var items = new GameObject("Items").AddComponent<ItemSpawnController>();
		items.listOfItems = new[] { Engine.Prefab(new GameObject("A")), Engine.Prefab(new GameObject("B")) };
		// The twelve points are placed 5 units apart, so twelve distinct x values prove that no
		// point got two items.
		items.listOfSpawnPoint = Enumerable.Range(0, 12).Select(i => new GameObject("Point").transform).ToArray();
		for (int i = 0; i < 12; i++) items.listOfSpawnPoint[i].position = new Vector3(5 * i, 0, 0);
		items.maximumItemNumber = 12;
		// Fourteen requests against a cap of 12 should spawn exactly 12, each on its own point,
		// with no item three times in a row.
		for (int i = 0; i < 14; i++) items.spawnItem();
		var spawned = Object.FindObjectsOfType<Transform>().Where(t => t.name.EndsWith("(Clone)")).ToList();
		Assert.Equal(12, spawned.Count);
		Assert.Equal(12, spawned.Select(t => t.position.x).Distinct().Count());
		string names = string.Concat(spawned.Select(t => t.name[0]));
		Assert.DoesNotContain("AAA", names);
		Assert.DoesNotContain("BBB", names);
		// Room under the cap but every point taken: nothing spawns, and the walk ends.
		items.maximumItemNumber = 13;
		// Running the call on a task with a five-second limit makes an endless search fail the
		// test instead of hanging it.
		var spawn = Task.Run(items.spawnItem);
		Assert.Same(spawn, await Task.WhenAny(spawn, Task.Delay(5000)));
		Assert.Equal(12, Object.FindObjectsOfType<Transform>().Count(t => t.name.EndsWith("(Clone)")));
	}
}
