/*
 * Flight control tests. Keyboard, touch joystick and mouse input steer PlayerPlaneControl, W and
 * Space fire missiles and guns, and the missile and armor setters update their HUD labels. Most
 * tests load GameScene01, press keys through Input.SetKey and advance time with Frames.Wait or
 * single Engine.Step calls before they read the player's fields.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class FlightTests
{
	/// <summary>
	/// Finds the player control on the object named Player in whatever scene is currently loaded.
	/// </summary>
	static PlayerPlaneControl Player() => Frames.Get<PlayerPlaneControl>("Player");

	[Fact]
	public void LeftArrowTurnsAndBanksThePlane()
	{
		Frames.Scene("GameScene01");
		// One second of left arrow should give a steering input of 0.5, yaw the plane to a heading
		// between 320 and 350 and bank the model so its local z rotation exceeds 0.2.
		Input.SetKey(KeyCode.LeftArrow, true);
		Frames.Wait(1);
		Assert.Equal(0.5f, Player().movementLeftRight);
		Assert.InRange(Player().transform.eulerAngles.y, 320, 350);
		Assert.True(Player().model.transform.localRotation.z > 0.2f);
	}

	[Fact]
	public void JoystickOnPhonesAndMouseSteerToo()
	{
		Frames.Fresh();
		// The platform is set before the scene is registered and loaded, so the scene starts in
		// its Android setup with the on-screen joystick.
		Application.platform = RuntimePlatform.Android;
		Scenes.Register();
		Engine.LoadScene("GameScene01");
		// A touch at (220, 120) pushes the joystick fully to x = 1, which maps to a left-right
		// input of -0.5 and no vertical input.
		Input.SetTouch(new Vector2(220, 120));
		Frames.Wait(1);
		Assert.Equal(1, CustomJoystick.position.x, 3);
		Assert.Equal(-0.5f, Player().movementLeftRight);
		Assert.Equal(0, Player().movementUpDown);
		// Lifting the finger should recentre the joystick within a tenth of a second.
		Input.SetTouch(null);
		Frames.Wait(0.1f);
		Assert.Equal(Vector2.zero, CustomJoystick.position);

		Application.platform = RuntimePlatform.LinuxPlayer;
		// With the mouse at (720, 100), one step gives a left-right input of 0.25 and clears
		// isMouse. The next step then has no mouse input and returns steering to 0.
		Player().isMouse = Player().isMobile = true;
		Input.mousePosition = new Vector3(720, 100, 0);
		Engine.Step();
		Assert.Equal(0.25f, Player().movementLeftRight, 3);
		Assert.False(Player().isMouse);
		Engine.Step();
		Assert.Equal(0, Player().movementLeftRight);
	}

	[Fact]
	public void MissileHomesOnTheReticleTargetAndGunsFire()
	{
		Frames.Scene("GameScene01");
		// The enemy at index 1 of the spawn point's prefab list is placed ahead at (15, 25, 45)
		// and should become the reticle's target after one step.
		var prefab = Frames.Get<SpawnPoint>("Spawn Point 1").listOfEnemyPrefab[1];
		var enemy = Object.Instantiate(prefab, new Vector3(15, 25, 45), Quaternion.identity);
		Engine.Step();
		Assert.Same(enemy, ReticleController.sharedInstance().getTarget());
		// One step with W held fires one missile and drops the label to Missile: 9.
		Input.SetKey(KeyCode.W, true);
		Engine.Step();
		Input.SetKey(KeyCode.W, false);
		Assert.Equal("Missile: 9", Player().missileCountLabel.text);
		Assert.Equal(1, Frames.Count("Missile(Clone)"));
		// Within 1.5 seconds the missile should destroy the enemy, and the kill adds 20 XP.
		Frames.Wait(1.5f);
		Assert.False(enemy);
		Assert.Equal("XP: 20", Frames.Get<ScoreController>("HUD").labelXPCount.text);
		// Launched at heading 350, the missile keeps its lock as it turns past 0.
		enemy = Object.Instantiate(prefab, new Vector3(15, 25, 45), Quaternion.identity);
		Engine.Step();
		Object.Instantiate(Player().seeker, new Vector3(0, 25, 0), Quaternion.Euler(0, 350, 0));
		Frames.Wait(1.5f);
		Assert.False(enemy);
		// Half a second of Space should fire between 18 and 20 bullets.
		Input.SetKey(KeyCode.Space, true);
		Frames.Wait(0.5f);
		Assert.InRange(Frames.Count("Bullet(Clone)"), 18, 20);
	}

	[Fact]
	public void VolleysAreSpacedAndMissilesCoolDown()
	{
		Frames.Scene("GameScene01");
		// With both fire keys held, the guns make 20 bullets in half a second. Missiles are spaced
		// out: only one leaves in that time, and two more follow over the next two seconds.
		Input.SetKey(KeyCode.Space, true);
		Input.SetKey(KeyCode.W, true);
		Frames.Wait(0.5f);
		Assert.Equal(20, Frames.Count("Bullet(Clone)"));
		Assert.Equal(9, Player().missileCount);
		Frames.Wait(2);
		Assert.Equal(7, Player().missileCount);
	}

	[Fact]
	public void MissileRequestWaitsForMissilesAndCyclesSpawnPoints()
	{
		Frames.Scene("GameScene01");
		var player = Player();
		// With no missiles left, the click is kept rather than dropped. Nothing launches until
		// setMissileCount supplies two; then one launches on the next step from the second spawn
		// point.
		player.missileCount = 0;
		player.OnButtonMissileClicked();
		Frames.Wait(0.5f);
		Assert.Equal(0, Frames.Count("Missile(Clone)"));
		player.setMissileCount(2);
		Engine.Step();
		var first = Object.FindObjectsOfType<Seeker>().Single();
		Assert.Equal(player.listMissileSpawnPoint[1].position.x, first.transform.position.x, 1);
		Assert.Equal("Missile: 1", player.missileCountLabel.text);
		// A second click launches the remaining missile within 1.2 seconds.
		player.OnButtonMissileClicked();
		Frames.Wait(1.2f);
		Assert.Equal(0, player.missileCount);
	}

	[Fact]
	public void ArmorIsCappedAt100()
	{
		Frames.Scene("GameScene01");
		var player = Player();
		// Armor adds to health but is capped: 80 plus 50 gives 100, and -30 then leaves 70, which
		// the label shows as a percentage.
		player.healthScript.health = 80;
		player.setArmorCount(50);
		Assert.Equal(100, player.healthScript.health);
		player.setArmorCount(-30);
		Assert.Equal("Armor: 70%", player.armorCountLabel.text);
	}
}
