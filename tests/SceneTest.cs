using UnityEngine;
using Xunit;

// The engine stand-in is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from an empty scene, empty prefs and full time, and reads what was printed.</summary>
public abstract class SceneTest
{
	protected readonly System.IO.StringWriter output = new System.IO.StringWriter();

	protected SceneTest()
	{
		Engine.Clear();
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		System.Console.SetOut(output);
	}

	/// <summary>Lays out the level as the example does and runs its first frame.</summary>
	protected static Level Start(int number)
	{
		Level level = new Level(number);
		Engine.Step();
		return level;
	}

	protected static void Seconds(float seconds) { Engine.RunSeconds(seconds); }

	protected int Printed(string text) { return output.ToString().Split(text).Length - 1; }
}
