using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from a clean engine with the host's levels and its own prefs file, and drives
// the game with the host's commands.
public abstract class GameTest : System.IDisposable {
	protected readonly string prefs = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

	protected GameTest() {
		NewRun();
		Levels.Register();
		Save.HighScore = 0;
		Save.Unlocks = 1;
		Save.CurrentChar = 1;
	}

	public void Dispose() {
		File.Delete(prefs);
	}

	// As on the next start of the program: a clean engine that reads the prefs file anew.
	protected void NewRun() {
		Engine.Reset();
		PlayerPrefs.path = prefs;
	}

	protected static void Run(params string[] commands) {
		foreach (string command in commands)
			Host.Command(command);
	}

	protected static T Find<T>(string name) where T : Component {
		return GameObject.Find(name).GetComponent<T>();
	}

	// Loads the Game level and waits until the climb is over, so that taps count.
	protected static Control StartGame() {
		Engine.Load("Game");
		Run("wait 1.5");
		return Find<Control>("Control");
	}

	protected static Section Floor(int slot) {
		return Find<Building>("Building").Floor[slot].GetComponent<Section>();
	}
}
