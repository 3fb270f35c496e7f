using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The game keeps static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A new game started by the host with its own save file. A test fails when the game logged an
/// exception.
/// </summary>
public abstract class GameTest : IDisposable
{
	readonly string save = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid() + ".prefs");

	protected GameTest()
	{
		PlayerLoop.Print = line => { };
		Start();
	}

	public void Dispose()
	{
		File.Delete(save);
		NoException();
	}

	static void NoException()
	{
		string exception = PlayerLoop.Output.FirstOrDefault(line => line.Contains("Exception:"));
		Assert.True(exception == null, exception);
	}

	// The game's statics start as a new run of the program has them.
	void Start()
	{
		Billing_New.showFullAddCounter = 0;
		Host.Start(save);
	}

	/// <summary>The player closes the game and starts it again: the saved game goes on.</summary>
	protected void Restart()
	{
		NoException();
		Start();
	}

	protected static void Do(params string[] commands)
	{
		foreach (string command in commands) Host.Command(command);
	}

	protected static void Wait(float seconds) { PlayerLoop.Run(seconds); }

	protected static GameObject Find(string path) { return PlayerLoop.Find(path, true); }

	protected static T Get<T>(string path) { return Find(path).GetComponent<T>(); }

	protected static string Text(string path) { return Get<UILabel>(path).text; }

	protected static bool Shown(string path) { return Find(path) != null && Find(path).activeInHierarchy; }

	protected static bool Logged(string line) { return PlayerLoop.Output.Contains(line); }

	/// <summary>From the start to the home screen, past the loading bar.</summary>
	protected static void ReachHome()
	{
		Wait(Scenes.LoadingTime + 1.2f);
		Assert.Equal("home", Application.loadedLevelName);
	}

	/// <summary>
	/// Reaches home with the main tutorial done (unless asked for) and starts the level through the
	/// level select; the target panel is up.
	/// </summary>
	protected static void StartLevel(int level, bool tutorial = false)
	{
		PlayerPrefsX.SetBool("isTuotialActive", tutorial);
		ReachHome();
		bool[] unlocked = PlayerPrefsX.GetBoolArray("unlockLevel_first");
		unlocked[level - 1] = true;
		PlayerPrefsX.SetBoolArray("unlockLevel_first", unlocked);
		levelScreen_first.unlockLevel_first = unlocked;
		Do("send levels level_btn levels/" + level);
		Wait(0.1f);
		Assert.Equal("PlayMode", Application.loadedLevelName);
	}
}
