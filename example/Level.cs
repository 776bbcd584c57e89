// The host's part: lays out the objects that a level's scene holds and wires them, as the scene
// file would, with the level chosen in the prefs as the main menu would.
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds one playable level in its constructor as a tree of named objects and components, and
/// keeps the pieces that callers need in public fields. The shared part comes first: the prefs and
/// the loaded scene, the sound sources, a canvas of hidden dialogs, fourteen level roots, the
/// timer, the player, the car and two spawners, all cross-linked through the handler, timer and
/// spawner fields. The level number then picks the rest. Levels 2, 4 and 6 get a sniper setup with
/// an agent, three targets and a bullet with its orbiting camera. Every other number gets a parking
/// zone, and levels 1 and 3 also get a cutscene camera and three robbers on a two-point escape
/// route. Make and Add are static so that tests can build extra objects the same way.
/// </summary>
public class Level
{
	public Gameplay_Script_Handler handler;
	public Timerscript timer;
	public SpwanPlayer playerSpawner;
	/// <summary>
	/// Stays null on levels 2, 4 and 6, which get the sniper setup instead.
	/// </summary>
	public Parking parking;
	/// <summary>
	/// bullet, bulletCamera and agent, and flesh below, are set only on levels 2, 4 and 6 and stay
	/// null on the others.
	/// </summary>
	public GameObject player, car, rccCamera, bullet, bulletCamera, agent;
	public Collider carCollider, flesh;

	/// <summary>
	/// Sets only the object's own active flag. A child made under an inactive parent still has
	/// activeSelf true but is not active in the hierarchy.
	/// </summary>
	public static GameObject Make(string name, GameObject parent = null, bool active = true)
	{
		GameObject o = new GameObject(name);
		if (parent != null) o.transform.SetParent(parent.transform);
		o.SetActive(active);
		return o;
	}

	/// <summary>
	/// Makes a fresh object and returns the new component rather than the object, so callers reach
	/// the object through its gameObject.
	/// </summary>
	public static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component, new()
	{
		return Make(name, parent, active).AddComponent<T>();
	}

	/// <summary>
	/// Builds thirteen markers in a line along Z at the given X, with marker i + 1 at z = 100 * (i
	/// + 1). The car spots use x 5, so index 6 ("Car Spot 7") sits at (5, 0, 700).
	/// </summary>
	static GameObject[] Spots(string name, float x)
	{
		GameObject[] spots = new GameObject[13];
		for (int i = 0; i < 13; i++)
			(spots[i] = Make(name + " " + (i + 1))).transform.position = new Vector3(x, 0, 100 * (i + 1));
		return spots;
	}

	public Level(int number)
	{
		// Both prefs are written before any script is created, so anything read from them already
		// holds this level's number.
		PlayerPrefs.SetInt("Selected_level", number);
		PlayerPrefs.SetInt("unlockLevel", number);
		Application.loadedLevel = 1;
		Application.loadedLevelName = "Gameplay";
		Add<ConsoliAds>("ConsoliAds").rateUsURL = "https://store.example/rate-us";
		foreach (string sound in new[] { "Button Sound", "Level Fail Sound", "Level Complete Sound" })
			Add<AudioSource>(sound);

		handler = Add<Gameplay_Script_Handler>("Gameplay_Script");
		handler.GP_sound = Add<AudioSource>("Gameplay Music").gameObject;
		GameObject ui = Make("Canvas");
		// These dialogs and buttons start hidden. Program watches several of them by their active
		// state.
		handler.objective_dailoug = Make("Objective", ui, false);
		// Program reads the briefing as child 0 of the objective and then child 1 of that panel.
		// The panel, then the title, then the Briefing text must be made in this order.
		GameObject panel = Make("Objective Panel", handler.objective_dailoug);
		Make("Objective Title", panel);
		Add<Text>("Briefing", panel);
		handler.loadingScreenObject = Make("Loading Screen", ui, false);
		Make("Loading Image", handler.loadingScreenObject, false);
		handler.pause_dailoug = Make("Pause", ui, false);
		handler.level_fail = Make("Level Fail", ui, false);
		handler.Level_fail_oncivilainKill = Make("Civilian Killed", ui, false);
		handler.level_complete = Make("Level Complete", ui, false);
		handler.rate_us_dialoug = Make("Rate Us", ui, false);
		handler.gp_1 = Make("Fire Button", ui, false);
		handler.gp_2 = Make("Zoom In Button", ui, false);
		handler.gp_3 = Make("Reload Button", ui, false);
		(handler.ZoomButton = Make("Zoom Button", ui)).AddComponent<Animator>().enabled = false;
		(handler.Touch_image = Make("Touch Image", ui)).AddComponent<Animator>().enabled = false;
		// The root is picked by indexing with the level number, so number must be 0 to 13 or the
		// constructor throws. The roots start inactive, so everything made under content stays
		// inactive in the hierarchy until that root is switched on.
		handler.totalLevels = new GameObject[14];
		for (int i = 0; i < 14; i++)
			handler.totalLevels[i] = Make("Level " + i, null, false);
		GameObject content = handler.totalLevels[number];
		GameObject vehicleButtons = Make("Vehicle Buttons", ui), gameplayButtons = Make("Gameplay Buttons", ui, false);
		GameObject joystick = Make("Joystick", ui), changeWeapon = Make("Change Weapon", ui);
		Add<CnControls.Touchpad>("Touchpad", ui);

		timer = Add<Timerscript>("Timer", ui, false);
		handler.Timer = timer.gameObject;
		timer.timer = Add<Text>("Timer Label", timer.gameObject);
		// The countdown starts at 1:30.
		timer.min = 1;
		timer.Sec = 30;
		timer.Times_ups = Make("Times Up", ui, false);
		timer.vehcile_button = vehicleButtons;
		timer.gp_buttons = gameplayButtons;

		handler.Fps_player = player = Make("Player", null, false);
		player.tag = "Player";
		// These three parts are made first so that FPS Player becomes child 3, where the tests
		// look for it.
		foreach (string part in new[] { "Body", "Player Camera", "Weapons" })
			Make(part, player);
		GameObject fpsPlayer = Make("FPS Player", player);
		fpsPlayer.AddComponent<FPSPlayer>();
		fpsPlayer.AddComponent<InputControl>();

		car = Make("Car");
		car.tag = "Car";
		car.AddComponent<Rigidbody>();
		carCollider = car.AddComponent<Collider>();
		car.AddComponent<RCC_CarControllerV3>().FrontRightWheelCollider = Add<WheelCollider>("Front Right Wheel", car);
		(rccCamera = Make("RCCMainCamera")).AddComponent<Camera>();
		handler.Car = new[] { car };
		handler.RccCameras = new[] { rccCamera };

		playerSpawner = Add<SpwanPlayer>("Player Spawner");
		playerSpawner.Player = player;
		playerSpawner.postions = Spots("Player Spot", 0);
		playerSpawner.Joystick = joystick;
		playerSpawner.Change_weapon = changeWeapon;
		playerSpawner.VehcileButton = vehicleButtons;
		playerSpawner.gp_buttons = gameplayButtons;
		vehicleSpwaner carSpawner = Add<vehicleSpwaner>("Vehicle Spawner");
		carSpawner.postions = Spots("Car Spot", 5);
		carSpawner.Car = car;
		carSpawner.Rcc_camera = rccCamera;

		// On levels 2, 4 and 6 the car is never given a parking zone.
		if (number == 2 || number == 4 || number == 6)
		{
			GameObject sniperCamera = Make("FPS Main 1 Camera (1)", content);
			// Six camera parts make the weapons holder child 5, and nine weapons put the
			// WeaponBehavior on child 8.
			for (int i = 0; i < 6; i++)
				Make("Camera Part " + i, sniperCamera);
			GameObject weapons = sniperCamera.transform.GetChild(5).gameObject;
			for (int i = 0; i < 9; i++)
				Make("Weapon " + i, weapons);
			weapons.transform.GetChild(8).gameObject.AddComponent<WeaponBehavior>();
			agent = Make("Agent", content);
			agent.AddComponent<NavMeshAgent>();
			agent.AddComponent<AI>().runSpeed = 6;
			Transform[] targets = new Transform[3];
			for (int i = 0; i < 3; i++)
			{
				targets[i] = Make("Target " + i, content).transform;
				// The targets sit at x -10, 0 and 10, all at height 1 and z 80.
				targets[i].position = new Vector3(10 * i - 10, 1, 80);
			}
			// (number - 2) / 2 maps levels 2, 4 and 6 to targets 0, 1 and 2. Level 4, for example,
			// puts the Flesh collider on Target 1 at (0, 1, 80).
			Transform aimed = targets[(number - 2) / 2];
			GameObject hit = Make("Flesh", aimed.gameObject);
			hit.tag = "Flesh";
			// Positions are world space and a child does not follow its parent, so the flesh is
			// placed on its target explicitly. Program waits for the bullet to reach this point.
			hit.transform.position = aimed.position;
			flesh = hit.AddComponent<Collider>();
			// The bullet and its camera start inactive, and Program switches both on when it
			// shoots.
			bullet = Make("Bullet", content, false);
			bullet.AddComponent<SniperBulletSpwaner>();
			Forward_BulletMovement flight = bullet.AddComponent<Forward_BulletMovement>();
			flight.bulletSpeed = 60;
			flight.bulletRotation = 720;
			flight.target = targets;
			bullet.AddComponent<MoveBulletTowardTarget>();
			Bullet_CameraOrbit orbit = Add<Bullet_CameraOrbit>("Bullet Camera", content, false);
			orbit.target = bullet.transform;
			orbit.distance = 3;
			bulletCamera = orbit.gameObject;
		}
		else
		{
			parking = Add<Parking>("Parking Zone", content);
			Make("Parking Marker", parking.gameObject);
			parking.last = true;
			parking.ParkingBar = Make("Parking Bar", ui, false);
			parking.InnerParking = Add<Image>("Parking Fill", parking.ParkingBar);
			parking.gameplaybuttons = gameplayButtons;
			parking.vehiclebuttons = vehicleButtons;
			// The zone shares the player spawner's spot array rather than a copy of its own.
			parking.postions = playerSpawner.postions;
			parking.Player = player;
			parking.Joystick = joystick;
			parking.Change_weapon = changeWeapon;
			parking.Robbery_side = Make("Robbery Side", content, false);
			parking.RubberySideCamera = Make("Robbery Side Camera", content, false);
		}
		if (number == 1 || number == 3)
		{
			GameObject cutsceneCamera = Make("Cutscene Camera", content, false);
			// One camera fills both cutscene fields.
			timer.CutScenecaemra = timer.cutscenecamer2 = cutsceneCamera;
			GameObject route = Make("Escape Route", content);
			Make("Escape Point 1", route).transform.position = new Vector3(0, 0, 20);
			Make("Escape Point 2", route).transform.position = new Vector3(20, 0, 20);
			GameObject[] robbers = new GameObject[3];
			for (int i = 0; i < 3; i++)
			{
				robbers[i] = Make("Robber " + (i + 1), content, false);
				robbers[i].AddComponent<Animation>();
				robbers[i].AddComponent<NavMeshAgent>();
				Path_controller_script path = robbers[i].AddComponent<Path_controller_script>();
				path.enabled = false;
				path.waypointLength = route;
				path.Gsh = handler;
			}
			// Robbers 1 and 2 fill both the level-1 and the level-3 fields, so the same objects
			// serve whichever of the two levels is built.
			timer.Robber1 = timer.Level3_Robber1 = robbers[0];
			timer.Robber2 = timer.Level3_Robber2 = robbers[1];
			timer.Level3_Robber3 = robbers[2];
		}
	}
}
