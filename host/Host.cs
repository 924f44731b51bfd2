// The start: a short console host that does Unity's part. It loads the Splash level, then reads
// one command a line from standard input and prints what shows after each.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Host {
	public static void Main() {
		Levels.Register();
		Engine.Load("Splash");
		string line;
		while ((line = Console.ReadLine()) != null)
			if (line.Trim() != "") {
				Command(line);
				Console.WriteLine(Show());
			}
	}

	// wait S, tap left|right, swipe left|right, click NAME.
	public static void Command(string line) {
		string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		float seconds;
		bool twoWords = words.Length == 2, side = twoWords && (words[1] == "left" || words[1] == "right");
		if (twoWords && words[0] == "wait" && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) {
			for (int i = 0; i < Math.Round(seconds * 60); i++)
				Engine.Frame();
		} else if (side && (words[0] == "tap" || words[0] == "swipe")) {
			bool left = words[1] == "left", tap = words[0] == "tap";
			Touch touch = new Touch();
			touch.phase = tap ? TouchPhase.Began : TouchPhase.Moved;
			touch.position = new Vector2(tap ? Screen.width * (left ? 0.25f : 0.75f) : Screen.width / 2, 300);
			touch.deltaPosition = new Vector2(tap ? 0 : left ? -20 : 20, 0);
			Engine.Frame(touch);
			touch.phase = TouchPhase.Ended;
			touch.deltaPosition = new Vector2(0, 0);
			Engine.Frame(touch);
		} else if (twoWords && words[0] == "click") {
			GameObject target = GameObject.Find(words[1]);
			if (target == null) {
				Console.WriteLine("No object is named " + words[1]);
				return;
			}
			Engine.Click(target);
			Engine.Frame();
		} else
			Console.WriteLine("Unknown command: " + line.Trim());
	}

	// The level, each visible text, then each visible sprite from the bottom of the screen up.
	public static string Show() {
		List<string> shown = new List<string> { "[" + Application.loadedLevelName + "]" };
		foreach (GameObject o in Engine.Objects) {
			GUIText text = o.GetComponent<GUIText>();
			if (text != null && text.color.a > 0)
				shown.Add(o.name + " \"" + text.text + "\"");
		}
		foreach (GameObject o in Engine.Objects.OrderBy(o => o.transform.position.y)) {
			SpriteRenderer picture = o.GetComponent<SpriteRenderer>();
			if (picture != null && picture.sprite != null && picture.color.a > 0)
				shown.Add(o.name + "=" + picture.sprite.name);
		}
		return string.Join(" ", shown);
	}
}
