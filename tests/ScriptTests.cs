/*
 * Checks single gameplay scripts in small scenes built with Level.Make and Level.Add, or in a full
 * level from Start. The scripts covered are the sniper bullet and its camera, trigger zones that
 * alert a criminal, speed up an agent or pause traffic, letter-by-letter typing and the follow
 * camera. Triggers are fired with SendMessage and a collider, in place of physics contacts. Delays
 * are checked on both sides of a threshold with Seconds. Private serialized fields are filled by
 * reflection where a scene would normally set them.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Utility;
using Xunit;

public class ScriptTests : SceneTest
{
	[Fact]
	public void SniperShotFliesToTheLevelsTargetAndItsHitCompletesTheLevel()
	{
		Level level = Start(4);
		level.bullet.SetActive(true);
		level.bulletCamera.SetActive(true);
		Engine.Step();
		// On its first frame the bullet turns to a z angle of 14.4, checked to three decimals, and
		// records the agent as its target.
		Assert.Equal(14.4f, level.bullet.transform.eulerAngles.z, 3);
		Assert.Same(level.agent.transform, level.bullet.GetComponent<MoveBulletTowardTarget>().target);
		// After two seconds the bullet sits exactly at the flesh object, (0, 1, 80), and its
		// camera is 3 units behind on z, at (0, 1, 77).
		Seconds(2);
		Vector3 target = level.flesh.transform.position;
		Assert.Equal(new Vector3(0, 1, 80), target);
		Assert.Equal(target, level.bullet.transform.position);
		Assert.True(Vector3.Distance(target + new Vector3(0, 0, -3), level.bulletCamera.transform.position) < 1e-3f);

		// The hit completes level 4 after about eight seconds: the dialog is hidden at 7.9 s,
		// shown at 8.1 s, and unlockLevel goes to 5.
		level.bullet.SendMessage("OnTriggerEnter", level.flesh);
		Seconds(7.9f);
		Assert.False(level.handler.level_complete.activeSelf);
		Seconds(0.2f);
		Assert.True(level.handler.level_complete.activeSelf);
		Assert.Equal(5, PlayerPrefs.GetInt("unlockLevel"));

		// a bullet spawned turned to the side moves back along its own axis
		Engine.Clear();
		level = Start(4);
		// Disabling the forward mover leaves only the spawn step. With a yaw of 90 the bullet's
		// forward is +x, so one frame leaves it at (-0.3, 0, 0).
		level.bullet.GetComponent<Forward_BulletMovement>().enabled = false;
		level.bullet.transform.eulerAngles = new Vector3(0, 90, 0);
		level.bullet.SetActive(true);
		Engine.Step();
		Assert.True(Vector3.Distance(new Vector3(-0.3f, 0, 0), level.bullet.transform.position) < 1e-4f);
	}

	[Fact]
	public void AlertsTurnTheCriminalHostileShowTheWarningAndPlayTheirSoundsOnce()
	{
		Collider player = Level.Add<Collider>("FPS Player");
		PlayerAlertTrigger alert = Level.Add<PlayerAlertTrigger>("Alert Zone");
		AI criminal = (alert.Criminal = Level.Make("Criminal")).AddComponent<AI>();
		Player_WarningCamAlert warning = Level.Add<Player_WarningCamAlert>("Warning Zone");
		warning.Alert_camera = Level.Make("Alert Camera", null, false);
		warning.Warning_Dialog = Level.Make("Warning", null, false);
		warning.GamePlayButtons = Level.Make("Gameplay Buttons");
		warning.Joystick = Level.Make("Joystick", null, false);
		AudioSource helpMe = Level.Add<AudioSource>("helpMe");
		// The same player collider fires the alert, warning and help zones, all tied to one
		// criminal.
		Component[] zones = { alert, warning, Level.Add<PlayhelpMeEffect>("Help Zone") };
		foreach (Component zone in zones)
			zone.gameObject.SendMessage("OnTriggerEnter", player);
		// Entering the zones turns the criminal hostile (faction 2), switches its AI off briefly
		// and hides the buttons, while the warning, the alert camera and helpMe come on.
		Assert.Equal(2, criminal.factionNum);
		Assert.False(criminal.enabled || warning.GamePlayButtons.activeSelf);
		Assert.True(warning.Warning_Dialog.activeSelf && warning.Alert_camera.activeSelf && helpMe.isPlaying);
		// The AI is back on by 0.3 s; by 2.1 s the warning and camera are gone and the buttons and
		// joystick show.
		Seconds(0.3f);
		Assert.True(criminal.enabled);
		Seconds(1.8f);
		Assert.False(warning.Warning_Dialog.activeSelf || warning.Alert_camera.activeSelf);
		Assert.True(warning.GamePlayButtons.activeSelf && warning.Joystick.activeSelf);

		// Faction and sound are reset, then the zones are entered again; none of them reacts a
		// second time.
		criminal.factionNum = 1;
		helpMe.isPlaying = false;
		foreach (Component zone in zones)
			zone.gameObject.SendMessage("OnTriggerEnter", player);
		Assert.False(criminal.factionNum == 2 || helpMe.isPlaying || warning.Warning_Dialog.activeSelf);

		TrunOffAlertCamera off = Level.Add<TrunOffAlertCamera>("Alert Off");
		off.AlertCamera = warning.Alert_camera;
		Camera camera = off.AlertCamera.AddComponent<Camera>();
		AudioListener listener = off.AlertCamera.AddComponent<AudioListener>();
		off.Gp_buttons = Level.Make("Shoot Buttons", null, false);
		AudioSource killThem = Level.Add<AudioSource>("Kill them");
		// JustTrunOff turns off the alert camera's Camera and AudioListener and shows the shoot
		// buttons; Kill them starts between 0.9 s and 1.1 s later.
		off.JustTrunOff();
		Assert.False(camera.enabled || listener.enabled);
		Assert.True(off.Gp_buttons.activeSelf);
		Seconds(0.9f);
		Assert.False(killThem.isPlaying);
		Seconds(0.2f);
		Assert.True(killThem.isPlaying);
	}

	[Fact]
	public void AgentRunsAtItsRunSpeedAfterTheTrigger()
	{
		GameObject agent = Level.Make("Agent_bomber");
		NavMeshAgent nav = agent.AddComponent<NavMeshAgent>();
		AI ai = agent.AddComponent<AI>();
		ai.runSpeed = 7;
		SpeedUpAgent trigger = Level.Add<SpeedUpAgent>("Speed Up Zone");
		trigger.Agent = agent;
		// The agent's own collider enters the zone; the NavMeshAgent then uses the AI's runSpeed
		// of 7 and patrol walking stops.
		trigger.gameObject.SendMessage("OnTriggerEnter", agent.AddComponent<Collider>());
		Assert.Equal(7, nav.speed);
		Assert.False(ai.walkOnPatrol);
	}

	[Fact]
	public void TrafficPausesWhileAVehicleIsInsideAndResumesTwoSecondsAfterItLeaves()
	{
		SWS.splineMove mover = Level.Add<SWS.splineMove>("Traffic Car");
		mover.gameObject.AddComponent<TrafficDetection>();
		GameObject vehicle = Level.Make("Police Car");
		vehicle.tag = "Vehicle";
		Collider bumper = Level.Add<Collider>("Bumper", vehicle);
		// Bumper is added under an object tagged Vehicle. While it stays in the trigger the mover
		// is paused, and after it exits the mover is still paused at 1.9 s but moving again by 2.1
		// s.
		mover.gameObject.SendMessage("OnTriggerStay", bumper);
		Assert.True(mover.paused);
		mover.gameObject.SendMessage("OnTriggerExit", bumper);
		Seconds(1.9f);
		Assert.True(mover.paused);
		Seconds(0.2f);
		Assert.False(mover.paused);
	}

	[Fact]
	public void TypedMessageGrowsALetterAtATimeThenStopsTime()
	{
		LetterTyping typing = Level.Add<LetterTyping>("Message");
		typing.MyText = Level.Add<Text>("Message Text");
		// For "Go", nothing shows at 0.9 s, G shows at 1.04 s and Go at 1.14 s; 0.1 s later time
		// has stopped.
		typing.startPrinting("Go");
		Seconds(0.9f);
		Assert.Equal("", typing.MyText.text);
		Seconds(0.14f);
		Assert.Equal("G", typing.MyText.text);
		Seconds(0.1f);
		Assert.Equal("Go", typing.MyText.text);
		Assert.Equal(1, Time.timeScale);
		Seconds(0.1f);
		Assert.True(Time.timeScale < 0.001f);
	}

	[Fact]
	public void FollowCameraSitsBehindAndAboveItsTargetAndLooksAtIt()
	{
		Transform car = Level.Make("Car").transform;
		car.position = new Vector3(1, 0, 2);
		car.eulerAngles = new Vector3(0, 90, 0);
		SmoothFollow follow = Level.Add<SmoothFollow>("Follow Camera");
		// the scene sets the serialized fields
		typeof(SmoothFollow).GetField("target", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(follow, car);
		typeof(SmoothFollow).GetField("rotationDamping", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(follow, 100f);
		typeof(SmoothFollow).GetField("heightDamping", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(follow, 100f);
		Engine.Step();
		// The car at (1, 0, 2), yawed 90, faces +x, so the camera sits 10 behind and 5 above, at
		// (-9, 5, 2). Looking toward (1, 0, 2) gives the direction (10, -5, 0), which normalises
		// to (2, -1, 0)/√5.
		Assert.True(Vector3.Distance(new Vector3(-9, 5, 2), follow.transform.position) < 1e-3f);
		Assert.True(Vector3.Distance(new Vector3(2, -1, 0) * (1 / Mathf.Sqrt(5)), follow.transform.forward) < 1e-3f);
	}
}
