// A plain stand-in of the Unity engine (the Unity 4 era API), not Unity itself: only the members
// that the scripts in src/, the host, the tests and the iTween replacement call. Engine, at the
// bottom, does the player's part: levels, frames, input, clicks, plain physics and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public struct Vector2 {
		public float x, y;

		public Vector2(float x, float y) {
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public struct Quaternion {
		public Vector3 eulerAngles;

		public static Quaternion Euler(float x, float y, float z) {
			return new Quaternion { eulerAngles = new Vector3(x, y, z) };
		}

		// The old API took radians.
		public static Quaternion EulerAngles(float x, float y, float z) {
			return Euler(x * 57.29578f, y * 57.29578f, z * 57.29578f);
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color(float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public struct Bounds {
		public Vector3 size;
	}

	public enum TouchPhase { Began, Moved, Ended }

	public struct Touch {
		public TouchPhase phase;
		public Vector2 position;
		public Vector2 deltaPosition;
	}

	public class Object {
		string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static void DontDestroyOnLoad(Object target) {
			GameObject kept = target as GameObject ?? ((Component)target).gameObject;
			kept.kept = true;
		}
	}

	// Placeholder art: a blank sprite that has only a name.
	public class Sprite : Object {
		public Sprite(string name) {
			this.name = name;
		}
	}

	public class GameObject : Object {
		/// <summary>
		/// Any string can be assigned to tag here, while Unity throws when a tag is not defined in
		/// its tag manager.
		/// </summary>
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		internal bool kept, destroyed;

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }

		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			MonoBehaviour behaviour = component as MonoBehaviour;
			if (behaviour != null && !Engine.building)
				Engine.Awake(behaviour);
			return component;
		}

		public T GetComponent<T>() where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}

		public static GameObject Find(string name) {
			// This finds the exact name among all live objects, since the stub has no inactive
			// state; Unity's Find skips inactive objects and also reads a name with slashes as a
			// path.
			return Engine.objects.FirstOrDefault(o => o.name == name);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
		public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}
	}

	// parent is a plain reference; a child keeps its place beside its parent when the parent moves.
	public class Transform : Component {
		Vector3 place;
		public Vector3 position {
			get { return place; }
			set {
				// Only position is passed down to children; the parent's rotation and localScale
				// do not affect them here, unlike in Unity.
				foreach (GameObject o in Engine.objects)
					if (o.transform.parent == this)
						o.transform.position = new Vector3(o.transform.place.x + value.x - place.x, o.transform.place.y + value.y - place.y, o.transform.place.z + value.z - place.z);
				place = value;
			}
		}
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion rotation;
		public Transform parent;
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		public void StartCoroutine(IEnumerator routine) {
			Engine.StartCoroutine(this, routine);
		}

		public static void print(object message) {
			Console.WriteLine(message);
		}
	}

	// Placeholder art has no size of its own: the level sets bounds.size.
	public class Renderer : Component {
		public Bounds bounds;
		public int sortingOrder;
	}

	public class SpriteRenderer : Renderer {
		public Sprite sprite;
		public Color color = new Color(1, 1, 1, 1);
	}

	public class GUIText : Behaviour {
		public string text;
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Rigidbody2D : Component {
		public bool isKinematic;
		internal Vector2 velocity, force;
		internal float spin, torque;
		internal readonly HashSet<Collider2D> overlapping = new HashSet<Collider2D>();

		// A force over one physics step.
		public void AddForce(Vector2 force) {
			this.force.x += force.x;
			this.force.y += force.y;
		}

		public void AddTorque(float torque) {
			this.torque += torque;
		}
	}

	// A box of the given size, centred on the transform's position.
	public class Collider2D : Behaviour {
		public bool isTrigger;
		public Vector2 size;
	}

	// The speaker is standard output.
	public class AudioSource : Behaviour {
		public bool isPlaying;

		public void Play() {
			// isPlaying stays true until Stop is called, whereas Unity's turns false on its own
			// when the clip ends.
			Console.WriteLine("♪ " + name);
			isPlaying = true;
		}

		public void Stop() {
			isPlaying = false;
		}
	}

	public class ParticleSystem : Component {
		public bool isPlaying;

		public void Play() {
			isPlaying = true;
		}
	}

	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	public static class Time {
		/// <summary>
		/// This is a fixed 1/60 s, whereas Unity's deltaTime is the measured length of the last
		/// frame.
		/// </summary>
		public static float deltaTime { get { return 1f / 60; } }
	}

	public static class Screen {
		/// <summary>
		/// This is always 800 here, whereas Unity reports the real screen or window width in
		/// pixels.
		/// </summary>
		public static int width { get { return 800; } }
	}

	public static class Input {
		public static Touch[] touches { get; internal set; } = new Touch[0];
		public static int touchCount { get { return touches.Length; } }

		public static Touch GetTouch(int index) {
			return touches[index];
		}
	}

	public static class Random {
		static readonly System.Random generator = new System.Random();

		// Never returns max.
		public static int Range(int min, int max) {
			return generator.Next(min, max);
		}
	}

	public static class Application {
		public static string loadedLevelName { get; internal set; }

		// Takes effect at the end of the frame.
		public static void LoadLevel(string name) {
			Engine.pendingLevel = name;
		}
	}

	// Kept as "key<TAB>value" lines in a file, read on first use.
	public static class PlayerPrefs {
		static string file = "PlayerPrefs.txt";
		static Dictionary<string, string> values;

		public static string path { get { return file; } set { file = value; values = null; } }

		static Dictionary<string, string> Values {
			get {
				if (values == null) {
					values = new Dictionary<string, string>();
					if (File.Exists(file))
						foreach (string[] pair in File.ReadAllLines(file).Select(l => l.Split('\t')).Where(p => p.Length == 2))
							values[pair[0]] = pair[1];
				}
				return values;
			}
		}

		public static bool HasKey(string key) {
			return Values.ContainsKey(key);
		}

		public static int GetInt(string key) {
			string value;
			int result;
			return Values.TryGetValue(key, out value) && int.TryParse(value, out result) ? result : 0;
		}

		public static void SetInt(string key, int value) {
			Values[key] = value.ToString();
		}

		public static void SetString(string key, string value) {
			Values[key] = value;
		}

		public static void Save() {
			// Nothing reaches the file unless Save is called, whereas Unity also writes prefs when
			// the application quits.
			File.WriteAllLines(file, Values.Select(p => p.Key + "\t" + p.Value));
		}
	}

	// What Unity's player does from scenes: the host registers a builder for each level, runs
	// frames of a fixed 1/60 s with the touches of that frame, and clicks objects.
	public static class Engine {
		class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
			public int frame;
			public double wake;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly Dictionary<string, Action> levels = new Dictionary<string, Action>();
		static int frame;
		internal static bool building;
		internal static string pendingLevel;

		internal static double Now { get { return frame / 60.0; } }

		public static IEnumerable<GameObject> Objects { get { return objects; } }

		public static void Register(string level, Action builder) {
			levels[level] = builder;
		}

		// Back to an empty engine, at time 0; the registered levels stay.
		public static void Reset() {
			foreach (GameObject o in objects)
				o.destroyed = true;
			objects.Clear();
			routines.Clear();
			frame = 0;
			pendingLevel = null;
			Application.loadedLevelName = null;
		}

		// Destroys every object not passed to DontDestroyOnLoad, builds the level, then wakes it.
		public static void Load(string level) {
			Action builder;
			if (!levels.TryGetValue(level, out builder))
				throw new ArgumentException("No builder is registered for the level \"" + level + "\"");
			foreach (GameObject o in objects.Where(o => !o.kept).ToList()) {
				o.destroyed = true;
				objects.Remove(o);
			}
			Application.loadedLevelName = level;
			building = true;
			builder();
			building = false;
			foreach (MonoBehaviour behaviour in Behaviours(objects))
				if (!behaviour.awoken)
					Awake(behaviour);
		}

		public static void Frame(params Touch[] touches) {
			frame++;
			Physics();
			Input.touches = touches;
			foreach (MonoBehaviour behaviour in Behaviours(objects))
				if (!behaviour.started && behaviour.enabled) {
					behaviour.started = true;
					Send(behaviour, "Start");
				}
			foreach (MonoBehaviour behaviour in Behaviours(objects))
				if (behaviour.started && behaviour.enabled)
					Send(behaviour, "Update");
			foreach (Routine routine in routines.ToList()) {
				if (routine.owner.gameObject.destroyed)
					routines.Remove(routine);
				else if (routine.frame < frame && Now >= routine.wake - 1e-6)
					Step(routine);
			}
			Input.touches = new Touch[0];
			if (pendingLevel != null) {
				string level = pendingLevel;
				pendingLevel = null;
				Load(level);
			}
		}

		// Like a mouse click: reaches the object's behaviours only through an enabled Collider2D.
		public static void Click(GameObject target) {
			Collider2D collider = target.GetComponent<Collider2D>();
			if (collider != null && collider.enabled)
				foreach (MonoBehaviour behaviour in Behaviours(new[] { target }))
					Send(behaviour, "OnMouseDown");
		}

		internal static void Awake(MonoBehaviour behaviour) {
			behaviour.awoken = true;
			Send(behaviour, "Awake");
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body) {
			Routine routine = new Routine { owner = owner, body = body };
			routines.Add(routine);
			Step(routine);
		}

		// As in Unity, a script's exception is written to the console and stops only that call or
		// coroutine; the frame goes on.
		static void Step(Routine routine) {
			routine.frame = frame;
			bool more = false;
			try {
				more = routine.body.MoveNext();
			} catch (Exception e) {
				Console.Error.WriteLine(e);
			}
			if (!more) {
				routines.Remove(routine);
				return;
			}
			WaitForSeconds wait = routine.body.Current as WaitForSeconds;
			routine.wake = wait == null ? 0 : Now + wait.seconds;
		}

		static List<MonoBehaviour> Behaviours(IEnumerable<GameObject> owners) {
			return owners.ToList().SelectMany(o => o.components.OfType<MonoBehaviour>().ToList()).ToList();
		}

		// Messages are found by name, public or not; one that returns IEnumerator runs as a coroutine.
		static void Send(MonoBehaviour target, string message, params object[] args) {
			MethodInfo method = target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null)
				return;
			object result = null;
			try {
				result = method.Invoke(target, args);
			} catch (TargetInvocationException e) {
				Console.Error.WriteLine(e.InnerException);
			}
			IEnumerator routine = result as IEnumerator;
			if (routine != null)
				target.StartCoroutine(routine);
		}

		// Bodies that are not kinematic fall, are pushed and spun; their collider entering an
		// enabled trigger sends OnTriggerEnter2D to their behaviours.
		static void Physics() {
			float step = Time.deltaTime;
			List<Collider2D> triggers = objects.Select(o => o.GetComponent<Collider2D>()).Where(c => c != null && c.enabled && c.isTrigger).ToList();
			foreach (GameObject o in objects.ToList()) {
				Rigidbody2D body = o.GetComponent<Rigidbody2D>();
				if (body == null)
					continue;
				if (body.isKinematic) {
					body.velocity = new Vector2(0, 0);
					body.spin = 0;
					body.overlapping.Clear();
					continue;
				}
				body.velocity.x += body.force.x * step;
				// Gravity is a fixed -9.81 and colliders that are not triggers never push bodies
				// apart, unlike Unity's 2D physics, which uses Physics2D.gravity, gravityScale and
				// collision response.
				body.velocity.y += (body.force.y - 9.81f) * step;
				body.spin += body.torque * step * 57.29578f;
				body.force = new Vector2(0, 0);
				body.torque = 0;
				Vector3 p = o.transform.position;
				o.transform.position = new Vector3(p.x + body.velocity.x * step, p.y + body.velocity.y * step, p.z);
				o.transform.rotation.eulerAngles.z += body.spin * step;
				Collider2D own = o.GetComponent<Collider2D>();
				if (own == null || !own.enabled)
					continue;
				foreach (Collider2D trigger in triggers) {
					// Only the moving body's behaviours get OnTriggerEnter2D, and OnTriggerExit2D
					// is never sent; Unity sends both messages to the objects on both sides.
					if (!Overlap(own, trigger))
						body.overlapping.Remove(trigger);
					else if (body.overlapping.Add(trigger))
						foreach (MonoBehaviour behaviour in Behaviours(new[] { o }))
							Send(behaviour, "OnTriggerEnter2D", trigger);
				}
			}
		}

		static bool Overlap(Collider2D a, Collider2D b) {
			Vector3 p = a.transform.position, q = b.transform.position;
			return Math.Abs(p.x - q.x) * 2 < a.size.x + b.size.x && Math.Abs(p.y - q.y) * 2 < a.size.y + b.size.y;
		}
	}
}
