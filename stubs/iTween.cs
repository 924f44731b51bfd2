// A small working replacement of iTween, not iTween itself: Hash, MoveTo and FadeTo only. A tween
// runs over the stand-in engine's frames as a coroutine of an iTween behaviour on its object.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	public enum EaseType { easeInOutSine }

	public static Hashtable Hash(params object[] args) {
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	// Moves the object's position to "position" over "time" seconds.
	public static void MoveTo(GameObject target, Hashtable args) {
		Transform transform = target.transform;
		Vector3 from = transform.position, to = (Vector3)args["position"];
		Run(target, args, delegate(float f) {
			transform.position = new Vector3(from.x + (to.x - from.x) * f, from.y + (to.y - from.y) * f, from.z + (to.z - from.z) * f);
		});
	}

	// Brings the alpha of the object's SpriteRenderer to "alpha" over "time" seconds.
	public static void FadeTo(GameObject target, Hashtable args) {
		SpriteRenderer renderer = target.GetComponent<SpriteRenderer>();
		float from = renderer.color.a, to = Convert.ToSingle(args["alpha"]);
		Run(target, args, delegate(float f) {
			Color color = renderer.color;
			color.a = from + (to - from) * f;
			renderer.color = color;
		});
	}

	static void Run(GameObject target, Hashtable args, Action<float> apply) {
		iTween tween = target.GetComponent<iTween>() ?? target.AddComponent<iTween>();
		tween.StartCoroutine(Tween(Convert.ToSingle(args["time"]), args.ContainsKey("easetype"), apply));
	}

	// One step a frame; easeInOutSine when an easetype is given, else linear.
	static IEnumerator Tween(float time, bool sine, Action<float> apply) {
		int frames = Math.Max(1, (int)Math.Round(time / Time.deltaTime));
		for (int i = 1; i <= frames; i++) {
			yield return null;
			float f = (float)i / frames;
			apply(sine ? (1 - (float)Math.Cos(Math.PI * f)) / 2 : f);
		}
	}
}
