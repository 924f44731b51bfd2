/*
 * Plays each part of the game in order: the splash, the save defaults, the character row on the
 * menu, the climb, smashing floors, death and the buttons after it. Each test loads a level, sends
 * host commands, then checks objects, sounds, sprite names and the text that Host.Show reports.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// One test for each part of the game, played as a player would.
public class PlayTests : GameTest {
	[Fact]
	public void SplashFadesTheLogoInAndOutThenStartsTheMusicAndOpensTheMenu() {
		Engine.Load("Splash");
		// Each wait runs round(seconds × 60) frames, so 1.5 is 90 frames, by which time the logo's
		// alpha is expected to have reached 1.
		Run("wait 1.5");
		Assert.True(Find<SpriteRenderer>("Logo").color.a >= 1);
		Run("wait 2.5");
		Assert.Equal("Splash", Application.loadedLevelName);
		Assert.False(Find<AudioSource>("BGM").isPlaying);
		Run("wait 1");
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.True(Find<AudioSource>("BGM").isPlaying);
		Assert.NotNull(GameObject.Find("Save"));
	}

	[Fact]
	public void SaveCreatesTheDefaultsThenReadsTheSaveBackOnTheNextRun() {
		Engine.Load("Splash");
		// One frame is enough for the save to fill in its defaults of high score 0 and one unlock.
		Engine.Frame();
		Assert.Equal(new[] { 0, 1 }, new[] { Save.HighScore, Save.Unlocks });
		PlayerPrefs.SetInt("HighScore", 120);
		PlayerPrefs.SetInt("Unlocks", 2);
		PlayerPrefs.Save();

		// NewRun clears the engine but points PlayerPrefs at the same file, and the statics are
		// reset so that 120 and 2 can only come from that file.
		NewRun();
		Save.HighScore = 0;
		Save.Unlocks = 1;
		Engine.Load("Splash");
		Engine.Frame();
		Assert.Equal(new[] { 120, 2 }, new[] { Save.HighScore, Save.Unlocks });
	}

	[Fact]
	public void TheRowSlidesInShowsTheUnlocksAndSwipesChangeTheCharacter() {
		// With two unlocks, the third portrait is expected to show the locked sprite.
		Save.Unlocks = 2;
		Engine.Load("Menu");
		Run("wait 1");
		Assert.Equal(-0.72f, Find<Transform>("Portraits").position.y, 3);
		Assert.Equal(new[] { "unlocked", "unlocked", "locked" }, new[] { 1, 2, 3 }.Select(i => Find<SpriteRenderer>("Portrait" + i).sprite.name));
		CharSelect select = Find<CharSelect>("Portraits");
		Run("swipe left");
		Assert.Equal(2, select.CharSelected);
		Assert.True(Find<AudioSource>("CharChange").isPlaying);
		Run("wait 0.6", "swipe right");
		Assert.Equal(1, select.CharSelected);
	}

	[Fact]
	public void PlayShakesTheRowOnALockedCharacterAndStartsTheGameWithAnUnlockedOne() {
		Save.Unlocks = 2;
		Engine.Load("Menu");
		// Two swipes left reach the third character, which is still locked because only two are
		// unlocked.
		Run("wait 1", "swipe left", "wait 0.6", "swipe left", "wait 0.6", "click Play");
		Assert.True(Find<Transform>("Portraits").position.y > -0.72f);
		Run("wait 0.3");
		Assert.True(Find<AudioSource>("Bad").isPlaying);
		Assert.False(Find<AudioSource>("Select").isPlaying);

		// Back on the unlocked second character, Play starts the game and the hero uses that
		// character's sprites.
		Run("swipe right", "wait 0.6", "click Play");
		Assert.True(Find<AudioSource>("Select").isPlaying);
		Run("wait 3");
		Assert.Equal("Game", Application.loadedLevelName);
		Run("wait 2");
		Assert.Equal("char2-idle", Find<SpriteRenderer>("Char").sprite.name);
	}

	[Fact]
	public void TheHeroClimbsWithInputClosedThenThePromptsTheTimeBarAndTheScoreShow() {
		Engine.Load("Game");
		// The tap comes half a second in, while the hero still climbs, so it scores nothing.
		Run("wait 0.5", "tap left");
		Control control = Find<Control>("Control");
		Assert.True(Find<AudioSource>("Climb").isPlaying);
		Assert.Equal("char1-climb", Find<SpriteRenderer>("Char").sprite.name);
		Assert.Equal(0, control.Score);
		Run("wait 1.5");
		Assert.False(Find<AudioSource>("Climb").isPlaying);
		Assert.Equal("char1-idle", Find<SpriteRenderer>("Char").sprite.name);
		string shown = Host.Show();
		foreach (string part in new[] { "ScoreObject \"0\"", "TapToSmash1=tap-left", "TapToSmash2=tap-right", "TimeBar=timebar" })
			Assert.Contains(part, shown);
	}

	[Fact]
	public void ATapSmashesTheBottomFloorWhichLandsOnResetAndGoesBackOnTop() {
		Control control = StartGame();
		Building building = Find<Building>("Building");
		// Floor[1] is the bottom slot and Floor[10] the top, and the smash is expected to rotate
		// the array so the smashed floor takes the top slot and the next one moves down to slot 1.
		GameObject smashed = building.Floor[1], next = building.Floor[2];
		Run("tap left");
		Assert.Equal(1, control.Score);
		Assert.Contains("ScoreObject \"1\"", Host.Show());
		Assert.Equal("smashed", smashed.GetComponent<SpriteRenderer>().sprite.name);
		Assert.Null(smashed.transform.parent);
		Assert.Same(next, building.Floor[1]);
		Assert.Same(smashed, building.Floor[10]);
		Run("wait 1");
		// A second later the floor has hit Reset, is kinematic again, is back under the building
		// and sits 0.3 above the floor in slot 9.
		Assert.True(smashed.GetComponent<Rigidbody2D>().isKinematic);
		Assert.Same(building.transform, smashed.transform.parent);
		Assert.Equal(building.Floor[9].transform.position.y + 0.3f, smashed.transform.position.y, 3);
		Assert.Equal(-0.45f, next.transform.position.y, 3);
	}

	[Fact]
	public void DeathDropsTheHeroThenShowsTheScoresAndTheButtons() {
		Control control = StartGame();
		// Danger on the right of the bottom floor makes a tap on the left fatal at once, with no
		// smash scored.
		Floor(1).DangerRight = true;
		Run("tap left");
		Assert.True(control.Dead);
		Assert.True(Find<AudioSource>("Die").isPlaying);
		Assert.Equal("char1-dead", Find<SpriteRenderer>("Char").sprite.name);
		Run("wait 4");
		// Four seconds give the hero time to fall below -1 and the end screen time to appear.
		Assert.True(Find<Transform>("Char").position.y < -1);
		string shown = Host.Show();
		foreach (string part in new[] { "FinalScore \"SCORE: 0\"", "BestScore \"Best: 0\"", "Restart=restart", "Menu=menu", "WhiteAlpha=white" })
			Assert.Contains(part, shown);
		Assert.True(Find<Collider2D>("Restart").enabled && Find<Collider2D>("Menu").enabled);
	}

	[Fact]
	public void RestartStartsANewGameAndMenuGoesBackToTheUnlocksJustEarned() {
		Control first = StartGame();
		first.Score = 99;
		// With score 99 and danger only on the second floor, the tap smashes safely to reach 100
		// and then dies, which is expected to earn the second character's unlock.
		Floor(2).DangerRight = true;
		Run("tap left", "wait 4", "click Restart", "wait 2");
		Assert.Equal("Game", Application.loadedLevelName);
		Assert.NotSame(first, Find<Control>("Control"));
		Floor(1).DangerRight = true;
		Run("wait 1", "tap left", "wait 4", "click Menu", "wait 2");
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.Equal("unlocked", Find<SpriteRenderer>("Portrait2").sprite.name);
	}
}
