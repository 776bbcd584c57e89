// The start: plays one level (1 to 13) in the stand-in engine as the host would, and prints what a
// player would see.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
	/// <summary>
	/// Holds the last printed active state of each watched object. Every entry starts false, so
	/// anything already active prints "shows" in the first Run.
	/// </summary>
	static readonly Dictionary<GameObject, bool> shown = new Dictionary<GameObject, bool>();
	static Level level;
	static int frames;

	static void Main(string[] args)
	{
		// Without an argument the level is 1. A non-numeric argument makes int.Parse throw.
		int number = args.Length > 0 ? int.Parse(args[0]) : 1;
		level = new Level(number);
		Gameplay_Script_Handler handler = level.handler;
		GameObject[] ends = { handler.level_complete, handler.level_fail, handler.Level_fail_oncivilainKill, handler.rate_us_dialoug, level.timer.Times_ups };
		// The null check skips bulletCamera on non-sniper levels and the cutscene camera outside
		// levels 1 and 3.
		foreach (GameObject o in new[] { handler.loadingScreenObject, handler.objective_dailoug, handler.pause_dailoug, level.rccCamera,
			level.timer.CutScenecaemra, level.bulletCamera, level.player }.Concat(ends))
			if (o != null) shown[o] = false;

		Run(() => handler.objective_dailoug.activeSelf, 200);
		string briefing = handler.objective_dailoug.transform.GetChild(0).GetChild(1).GetComponent<Text>().text;
		Console.WriteLine("briefing: " + (briefing == "" ? "(none for this level)" : briefing));
		Console.WriteLine("> OK");
		handler.Ok_dailoug_pressed();
		// The condition never holds, so this only steps 100 frames.
		Run(() => false, 100);

		if (level.bullet != null)
		{
			Console.WriteLine("> shoot");
			level.bullet.SetActive(true);
			level.bulletCamera.SetActive(true);
			Run(() => Vector3.Distance(level.bullet.transform.position, level.flesh.transform.position) < 0.01f, 500);
			Console.WriteLine("bullet hits " + level.flesh.transform.parent.gameObject.name);
			level.bullet.SendMessage("OnTriggerEnter", level.flesh);
		}
		else
		{
			Console.WriteLine("> drive into the parking zone and stay");
			GameObject zone = level.parking.gameObject;
			zone.SendMessage("OnTriggerEnter", level.carCollider);
			// Each frame sends OnTriggerStay before the check, until the zone switches itself off
			// or 500 frames pass.
			Run(() => { zone.SendMessage("OnTriggerStay", level.carCollider); return !zone.activeSelf; }, 500);
			Console.WriteLine(level.parking.Robbery_side.activeSelf ? "parked: on foot at " + level.player.transform.position : "parked: the car is frozen");
		}
		Run(() => Array.Exists(ends, o => o.activeSelf), 10000);
		Console.WriteLine("unlocked level: " + PlayerPrefs.GetInt("unlockLevel"));
	}

	/// <summary>Steps frames until done (checked before each frame) or the limit, printing what changes.</summary>
	static void Run(Func<bool> done, int limit)
	{
		for (int frame = 0; ; frame++)
		{
			foreach (GameObject o in new List<GameObject>(shown.Keys))
				if (shown[o] != o.activeInHierarchy)
					Console.WriteLine((shown[o] = o.activeInHierarchy) ? "shows " + o.name : "hides " + o.name);
			// frames is static and increments only when the timer object is active, because ++
			// sits after the &&. The label therefore prints on every 500th such frame, counted
			// across all Runs.
			if (level.timer.gameObject.activeSelf && ++frames % 500 == 0)
				Console.WriteLine("timer " + level.timer.timer.text);
			// Changes are printed first, then done is checked before the next step. A limit of n
			// therefore steps at most n frames.
			if (frame == limit || done()) return;
			Engine.Step();
		}
	}
}
