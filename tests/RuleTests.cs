/*
 * Checks the rules beneath play: when danger kills, what a safe smash adds, how the time bar
 * drains, what a new best saves, how danger signs are spaced and how swipes are limited. Each rule
 * is set up by writing fields on Control or a floor directly, then driving frames with host
 * commands.
 */
using System.IO;
using UnityEngine;
using Xunit;

// The rules that play rests on.
public class RuleTests : GameTest {
	[Fact]
	public void DangerOnTheBottomFloorKillsAtOnceDangerAboveKillsAfterTheSmashAndASafeSmashScoresAndAddsTime() {
		Control control = StartGame();
		Floor(1).DangerLeft = true;
		Run("tap right");
		Assert.True(control.Dead);
		Assert.Equal(0, control.Score);

		// Danger on the second floor lets the smash of the first floor score before the hero dies.
		control = StartGame();
		Floor(2).DangerLeft = true;
		Run("tap right");
		Assert.True(control.Dead);
		Assert.Equal(1, control.Score);

		control = StartGame();
		Run("tap left");
		Assert.Equal(5, control.GameTime);
		// From 3 seconds a safe smash is expected to leave 3.08, so what it adds outweighs the
		// drain over the tap's two frames.
		control.GameTime = 3;
		Run("tap right");
		Assert.Equal(2, control.Score);
		Assert.Equal(3.08f, control.GameTime, 3);
		Assert.False(control.Dead);
	}

	[Fact]
	public void TheTimeBarDrainsEveryFrameOnceTheFirstSmashStartsItAndRunningOutKills() {
		Control control = StartGame();
		Run("wait 1");
		Assert.Equal(5, control.GameTime);
		Run("tap left", "wait 0.5");
		Assert.Equal(4.7f, control.GameTime, 3);
		Assert.Equal(control.GameTime / 1.5f, Find<Transform>("TimeBar").localScale.x, 3);
		control.IncreaseTime = 29;
		Run("tap right", "tap left");
		Assert.Equal(0.011f, control.TimeAway, 4);
		// 0.055 seconds runs out within the six frames of wait 0.1, and the time is expected to
		// stop at 0 rather than go below it.
		control.GameTime = 0.055f;
		Run("wait 0.1");
		Assert.True(control.Dead);
		Assert.Equal(0, control.GameTime);
		Assert.True(Find<AudioSource>("Die").isPlaying);
	}

	[Fact]
	public void ANewBestIsSavedWithTheUnlocksItEarnsAndALowerScoreSavesNothing() {
		Save.HighScore = 50;
		Control control = StartGame();
		control.Score = 9;
		Floor(2).DangerRight = true;
		Run("tap left", "wait 4");
		Assert.Contains("BestScore \"Best: 50\"", Host.Show());
		Assert.False(File.Exists(prefs));

		control = StartGame();
		control.Score = 199;
		Floor(2).DangerRight = true;
		Run("tap left", "wait 4");
		Assert.Contains("BestScore \"NEW HIGHSCORE!\"", Host.Show());
		Assert.True(Find<AudioSource>("HighScoreSFX").isPlaying);
		NewRun();
		// 199 plus the safe smash makes 200, read back through a fresh PlayerPrefs from the file,
		// together with three unlocks.
		Assert.Equal(200, PlayerPrefs.GetInt("HighScore"));
		Assert.Equal(3, PlayerPrefs.GetInt("Unlocks"));
	}

	[Fact]
	public void AfterADangerSignTheNextFloorToComeBackIsPlain() {
		Control control = StartGame();
		Section top = Floor(10);
		Collider2D reset = Find<Collider2D>("Reset");
		// Each trigger re-rolls the top floor; the loop stops once a sign sets NoSign, and the cap
		// of 50 tries keeps it from running on forever.
		for (int i = 0; i < 50 && !control.NoSign; i++)
			top.OnTriggerEnter2D(reset);
		Assert.True(top.DangerLeft || top.DangerRight);
		Assert.Equal(top.DangerLeft ? "danger-left" : "danger-right", top.GetComponent<SpriteRenderer>().sprite.name);
		top.OnTriggerEnter2D(reset);
		Assert.Equal("plain", top.GetComponent<SpriteRenderer>().sprite.name);
		Assert.False(top.DangerLeft || top.DangerRight || control.NoSign);
	}

	[Fact]
	public void SwipesStayWithinTheThreeCharactersAndWaitUntilTheRowHasMoved() {
		Engine.Load("Menu");
		CharSelect select = Find<CharSelect>("Portraits");
		Run("wait 1", "swipe right");
		Assert.Equal(1, select.CharSelected);
		// The second swipe comes while the row is still moving and is ignored, so only one step is
		// taken.
		Run("swipe left", "swipe left");
		Assert.Equal(2, select.CharSelected);
		Run("wait 0.6", "swipe left", "wait 0.6", "swipe left");
		Assert.Equal(3, select.CharSelected);
	}
}
