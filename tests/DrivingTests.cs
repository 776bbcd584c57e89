/*
 * Drives built levels through the driving and parking scripts and checks the results. Each test
 * builds a level with Start and, where a second level is needed, calls Engine.Clear before the
 * next Start. It sends the trigger and collision messages by hand, steps frames or seconds, and
 * then checks active flags, positions, physics flags, prefs and printed lines. ChaseCar and the
 * car-switch test assemble extra objects with Level.Make and Level.Add in the same way the levels
 * are built.
 */
using UnityEngine;
using Xunit;

public class DrivingTests : SceneTest
{
	/// <summary>The car drives into the level's last parking zone and stays until the zone switches off.</summary>
	static void Park(Level level)
	{
		GameObject zone = level.parking.gameObject;
		zone.SendMessage("OnTriggerEnter", level.carCollider);
		Assert.True(level.parking.ParkingBar.activeSelf);
		// Another test shows that 50 stays halve the bar, so about 100 empty it. The bound of 105
		// leaves margin, and the loop stops as soon as the zone switches off.
		for (int i = 0; i < 105 && zone.activeSelf; i++)
			zone.SendMessage("OnTriggerStay", level.carCollider);
		Assert.False(zone.activeSelf);
	}

	[Fact]
	public void ParkingOnLevelOneSwitchesToOnFoot()
	{
		Level level = Start(1);
		Parking zone = level.parking;
		Park(level);
		// On level 1 the player lands on spot 1, which is index 0.
		Assert.Equal(zone.postions[0].transform.position, level.player.transform.position);
		Assert.True(zone.FpsPlayer.GetComponent<FPSPlayer>().crosshairEnabled);
		Assert.False(level.rccCamera.activeSelf || zone.vehiclebuttons.activeSelf);
		Assert.True(zone.Robbery_side.activeSelf && zone.gameplaybuttons.activeSelf);
		Assert.Equal(1, Printed("touchpad set up"));
		Assert.True(level.handler.Touch_image.GetComponent<Animator>().enabled);
	}

	[Fact]
	public void ParkingOnOtherLevelsShowsTheRobberySideCameraOrFreezesTheCar()
	{
		// Level 5 shows the robbery-side camera on parking, while level 10 freezes the car
		// instead.
		Level level = Start(5);
		Park(level);
		Assert.True(level.parking.RubberySideCamera.activeSelf);
		Assert.False(level.parking.gameplaybuttons.activeSelf);

		Engine.Clear();
		level = Start(10);
		Park(level);
		Assert.True(level.car.GetComponent<Rigidbody>().isKinematic);
		Assert.False(level.parking.Robbery_side.activeSelf);

		// the touch popup shows only the first time
		Engine.Clear();
		level = Start(1);
		// The pref is set after Start but before parking, so the popup check at parking time sees
		// it.
		PlayerPrefs.SetInt("TouchImage_enable", 1);
		Park(level);
		Assert.False(level.handler.Touch_image.GetComponent<Animator>().enabled);
	}

	[Fact]
	public void LeavingTheZoneEarlyRefillsTheBar()
	{
		Level level = Start(3);
		GameObject zone = level.parking.gameObject;
		zone.SendMessage("OnTriggerEnter", level.carCollider);
		for (int i = 0; i < 50; i++)
			zone.SendMessage("OnTriggerStay", level.carCollider);
		// Each stay takes 0.01 off the fill, so 50 stays leave 0.5. Leaving early restores 1 and
		// hides the bar.
		Assert.Equal(0.5f, level.parking.InnerParking.fillAmount, 3);
		zone.SendMessage("OnTriggerExit", level.carCollider);
		Assert.Equal(1, level.parking.InnerParking.fillAmount);
		Assert.False(level.parking.ParkingBar.activeSelf);
	}

	static Path_controller_script ChaseCar(Level level)
	{
		// The chase vehicle is assembled by hand, with a step at the end so that its scripts run
		// one frame before the test starts timing.
		GameObject car = Level.Make("Chase Car");
		car.AddComponent<NavMeshAgent>().speed = 20;
		car.AddComponent<Rigidbody>();
		Path_controller_script chase = car.AddComponent<Path_controller_script>();
		chase.waypointLength = Level.Make("Chase Route");
		for (int i = 1; i <= 3; i++)
			Level.Make("Point " + i, chase.waypointLength).transform.position = new Vector3(0, 0, 30 * i);
		TireRotationScript tires = Level.Add<TireRotationScript>("Tires", car);
		tires.wheels = new GameObject[4];
		for (int i = 0; i < 4; i++)
			tires.wheels[i] = Level.Make("Wheel " + i, car);
		chase.Tires_roatation_controller = tires.gameObject;
		chase.Maincamera = Level.Make("Main Camera");
		chase.GameCompleteCamera = Level.Make("Complete Camera", null, false);
		chase.Car_Controls = Level.Make("Car Controls");
		chase.Health_bar_front = Level.Make("Health Bar");
		// With a ratio of 0.25, four hits bring the bar scale from 1 to 0 and the fifth hit
		// completes the level.
		chase.HitRatio = 0.25f;
		chase.Gsh = level.handler;
		Engine.Step();
		return chase;
	}

	[Fact]
	public void ChaseCarDrivesItsWaypointsAndFailsTheLevelAtTheFinish()
	{
		Level level = Start(11);
		Path_controller_script chase = ChaseCar(level);
		// At speed 20 the car covers 40 units in 2 seconds and 100 in 5, enough to reach the last
		// point at z 90 and stop there.
		Seconds(2);
		Assert.Equal(1, chase.currentWaypoint);
		Assert.Equal(chase.wayPoints[1].position, chase.agent.destination);
		Seconds(3);
		Assert.Equal(3, chase.currentWaypoint);
		Assert.Equal(chase.wayPoints[2].position, chase.transform.position);

		GameObject finish = Level.Make("Finish");
		finish.tag = "FinishPoint";
		chase.gameObject.SendMessage("OnTriggerEnter", finish.AddComponent<Collider>());
		Assert.True(chase.agent.isStopped);
		Assert.True(chase.Tires_roatation_controller.GetComponent<TireRotationScript>().IsStop);
		// Each wait runs 0.1 s past a two-second mark, so the check falls just after the switch.
		Seconds(2.1f);
		Assert.False(chase.Maincamera.activeSelf);
		Seconds(2.1f);
		Assert.True(level.handler.level_fail.activeSelf);
	}

	[Fact]
	public void EachHitShortensTheHealthBarAndTheHitAfterEmptyCompletesTheLevel()
	{
		Level level = Start(11);
		Path_controller_script chase = ChaseCar(level);
		Collision hit = new Collision(level.carCollider);
		for (int i = 0; i < 4; i++)
			chase.gameObject.SendMessage("OnCollisionEnter", hit);
		Assert.Equal(0, chase.Health_bar_front.transform.localScale.z);
		Assert.False(chase.GameCompleteCamera.activeSelf);
		chase.gameObject.SendMessage("OnCollisionEnter", hit);
		Assert.True(chase.GameCompleteCamera.activeSelf);
		Assert.True(level.car.GetComponent<Rigidbody>().isKinematic);
		Seconds(3.1f);
		Assert.False(chase.Car_Controls.activeSelf);
		Seconds(4);
		Assert.True(level.handler.level_complete.activeSelf);
		// Completing level 11 raises the unlocked level to 12.
		Assert.Equal(12, PlayerPrefs.GetInt("unlockLevel"));
	}

	[Fact]
	public void WheelsTurnTwelveDegreesAFrameUntilStopped()
	{
		TireRotationScript tires = Level.Add<TireRotationScript>("Tires");
		tires.wheels = new GameObject[4];
		for (int i = 0; i < 4; i++)
			tires.wheels[i] = Level.Make("Wheel " + i);
		Engine.Step(5);
		// Five frames at 12 degrees about X give 60 degrees, turning forward (0, 0, 1) into (0,
		// -sin 60, cos 60 = 0.5).
		Vector3 turned = new Vector3(0, -Mathf.Sin(60 * Mathf.Deg2Rad), 0.5f);
		foreach (GameObject wheel in tires.wheels)
			Assert.True(Vector3.Distance(turned, wheel.transform.forward) < 1e-4f);
		tires.IsStop = true;
		Engine.Step(5);
		// After IsStop, five more frames leave the wheel at 60 degrees.
		Assert.True(Vector3.Distance(turned, tires.wheels[3].transform.forward) < 1e-4f);
	}

	[Fact]
	public void GetInButtonFollowsThePlayerAndGettingInOrOutSwapsTheControls()
	{
		Level level = Start(7);
		Get_Inside_The_Car door = Level.Add<Get_Inside_The_Car>("Car Door");
		door.getInsideCar_button = Level.Make("Get In Button", null, false);
		// The door's trigger sees the player through this collider on the Player-tagged object.
		Collider body = level.player.AddComponent<Collider>();
		door.gameObject.SendMessage("OnTriggerEnter", body);
		Assert.True(door.getInsideCar_button.activeSelf);
		door.gameObject.SendMessage("OnTriggerExit", body);
		Assert.False(door.getInsideCar_button.activeSelf);

		Spawn_FPS_Player_Object swap = Level.Add<Spawn_FPS_Player_Object>("Car Switch");
		swap.fps_player = level.player;
		(swap.outSide_SpawnArea = Level.Make("Outside Spot")).transform.position = new Vector3(3, 0, 0);
		(swap.inside_SpawnArea = Level.Make("Inside Spot")).transform.position = new Vector3(0, 1, 0);
		swap.mainCamera_RCC = level.rccCamera;
		swap.fps_UI_Container = Level.Make("FPS UI");
		swap.car_UI_Container = Level.Make("Car UI");
		swap.Get_In_Collider1 = Level.Make("Get In Collider 1");
		swap.Get_In_Collide2 = Level.Make("Get In Collider 2");
		swap.Get_Out_Button = Level.Make("Get Out Button");
		swap.rcc_Camera = Level.Make("Car Camera");
		swap.Get_in_button = door.getInsideCar_button;
		RCC_CarControllerV3 rcc = swap.rcc_Controller = level.car.GetComponent<RCC_CarControllerV3>();
		swap.fps_player_object = level.player.transform.GetChild(3).GetComponent<FPSPlayer>();

		swap.spawn_FPS_Player_inSide_Car();
		Assert.Equal(new Vector3(0, 1, 0), level.player.transform.position);
		Assert.True(swap.car_UI_Container.activeSelf && level.rccCamera.activeSelf && swap.rcc_Camera.activeSelf);
		Assert.False(swap.fps_UI_Container.activeSelf || swap.fps_player_object.crosshairEnabled);
		swap.spawn_FPS_Player_OutSide_Car();
		Assert.Equal(new Vector3(3, 0, 0), level.player.transform.position);
		Assert.True(swap.fps_UI_Container.activeSelf && swap.fps_player_object.crosshairEnabled);
		Assert.False(swap.car_UI_Container.activeSelf || level.rccCamera.activeSelf);
		Engine.Step();
		Assert.Equal(1, rcc.brakeInput);
		// A steer input of -1 times the steer angle of 40 gives -40 on the front right wheel.
		Assert.Equal(-40, rcc.FrontRightWheelCollider.steerAngle);
		// Once outside, the car toggles kinematic every two seconds: on at about 2 s, off at 4 s
		// and on again at 6 s.
		Seconds(2.1f);
		Assert.True(rcc.rigid.isKinematic);
		Seconds(2);
		Assert.False(rcc.rigid.isKinematic);
		Seconds(2);
		Assert.True(rcc.rigid.isKinematic);
		// getting back in ends the freeze cycle, also within two seconds of getting out
		swap.spawn_FPS_Player_inSide_Car();
		Assert.False(rcc.rigid.isKinematic);
		swap.spawn_FPS_Player_OutSide_Car();
		Seconds(1);
		// Getting back in 1 s after getting out, then waiting past the 2 s mark, shows that the
		// pending freeze does not fire.
		swap.spawn_FPS_Player_inSide_Car();
		Seconds(1.1f);
		Assert.False(rcc.rigid.isKinematic);
	}

	[Fact]
	public void PlayerSpawnSelectsTheWeaponAndOnSniperLevelsStartsOnFoot()
	{
		// Level 3 selects weapon 5 with the crosshair off.
		FPSPlayer fps = Start(3).player.transform.GetChild(3).GetComponent<FPSPlayer>();
		Assert.True(fps.GetComponent<InputControl>().selectWeap5Press);
		Assert.False(fps.GetComponent<InputControl>().selectWeap7Press || fps.crosshairEnabled);

		Engine.Clear();
		SpwanPlayer spawn = Start(4).playerSpawner;
		fps = spawn.FpsPlayer.GetComponent<FPSPlayer>();
		Assert.True(fps.GetComponent<InputControl>().selectWeap7Press && fps.crosshairEnabled);
		// Level 4 puts the player on spot 4, which is index 3.
		Assert.Equal(spawn.postions[3].transform.position, spawn.Player.transform.position);
		Assert.True(spawn.gp_buttons.activeSelf);
		Assert.False(spawn.VehcileButton.activeSelf || spawn.Joystick.activeSelf || spawn.Change_weapon.activeSelf);
	}

	[Fact]
	public void CarSpawnsAtItsLevelSpotAndIsHiddenOnSniperLevels()
	{
		Level level = Start(7);
		// Level 7 uses car spot 7, at x 5 and z 700.
		Assert.Equal(new Vector3(5, 0, 700), level.car.transform.position);

		Engine.Clear();
		level = Start(6);
		// On sniper level 6 both the car and its camera are hidden.
		Assert.False(level.car.activeSelf || level.rccCamera.activeSelf);
	}
}
