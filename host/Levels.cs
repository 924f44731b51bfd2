// What the Splash, Menu and Game scenes hold, built in code as a Unity scene would: the objects the
// scripts find, with the fields they read. The art is blank placeholder sprites, each named for
// what it shows.
using System.Linq;
using UnityEngine;

/// <summary>
/// Each builder runs inside Engine.Load while Engine.building is set, so AddComponent holds back
/// Awake until the whole level exists; that is why fields can be set after AddComponent and still
/// be in place when Awake and Start run.
/// </summary>
public static class Levels {
	/// <summary>
	/// Must run before Engine.Load, which throws ArgumentException for a name with no builder.
	/// </summary>
	public static void Register() {
		Engine.Register("Splash", Splash);
		Engine.Register("Menu", Menu);
		Engine.Register("Game", Game);
	}

	static GameObject Make(string name, float x, float y) {
		GameObject made = new GameObject(name);
		made.transform.position = new Vector3(x, y, 0);
		return made;
	}

	static GameObject Picture(string name, string sprite, float x, float y) {
		GameObject made = Make(name, x, y);
		// The sprite's name is what Host.Show prints after "=" for this object.
		made.AddComponent<SpriteRenderer>().sprite = new Sprite(sprite);
		return made;
	}

	static Sprite[] Frames(params string[] names) {
		return names.Select(n => new Sprite(n)).ToArray();
	}

	static GUIText Text(string name, string text, float alpha) {
		GUIText made = new GameObject(name).AddComponent<GUIText>();
		made.text = text;
		// An alpha of 0 keeps the text out of Host.Show, which lists only texts whose alpha is
		// above 0.
		made.color = new Color(1, 1, 1, alpha);
		return made;
	}

	static void Sounds(params string[] names) {
		// Each sound is an object of its own that carries the name, and AudioSource.Play prints
		// that name.
		foreach (string name in names)
			new GameObject(name).AddComponent<AudioSource>();
	}

	static Collider2D Box(GameObject owner, float width, float height, bool enabled) {
		Collider2D box = owner.AddComponent<Collider2D>();
		box.size = new Vector2(width, height);
		// A disabled box makes Engine.Click ignore the object and keeps it out of the physics
		// trigger checks.
		box.enabled = enabled;
		return box;
	}

	static void Splash() {
		Picture("Logo", "logo", 0, 0).AddComponent<ae>();
		GameObject music = new GameObject("BGM");
		music.AddComponent<AudioSource>();
		music.AddComponent<DontDestroy>();
		new GameObject("Save").AddComponent<Save>();
	}

	static void Menu() {
		// The row starts below the screen; CharSelect slides it up to -0.72.
		GameObject portraits = Make("Portraits", 0, -2.2f);
		portraits.AddComponent<CharSelect>();
		for (int i = 1; i <= 3; i++) {
			// The portraits sit 0.8 apart, at x 0, 0.8 and 1.6; as children, they move with the
			// row whenever its position is set.
			GameObject portrait = Picture("Portrait" + i, "locked", 0.8f * (i - 1), -2.2f);
			portrait.transform.parent = portraits.transform;
			Portrait unlock = portrait.AddComponent<Portrait>();
			unlock.UnlockNumber = i;
			unlock.frames = Frames("locked", "unlocked");
		}
		GameObject swipeText = Text("SwipeText", "Swipe to pick a character, then Play", 1).gameObject;
		swipeText.AddComponent<StartText>();
		GameObject button = Picture("Play", "play", 0, -1.4f);
		Box(button, 0.6f, 0.3f, true);
		Play play = button.AddComponent<Play>();
		play.SwipeText = swipeText;
		play.Portraits = portraits;
		Sounds("CharChange", "Select", "Bad");
	}

	static void Game() {
		// The hero is made first, so that its Start picks the character's frames before Control
		// starts the climb.
		GameObject hero = Make("Char", 0.3142959f, -1.2f);
		Char looks = hero.AddComponent<Char>();
		// There are five frames per character, in the order idle, punch, dead, climb, climb, so
		// character c starts at index 5 × (c − 1): char2-idle is frame 5 and char3-dead is frame
		// 12.
		looks.frames = Frames(new[] { "char1", "char2", "char3" }.SelectMany(c => new[] { c + "-idle", c + "-punch", c + "-dead", c + "-climb", c + "-climb" }).ToArray());
		hero.AddComponent<SpriteRenderer>().sprite = looks.frames[0];
		// Because it is kinematic, Engine's physics neither moves it nor tests it against
		// triggers.
		hero.AddComponent<Rigidbody2D>().isKinematic = true;

		GameObject control = new GameObject("Control");
		GameObject building = Make("Building", 0, 0);
		GameObject ground = Picture("Ground", "ground", 0, -1);
		// The renderer here is the SpriteRenderer added by Picture, and the ground is 1 wide and
		// 0.55 tall.
		ground.GetComponent<Renderer>().bounds.size = new Vector3(1, 0.55f, 0);
		Building stack = building.AddComponent<Building>();
		// The array has twelve slots; the loop fills slots 1 to 10, so slots 0 and 11 stay null.
		stack.Floor = new GameObject[12];
		stack.Ground = ground;
		stack.Poof = Make("Poof", 0, -0.45f);
		stack.Poof.AddComponent<ParticleSystem>();
		for (int i = 1; i <= 10; i++) {
			// Frames 0 to 2 are plain, 3 to 6 carry the left danger sign, 7 to 10 the right one,
			// 11 and 12 are the smashed floor.
			Section floor = Make("Floor" + i, 0, -0.45f + 0.3f * (i - 1)).AddComponent<Section>();
			floor.frames = Frames("plain", "plain", "plain", "danger-left", "danger-left", "danger-left", "danger-left", "danger-right", "danger-right", "danger-right", "danger-right", "smashed", "smashed");
			floor.gameObject.AddComponent<SpriteRenderer>().sprite = floor.frames[0];
			// This must come after the SpriteRenderer line, because renderer looks that component
			// up.
			floor.renderer.bounds.size = new Vector3(1, 0.3f, 0);
			floor.gameObject.AddComponent<Rigidbody2D>().isKinematic = true;
			Box(floor.gameObject, 1, 0.3f, true);
			// As children of Building, the floors shift by the same amount whenever Building's
			// position is set.
			floor.transform.parent = building.transform;
			floor.FloorLevel = i;
			floor.BuildingObject = building;
			floor.ControlObject = control;
			stack.Floor[i] = floor.gameObject;
		}
		// A smashed floor falls into this trigger below the ground.
		GameObject reset = Make("Reset", 0, -3);
		reset.tag = "Reset";
		// The trigger spans x -10 to 10 and y -3.5 to -2.5; only bodies that are not kinematic and
		// have an enabled collider are tested against it.
		Box(reset, 20, 1, true).isTrigger = true;
		GameObject hit = Make("Hit", 0, -0.3f);
		hit.AddComponent<ParticleSystem>();

		GameObject timeBar = Picture("TimeBar", "timebar", 0, 1.6f);
		timeBar.AddComponent<TimeBar>();
		// The scores start as visible "0" texts, while the six result texts below start empty at
		// alpha 0, so Show hides them.
		GUIText[] scores = new[] { "ScoreObject", "ScoreObject2", "ScoreObject3" }.Select(n => Text(n, "0", 1)).ToArray();
		foreach (GUIText score in scores)
			score.gameObject.AddComponent<Score>();
		GUIText[] results = new[] { "FinalScore", "FinalScore2", "FinalScore3", "BestScore", "BestScore2", "BestScore3" }.Select(n => Text(n, "", 0)).ToArray();
		GameObject white = Picture("WhiteAlpha", "white", 0, 0);
		white.AddComponent<WhiteFading>();
		GameObject restart = Picture("Restart", "restart", -0.3f, -0.2f);
		GameObject menu = Picture("Menu", "menu", 0.3f, -0.2f);
		// Each button gets the other as OtherButton: Restart points at Menu, and Menu at Restart.
		Buttons(restart.AddComponent<RestartButton>(), menu, results, white);
		Buttons(menu.AddComponent<HomeButton>(), restart, results, white);
		GameObject tapLeft = Picture("TapToSmash1", "tap-left", -0.5f, 0.2f);
		tapLeft.AddComponent<TapToStart>();
		GameObject tapRight = Picture("TapToSmash2", "tap-right", 0.5f, 0.2f);
		tapRight.AddComponent<TapToStart>();
		Sounds("HitSFX", "Climb", "Die", "HighScoreSFX", "Select");

		// The component is added last, but the Control object was made right after Char, so in
		// each frame's pass its Start and Update run before those of the floors and the other
		// objects made later.
		Control game = control.AddComponent<Control>();
		game.BuildingObject = building;
		game.CharObject = hero;
		game.Hit = hit;
		game.TimeBar = timeBar;
		game.ScoreObject = scores[0];
		game.ScoreObject2 = scores[1];
		game.ScoreObject3 = scores[2];
		Results(game, results);
		game.Restart = restart;
		game.Menu = menu;
		game.WhiteAlpha = white;
		game.TapToSmash1 = tapLeft;
		game.TapToSmash2 = tapRight;
	}

	// RestartButton and HomeButton hold the same fields; their colliders start off.
	static void Buttons(dynamic button, GameObject other, GUIText[] results, GameObject white) {
		// dynamic binds at run time, so a type without these fields throws only when this line
		// runs.
		Box(button.gameObject, 0.5f, 0.3f, false);
		button.OtherButton = other;
		button.WhiteAlpha = white;
		Results(button, results);
	}

	// Control and both buttons hold the three final and the three best score texts.
	static void Results(dynamic holder, GUIText[] results) {
		// The indexes follow the name order built in Game: three final scores, then three best
		// scores.
		holder.FinalScore = results[0];
		holder.FinalScore2 = results[1];
		holder.FinalScore3 = results[2];
		holder.BestScore = results[3];
		holder.BestScore2 = results[4];
		holder.BestScore3 = results[5];
	}
}
