using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SaveTests {
	[Fact]
	public void FreshPrefsGetDefaultsAndASavedOneIsReadBack() {
		PlayerPrefs.path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		Engine.Reset();
		new GameObject("Save").AddComponent<Save>();
		Save.HighScore = 7;
		Engine.Frame();
		Assert.Equal(0, Save.HighScore);
		Assert.Equal(1, Save.Unlocks);

		PlayerPrefs.SetInt("HighScore", 42);
		PlayerPrefs.Save();
		PlayerPrefs.path = PlayerPrefs.path;
		Engine.Reset();
		new GameObject("Save").AddComponent<Save>();
		Engine.Frame();
		Assert.Equal(42, Save.HighScore);
	}
}
