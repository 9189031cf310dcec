// The host side of the Unity stand-in, not a Unity type: the loaded scene's objects and the frame
// loop at a fixed step (Awake, Start, FixedUpdate, a plain 2D physics step, Update, Invoke and
// coroutines, OnGUI, destroys, level loads). The example registers its scene builders here and
// feeds it taps and keys.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineHost
	{
		public const string PlayerPrefsFile = PlayerPrefs.file;
		internal static readonly List<GameObject> scene = new List<GameObject>();
		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		static readonly List<(MonoBehaviour target, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
		static readonly List<(MonoBehaviour target, IEnumerator routine, double due)> routines = new List<(MonoBehaviour, IEnumerator, double)>();
		static readonly List<(Object target, double due)> destroys = new List<(Object, double)>();
		static readonly HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
		internal static string pendingLevel;
		public static bool quit;

		public static void RegisterScene(string name, Action build) { builders[name] = build; }
		public static List<GameObject> Objects { get { return scene.ToList(); } }
		public static IReadOnlyList<string> GuiDrawn { get { return GUI.drawn; } }

		// A prefab stays out of the scene: it runs nothing itself, its clones do.
		public static void MakePrefab(GameObject prefab) { scene.Remove(prefab); }

		// A tap at a screen point (origin bottom left), seen on the next frame only.
		public static void Tap(float x, float y)
		{
			Input.mousePosition = new Vector3(x, y, 0);
			Input.tapped = true;
		}

		public static void PressKey(KeyCode key) { Input.key = key; }
		public static void Pause() { Broadcast("OnApplicationPause", true); }

		public static void Run(float seconds)
		{
			for (int i = (int)Math.Round(seconds / Time.step); i > 0 && !quit; i--) Frame();
		}

		// Forgets the scene, the loop's state and the PlayerPrefs read so far, as a new launch would.
		public static void Reset()
		{
			foreach (GameObject go in scene.ToList()) DestroyNow(go);
			invokes.Clear();
			routines.Clear();
			destroys.Clear();
			touching.Clear();
			pendingLevel = null;
			quit = Input.tapped = false;
			Input.key = null;
			Time.timeScale = 1;
			Time.time = 0;
			Application.loadedLevelName = "";
			PlayerPrefs.Forget();
		}

		// fixedStep false: a rendered frame in which no fixed step falls, as at frame rates above 50.
		public static void Frame(bool fixedStep = true)
		{
			Time.time += Time.deltaTime;
			List<MonoBehaviour> live = Find<MonoBehaviour>().ToList();
			foreach (MonoBehaviour b in live.Where(b => !b.awoken))
			{
				b.awoken = true;
				Call(b, "Awake");
			}
			foreach (MonoBehaviour b in live.Where(b => !b.started && b.enabled && b.gameObject.activeInHierarchy))
			{
				b.started = true;
				Call(b, "Start");
			}
			if (fixedStep && Time.timeScale > 0)
			{
				Broadcast("FixedUpdate");
				Physics();
			}
			Broadcast("Update");
			foreach (var i in invokes.Where(i => Due(i.due)).ToList())
			{
				invokes.Remove(i);
				if (i.target != null) Call(i.target, i.method);
			}
			foreach (var r in routines.Where(r => Due(r.due)).ToList())
			{
				routines.Remove(r);
				if (r.target != null && r.target.gameObject.activeInHierarchy) Resume(r.target, r.routine);
			}
			GUI.drawn.Clear();
			Broadcast("OnGUI");
			Input.tapped = false;
			Input.key = null;
			foreach (var d in destroys.Where(d => Due(d.due)).ToList())
			{
				destroys.Remove(d);
				DestroyNow(d.target);
			}
			if (pendingLevel != null) Load();
		}

		static bool Due(double due) { return due <= Time.time + 1e-6; }

		internal static IEnumerable<T> Find<T>()
		{
			return scene.Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<T>());
		}

		// Sends a message to the started, enabled behaviours of active objects.
		internal static void Broadcast(string message, params object[] args)
		{
			foreach (MonoBehaviour b in Find<MonoBehaviour>().ToList())
				if (b.started && b.enabled && b != null && b.gameObject.activeInHierarchy) Call(b, message, args);
		}

		static void Message(GameObject target, string message, object arg)
		{
			foreach (MonoBehaviour b in target.components.OfType<MonoBehaviour>().ToList())
				if (b.enabled) Call(b, message, arg);
		}

		// Calls a script's method by name, public or not; like Unity, an exception is logged.
		static object Call(MonoBehaviour target, string method, params object[] args)
		{
			MethodInfo m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try
			{
				return m?.Invoke(target, m.GetParameters().Length == 0 ? null : args);
			}
			catch (TargetInvocationException e)
			{
				Console.Error.WriteLine(e.InnerException);
				return null;
			}
		}

		internal static void Invoke(MonoBehaviour target, string method, float time) { invokes.Add((target, method, Time.time + time)); }
		internal static void StartCoroutine(MonoBehaviour target, string method) { Resume(target, (IEnumerator)Call(target, method)); }

		static void Resume(MonoBehaviour target, IEnumerator routine)
		{
			if (routine.MoveNext()) routines.Add((target, routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
		}

		internal static void DestroyLater(Object target, float t) { destroys.Add((target, Time.time + t)); }

		static void DestroyNow(Object target)
		{
			if (target.destroyed) return;
			target.destroyed = true;
			if (target is Component component)
			{
				component.gameObject.components.Remove(component);
				return;
			}
			GameObject go = (GameObject)target;
			foreach (Transform child in go.transform.children.ToList()) DestroyNow(child.gameObject);
			foreach (Component c in go.components) c.destroyed = true;
			go.transform.parent?.children.Remove(go.transform);
			scene.Remove(go);
		}

		// Gravity, drag and velocity move the bodies; overlapping circles, one with a body, send messages.
		static void Physics()
		{
			foreach (Rigidbody2D body in Find<Rigidbody2D>())
			{
				body.velocity += new Vector2(0, -9.81f * body.gravityScale) * Time.step;
				body.velocity *= 1f / (1f + body.drag * Time.step);
				body.transform.position += (Vector3)(body.velocity * Time.step);
			}
			List<CircleCollider2D> colliders = Find<CircleCollider2D>().Where(c => c.enabled).ToList();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++) Contact(colliders[i], colliders[j]);
		}

		static void Contact(CircleCollider2D a, CircleCollider2D b)
		{
			GameObject ga = a.gameObject, gb = b.gameObject;
			if (ga == gb || ga.GetComponent<Rigidbody2D>() == null && gb.GetComponent<Rigidbody2D>() == null) return;
			Vector3 d = ga.transform.position - gb.transform.position;
			float reach = a.radius + b.radius;
			bool overlap = ga.activeInHierarchy && gb.activeInHierarchy && d.x * d.x + d.y * d.y < reach * reach;
			if (a.isTrigger || b.isTrigger)
			{
				if (!overlap) touching.Remove((a, b));
				else if (touching.Add((a, b)))
				{
					Message(ga, "OnTriggerEnter2D", b);
					Message(gb, "OnTriggerEnter2D", a);
				}
			}
			else if (overlap)
			{
				Message(ga, "OnCollisionStay2D", new Collision2D { gameObject = gb });
				Message(gb, "OnCollisionStay2D", new Collision2D { gameObject = ga });
			}
		}

		// At the end of the frame: everything not kept goes, then the host builds the scene.
		static void Load()
		{
			string name = pendingLevel;
			pendingLevel = null;
			if (!builders.TryGetValue(name, out Action build))
			{
				Debug.Log("Level '" + name + "' couldn't be loaded");
				return;
			}
			foreach (GameObject go in scene.ToList())
				if (!go.keep) DestroyNow(go);
			touching.Clear();
			Application.loadedLevelName = name;
			build();
		}
	}
}
