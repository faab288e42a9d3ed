/*
 * Builds each of the game's scenes entirely in code. Register hands the four builders to
 * Engine.AddScene as delegates. Each builder creates its objects through small helpers: Obj makes
 * a named, tagged, layered and optionally parented object, and Box, Painted, Text and NewCamera
 * attach preset components. The builder then wires the game's components together by assigning
 * their fields. The only state the builders share is touchCameras, which every builder clears
 * first and then fills with its own scene's cameras. In GameScene01, objects that others refer to
 * (effects, bullets, enemies, items) are built before the objects that hold them, so every field
 * is given a finished object.
 */
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// The game's scenes, laid out in code with the game's own classes, in build order: 0 MainMenu,
/// 1 GameScene01, 2 Missions, 3 MenuOptions. Textures and materials are blank placeholders.
public static class Scenes
{
	/// <summary>
	/// Layer indices for Obj's layer argument. 2 is the index Unity reserves for its built-in
	/// Ignore Raycast layer. Terrain also builds the height mask as 1 &lt;&lt; 8 = 256, a mask that
	/// selects layer 8 alone.
	/// </summary>
	public const int Terrain = 8, IgnoreRaycast = 2;

	/// The cameras whose view a click goes through, for `look` to list what a click can hit.
	public static readonly List<Camera> touchCameras = new List<Camera>();

	/// <summary>
	/// Only passes the builders on as delegates; none of them runs here.
	/// </summary>
	public static void Register()
	{
		Engine.AddScene("MainMenu", MainMenu);
		Engine.AddScene("GameScene01", GameScene01);
		Engine.AddScene("Missions", Missions);
		Engine.AddScene("MenuOptions", MenuOptions);
	}

	/// <summary>
	/// Tag and layer are set before parenting. SetParent with worldPositionStays false keeps local
	/// values, and x, y, z are then written as localPosition. So the coordinates are relative to
	/// parent when one is given and world coordinates otherwise.
	/// </summary>
	static GameObject Obj(string name, float x, float y, float z, Transform parent = null, string tag = "Untagged", int layer = 0)
	{
		var g = new GameObject(name) { tag = tag, layer = layer };
		if (parent != null) g.transform.SetParent(parent, false);
		g.transform.localPosition = new Vector3(x, y, z);
		return g;
	}

	/// <summary>
	/// Returns the collider so callers can keep it. A trigger box (trigger true) is used for the
	/// Range, Radar and item volumes.
	/// </summary>
	static Collider Box(GameObject g, float x, float y, float z, bool trigger = false)
	{
		var c = g.AddComponent<Collider>();
		c.size = new Vector3(x, y, z);
		c.isTrigger = trigger;
		return c;
	}

	static GameObject Inactive(GameObject g) { g.SetActive(false); return g; }

	/// <summary>
	/// T decides whether a UI Text or a 3D TextMesh is added, and each pattern check sets the text
	/// on whichever it is. Any other T is added with no text set.
	/// </summary>
	static T Text<T>(GameObject g, string text) where T : Component
	{
		var c = g.AddComponent<T>();
		if (c is Text t) t.text = text;
		if (c is TextMesh m) m.text = text;
		return c;
	}

	/// <summary>
	/// Each call makes a new material named after the object, so no two renderers built here share
	/// one.
	/// </summary>
	static Renderer Painted(GameObject g)
	{
		var r = g.AddComponent<Renderer>();
		r.sharedMaterial = new Material { name = g.name };
		return r;
	}

	/// <summary>
	/// The camera gets its own root object at world x, y, z, because Obj is called without a
	/// parent. size is stored even when orthographic is false.
	/// </summary>
	static Camera NewCamera(string name, float x, float y, float z, bool orthographic, float size)
	{
		var cam = Obj(name, x, y, z).AddComponent<Camera>();
		cam.orthographic = orthographic;
		cam.orthographicSize = size;
		return cam;
	}

	/// The AdController object kept across loads; made where a scene starts without it.
	static void AdControllerObject()
	{
		// Find matches only active objects by exact name, so a second controller is made only when
		// no active object named AdController exists. Missions and MenuOptions never call this.
		if (GameObject.Find("AdController") == null) new GameObject("AdController").AddComponent<AdController>();
	}

	static void MainMenu()
	{
		// The main menu adds no camera, so touchCameras stays empty for this scene.
		touchCameras.Clear();
		var menu = new GameObject("Menu").AddComponent<MainMenu>();
		menu.guiSkin = new GUISkin();
		menu.guiSkin_480x320 = new GUISkin();
		menu.menuTexture = new Texture { name = "menu background" };
		AdControllerObject();
	}

	static void Missions()
	{
		touchCameras.Clear();
		var missions = new GameObject("Missions").AddComponent<MissionMenu>();
		// Unlike MainMenu, both skin fields get the same GUISkin instance here.
		missions.guiSkin = missions.guiSkin_480x320 = new GUISkin();
		missions.menuTexture = new Texture { name = "missions background" };
		missions.checkMark = new Texture { name = "check mark" };
	}

	/// <summary>
	/// Callers keep the value Engine.Prefab returns, not g itself.
	/// </summary>
	static GameObject Effect(string name)
	{
		var g = new GameObject(name);
		g.AddComponent<destroyObjectafterxseconds>();
		return Engine.Prefab(g);
	}

	/// <summary>
	/// Player and enemy bullets share this builder and differ only by tag and speed (150 for
	/// PlayerBullet, 80 for EnemyBullet). maximumY is 1000 here against the player's 60. The
	/// collider is 0.2 by 0.2 and 1 long on z.
	/// </summary>
	static GameObject Bullet(string name, string tag, float speed)
	{
		var g = Obj(name, 0, 0, 0, null, tag, IgnoreRaycast);
		g.AddComponent<AudioSource>();
		var move = g.AddComponent<FighterController>();
		move.speed = speed;
		move.maximumY = 1000;
		g.AddComponent<destroyObjectafterxseconds>();
		Box(g, 0.2f, 0.2f, 1);
		g.AddComponent<Rigidbody>();
		return Engine.Prefab(g);
	}

	static GameObject Enemy(string name, EnemyType type, float speed, GameObject bullet, GameObject explosion, GameObject smoke)
	{
		var g = Obj(name, 0, 0, 0, null, "enemy");
		var ai = g.AddComponent<EnemyPlaneAI>();
		ai.enemyType = type;
		ai.speed = speed;
		ai.fireInterval = 1.5f;
		ai.bullet = bullet;
		// A child placed 5 above the enemy and switched off before it is handed to the AI.
		ai.minimapIcon = Inactive(Obj("Minimap Icon", 0, 5, 0, g.transform)).transform;
		var health = g.AddComponent<HealthScript>();
		health.explosionFXPrefab = explosion;
		health.smoke = smoke;
		Painted(g);
		// Two textures per enemy, named after it: for F117 they are "F117 grey" and "F117 sand".
		g.AddComponent<enemyPlaneTextureChange>().texture = new[] { new Texture { name = name + " grey" }, new Texture { name = name + " sand" } };
		Box(g, 3, 1, 3);
		g.AddComponent<Rigidbody>();
		return Engine.Prefab(g);
	}

	static void GameScene01()
	{
		touchCameras.Clear();
		AdControllerObject();
		// Explosion and smoke are made first because the player's HealthScript, the missile and
		// every enemy take them.
		var explosion = Effect("Explosion");
		var smoke = Effect("Smoke");
		var pickupSound = Engine.Prefab(new GameObject("Pickup Sound"));
		// The AudioSource is added to the object Engine.Prefab returned, after that call. The
		// other prefabs get all their components before it.
		pickupSound.AddComponent<AudioSource>();

		// Sits at the player's start point (0, 20, 0). No field built here refers to it.
		Obj("Origem", 0, 20, 0);
		var player = Obj("Player", 0, 20, 0, null, "Player");
		var model = Obj("Model", 0, 0, 0, player.transform);
		// Three inactive children of Model, in the order F22, F17, S37. The same order is used by
		// Speedometer.listOfMaxSpeed and by the option menu's fighter buttons.
		var fighters = new[] { "F22", "F17", "S37" }.Select(n => Inactive(Obj(n, 0, 0, 0, model.transform))).ToArray();
		player.AddComponent<AudioSource>();
		var fly = player.AddComponent<FighterController>();
		fly.speed = 20;
		fly.maximumY = 60;
		var health = player.AddComponent<HealthScript>();
		health.explosionFXPrefab = explosion;
		health.smoke = smoke;
		var height = player.AddComponent<HeightController>();
		height.minimalHeight = 3;
		// 1 << 8 = 256, so the mask selects only objects on the Terrain layer, which the tiles
		// below use.
		height.layerMask = 1 << Terrain;
		Obj("Propeller", 0, 0, 2, player.transform).AddComponent<rotatePropeller>().rotateSpeed = new Vector3(0, 0, 20);
		Box(player, 3, 1, 4);
		player.AddComponent<Rigidbody>();

		var canvas = Obj("Canvas", 0, 0, 0);
		var control = player.AddComponent<PlayerPlaneControl>();
		control.model = model;
		control.listOfFighters = fighters;
		control.speedRotation = 20;
		control.turnLeftRightSpeed = 60;
		control.moveUpDownSpeed = 30;
		control.movementSpeed = 1;
		control.maxDistanceFromOrigem = 40;
		control.missileCount = 10;
		control.healthScript = health;
		// The player holds exactly one AudioSource, the one added above, so GetComponent returns
		// that one.
		control.shootaudio = player.GetComponent<AudioSource>();
		control.leftGunPos = Obj("Left Gun", -1, 0, 1.5f, player.transform).transform;
		control.rightGunPos = Obj("Right Gun", 1, 0, 1.5f, player.transform).transform;
		control.listMissileSpawnPoint = new[] { Obj("Missile Left", -1.5f, -0.3f, 0, player.transform).transform, Obj("Missile Right", 1.5f, -0.3f, 0, player.transform).transform };
		control.bullet = Bullet("Bullet", "PlayerBullet", 150);
		// The missile is built unparented on the Ignore Raycast layer. It goes through
		// Engine.Prefab only after its Seeker, collider and Rigidbody are attached.
		var missile = Obj("Missile", 0, 0, 0, null, "seeker", IgnoreRaycast);
		var seeker = missile.AddComponent<Seeker>();
		seeker.speed = 60;
		seeker.lifetime = 10;
		seeker.lookingSpeed = 5;
		seeker.smoke = smoke.transform;
		Box(missile, 0.3f, 0.3f, 1.5f);
		missile.AddComponent<Rigidbody>();
		control.seeker = Engine.Prefab(missile);
		control.armorCountLabel = Text<Text>(Obj("Armor", 0, 0, 0, canvas.transform), "Armor: 100%");
		control.missileCountLabel = Text<Text>(Obj("Missiles", 0, 0, 0, canvas.transform), "Missile: 10");

		for (int i = 0; i < 4; i++)
		{
			// Tiles sit at z = -40, -20, 0, 20 for i = 0 to 3. Each box is 30 deep, so
			// neighbouring tiles overlap by 10 on z. Each is 200 wide, spanning x from -100 to
			// 100.
			var tile = Obj("Terrain " + (i + 1), 0, 0, -40 + 20 * i, null, "scenery", Terrain);
			tile.AddComponent<TerrianMovement>().playerPlaneObject = player;
			tile.AddComponent<SceneCollider>();
			Box(tile, 200, 1, 30);
		}
		// Walls far out, where stray bullets and missiles end.
		foreach (var (x, z, width) in new[] { (-400f, 0f, 10f), (400f, 0f, 10f), (0f, -400f, 800f), (0f, 400f, 800f) })
		{
			var wall = Obj("Wall", x, 20, z);
			wall.AddComponent<DestroyObjects>();
			// Depth is 810 - width. The side walls at x ±400 are 10 wide and 800 deep, and the end
			// walls at z ±400 are 800 wide and 10 deep. All four are 400 tall around y 20, so
			// together they close a square ring about 800 by 800 around the origin.
			Box(wall, width, 400, 810 - width);
		}

		// Starts 3 above and 10 behind the player's start point (0, 20, 0).
		var mainCamera = NewCamera("Main Camera", 0, 23, -10, false, 5);
		var follow = mainCamera.gameObject.AddComponent<SmoothFollow3D>();
		follow.target = player.transform;
		// HeightController was added before the camera existed, so its camera is given here.
		height.currentCamera = mainCamera;

		var hud = Obj("HUD", 0, 0, 0);
		var panel = Obj("Panel HUD", 0, 0, 0);
		var armor3d = Text<Text>(Obj("Armor 3D", 0, 0, 0, panel.transform), "ARMOR: 100%");
		var speed = Text<TextMesh>(Obj("Speed", 0, 0, 0, panel.transform), "");
		var background = Obj("Background HUD", 0, 0, 0, panel.transform).AddComponent<GUITexture>();
		background.pixelInset = new Rect(10, 0, 200, 60);
		panel.AddComponent<HUDController>().backbroundHUD = background;
		var speedometer = hud.AddComponent<Speedometer>();
		speedometer.fighterController = fly;
		speedometer.textMesh = speed;
		// One value per fighter, in the F22, F17, S37 order of listOfFighters.
		speedometer.listOfMaxSpeed = new float[] { 300, 280, 320 };
		hud.AddComponent<ScoreController>().labelXPCount = Text<Text>(Obj("XP", 0, 0, 0, canvas.transform), "XP: 0");
		// Orthographic and 500 above the origin, far above the play area.
		var minimapCamera = NewCamera("Minimap Camera", 0, 500, 0, true, 5);
		var minimap = Obj("Minimap", 0, 0, 0).AddComponent<MinimapPosition>();
		minimap.currentCamera = minimapCamera;
		minimap.minimapPivot = Obj("Minimap Pivot", 1, 0, 0).transform;
		var joystick = Obj("Joystick", 0, 0, 0);
		joystick.AddComponent<CustomJoystick>();
		Obj("Reticle Controller", 0, 0, 0).AddComponent<ReticleController>().reticle = Inactive(Obj("Reticle", 0, 0, 0));

		// The pause camera looks at y 1000, where every pause object is placed. The buttons sit at
		// 1002, 1000 and 998, and the loading text at 997. It is the only camera this scene puts
		// in touchCameras.
		var pauseCamera = NewCamera("Pause Camera", 0, 1000, -10, true, 5);
		touchCameras.Add(pauseCamera);
		var pause = Obj("Pause Menu", 0, 1000, 0);
		var menu = pause.AddComponent<MenuPauseController>();
		menu.cameraMenuPause = pauseCamera;
		// Each button starts inactive, shows its own name as text and gets a thin box that a click
		// can hit.
		Transform PauseButton(string name, float y)
		{
			var b = Inactive(Obj(name, 0, 1000 + y, 0));
			Text<TextMesh>(b, name);
			Box(b, 4, 1.5f, 0.2f);
			return b.transform;
		}
		menu.buttonResume = PauseButton("Resume", 2);
		menu.buttonRestart = PauseButton("Restart", 0);
		menu.buttonMainMenu = PauseButton("Main Menu", -2);
		menu.background = Inactive(Obj("Pause Background", 0, 1000, 1));
		menu.loading = Inactive(Obj("Loading", 0, 997, 0));
		Text<TextMesh>(menu.loading, "Loading...");
		menu.canvas = canvas;
		var back = pause.AddComponent<DeviceBackButton>();
		// With the custom action, the back button is aimed at the pause object with the function
		// name "show".
		back.action = DeviceBackButton.Action.custom;
		back.targetObject = pause;
		back.functionTarget = "show";

		var display = hud.AddComponent<HealthDisplay>();
		// The HUD camera sits at y -1000, apart from both the play area and the pause area.
		display.cameraHUD = NewCamera("HUD Camera", 0, -1000, -10, true, 5).gameObject;
		display.canvas = canvas;
		display.menuPauseController = menu;
		display.aguler = Obj("Aguler", 0, 0, 0, panel.transform);
		display.altimeter = Obj("Altimeter", 0, 0, 0, panel.transform);
		display.panelHUD = panel;
		display.playerPlaneObject = player;
		display.text3dHealth = armor3d;
		display.smoothFollow3D = follow;
		display.joystick = joystick.transform;

		// Range and Radar are trigger boxes on Ignore Raycast that follow the player. Range (120
		// by 60 by 120) lies inside Radar (300 by 100 by 300).
		var range = Obj("Range", 0, 20, 0, null, "Untagged", IgnoreRaycast);
		range.AddComponent<FollowTransform>().targetTransform = player.transform;
		range.AddComponent<RangeController>();
		Box(range, 120, 60, 120, true);
		var radar = Obj("Radar", 0, 20, 0, null, "Untagged", IgnoreRaycast);
		radar.AddComponent<FollowTransform>().targetTransform = player.transform;
		radar.AddComponent<RadarLimitController>();
		Box(radar, 300, 100, 300, true);

		var enemyBullet = Bullet("Enemy Bullet", "EnemyBullet", 80);
		// Every enemy shares one bullet prefab and the same effects. Only the type and speed
		// differ: 6, 12, 10 and 9.
		var enemies = new[] {
			Enemy("Helicopter", EnemyType.helicopter, 6, enemyBullet, explosion, smoke),
			Enemy("F117", EnemyType.F117, 12, enemyBullet, explosion, smoke),
			Enemy("F17", EnemyType.F17, 10, enemyBullet, explosion, smoke),
			Enemy("S37", EnemyType.S37, 9, enemyBullet, explosion, smoke) };
		var waves = Obj("Spawn Controller", 0, 0, 0).AddComponent<SpawnPointController>();
		waves.timeBetweenSpawn = 8;
		waves.maximumEnemyNumber = 6;
		var groups = new[] { new Vector3(-60, 25, 150), new Vector3(60, 30, 150), new Vector3(0, 35, 180), new Vector3(0, 25, -150) };
		waves.listOfSpawnPoints = groups.Select((at, i) =>
		{
			var group = Obj("Spawn Point " + (i + 1), at.x, at.y, at.z);
			// Turns each group toward (0, 20, 0). For the group at (0, 25, -150) the direction is
			// (0, -5, 150), nearly straight along +z.
			group.transform.rotation = Quaternion.LookRotation(new Vector3(0, 20, 0) - at);
			var spawn = group.AddComponent<SpawnPoint>();
			spawn.listOfEnemyPrefab = enemies;
			// Two points per group at local x -5 and 5. Because they are children, the offset
			// follows the group's rotation.
			spawn.listOfPoints = new[] { -5, 5 }.Select(dx => { var p = Obj("Point", dx, 0, 0, group.transform); Painted(p); return p.transform; }).ToArray();
			return spawn;
		}).ToArray();

		// The tag tells the two items apart, and the 3 by 3 by 3 trigger box is their pickup
		// volume.
		GameObject Item(string name, string tag)
		{
			var g = Obj(name, 0, 0, 0, null, tag);
			g.AddComponent<Item>().getItemSoundPrefab = pickupSound;
			Painted(g);
			Box(g, 3, 3, 3, true);
			return Engine.Prefab(g);
		}
		var items = Obj("Item Spawner", 0, 0, 0).AddComponent<ItemSpawnController>();
		items.listOfItems = new[] { Item("Medicine", "ItemMedicine"), Item("Missile Pack", "ItemMissile") };
		// Each spawn spot gets a painted, unparented marker object whose transform is stored.
		items.listOfSpawnPoint = new[] { new Vector3(0, 20, 40), new Vector3(-20, 25, 20), new Vector3(20, 15, 20) }
			.Select(at => { var p = Obj("Item Point", at.x, at.y, at.z); Painted(p); return p.transform; }).ToArray();
		items.timeBetweenSpawn = 15;
		items.maximumItemNumber = 2;
	}

	static void MenuOptions()
	{
		touchCameras.Clear();
		var menu = new GameObject("Menu Options").AddComponent<MenuOptionsController>();
		menu.mainCamera = NewCamera("Main Camera", 6, 9, -27, false, 5);
		menu.hudCamera = NewCamera("HUD Camera", 0, 0, -10, true, 7);
		// Only the HUD camera is listed for clicks in this scene; the perspective main camera is
		// not.
		touchCameras.Add(menu.hudCamera);
		// Text defaults to the object's name. Every label sits at z 9.
		GameObject Label(string name, float x, float y, string text = null)
		{
			var g = Obj(name, x, y, 9);
			Text<TextMesh>(g, text ?? name);
			return g;
		}
		// A label plus a 4 by 1.5 by 0.2 box that a click can hit.
		GameObject Button(string name, float x, float y)
		{
			var g = Label(name, x, y);
			Box(g, 4, 1.5f, 0.2f);
			return g;
		}
		// Every title, button and the Select control start at x -40 or 40.
		menu.labelTitle1 = Label("Title", -40, 7.25f, "F22");
		menu.labelTitle2 = Label("Title 2", 40, 4.5f, "Fighter");
		menu.labelSelectFighterTitle1 = Label("Select Title", -40, 5.93f, "Select");
		menu.labelSelectFighterTitle2 = Label("Select Title 2", 40, 4.33f, "Fighter");
		menu.buttonStartGame = Button("Start Game", -40, -5.25f).transform;
		menu.buttonLeaderboard = Button("Leaderboard", 40, -1.5f).transform;
		menu.buttonMoreGames = Button("More Games", -40, -3.5f).transform;
		var sns = Button("Share", -7, -5.25f);
		// Overrides the position Button gave, including the z of 9, and moves the object to z -2.
		sns.transform.localPosition = new Vector3(-7, 5.5f, -2);
		Painted(sns);
		menu.buttonSNS = sns.transform;
		menu.labelFacebookGPlus = new Material { name = "Facebook / Google+" };
		menu.labelFacebookTwitter = new Material { name = "Facebook / Twitter" };
		menu.listOfButtonFighters = new[] { Button("F22 button", -40, 2), Button("F17 button", 40, -0.55f), Button("S37 button", -40, -3.1f) };
		menu.listOfFighters = new[] { Obj("F22 model", 2.5f, 0, 0), Obj("F17 model", 9.5f, 0, 9), Obj("S37 model", 17, 0, 17.5f) };
		menu.buttonSelect = Button("Select", -40, -3.1f);
		menu.buttonBack = Button("Back", 40, -5.78f);
		// Starts inactive. Like Share, it is moved from z 9 to z -2.
		menu.labelLoading = Inactive(Label("Loading...", 0, 0));
		menu.labelLoading.transform.localPosition = new Vector3(0, 0, -2);
	}
}
