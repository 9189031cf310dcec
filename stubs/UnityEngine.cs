// Stand-in for the Unity engine (UnityEngine), not the engine: only the members that the game's
// scripts in src/ and the example call, written from those callers, with plain state and a plain
// 2D physics step. EngineHost.cs runs the frames.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		// Like Unity's: a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object other) { return base.Equals(other); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		public static void Destroy(Object obj, float t = 0f)
		{
			if (obj != null) EngineHost.DestroyLater(obj, t);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			((target as Component)?.gameObject ?? (GameObject)target).keep = true;
		}

		// Clones the object and copies of its components into the scene at the given position.
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			// Unlike Unity's Instantiate, which copies the whole hierarchy and applies the
			// rotation, this copies only the original's own components as shallow member-wise
			// clones. It ignores the rotation, leaves out children, and the copy is always active.
			GameObject copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
			copy.transform.localScale = original.transform.localScale;
			copy.transform.position = position;
			foreach (Component c in original.components)
				if (!(c is Transform)) c.CopyTo(copy);
			return copy;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal readonly List<Component> components = new List<Component>();
		internal bool keep;
		bool active = true;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			EngineHost.scene.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		/// <summary>
		/// This only sets a flag. Unity also calls OnEnable or OnDisable on the object's
		/// behaviours, which this stub never does.
		/// </summary>
		public void SetActive(bool value) { active = value; }

		// A Transform added later, such as a RectTransform, takes the place of the first one.
		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			if (c is Transform t)
			{
				components.Remove(transform);
				transform = t;
			}
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

		// The components of this object and of its active descendants, in hierarchy order.
		public T[] GetComponentsInChildren<T>()
		{
			List<T> found = new List<T>();
			Collect(found);
			return found.ToArray();
		}

		void Collect<T>(List<T> found)
		{
			if (!activeInHierarchy) return;
			found.AddRange(components.OfType<T>());
			foreach (Transform child in transform.children) child.gameObject.Collect(found);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }

		internal void CopyTo(GameObject target)
		{
			Component copy = (Component)MemberwiseClone();
			copy.gameObject = target;
			target.components.Add(copy);
		}
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Vector3 eulerAngles;

		// Children keep their place in the world when they are parented, then move with the parent.
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 world = position;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = world;
			}
		}

		public Vector3 position
		{
			// Positions add up without the parents' rotation or scale, unlike Unity, where a
			// child's local position is rotated and scaled by its parents.
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		/// <summary>
		/// This only adds to the Euler angles. Unlike Unity's Rotate, it composes no rotation in
		/// the object's own space and moves no children.
		/// </summary>
		public void Rotate(float xAngle, float yAngle, float zAngle) { eulerAngles += new Vector3(xAngle, yAngle, zAngle); }
	}

	public class RectTransform : Transform { }

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void Invoke(string methodName, float time) { EngineHost.Invoke(this, methodName, time); }
		public void StartCoroutine(string methodName) { EngineHost.StartCoroutine(this, methodName); }
	}

	public class HideInInspector : Attribute { }

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Camera : Behaviour
	{
		internal const float PixelsPerUnit = 80f;

		/// <summary>
		/// Unity gives the first enabled camera tagged MainCamera. This gives the first Camera on
		/// any active object, with no tag or enabled check.
		/// </summary>
		public static Camera main { get { return EngineHost.Find<Camera>().FirstOrDefault(); } }

		// An orthographic camera 10 units high, centred on its position.
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (position.x - Screen.width / 2f) / PixelsPerUnit, c.y + (position.y - Screen.height / 2f) / PixelsPerUnit, c.z + position.z);
		}
	}

	public static class Screen
	{
		/// <summary>
		/// These are fixed values, 480 by 800, while Unity's give the real screen or window size.
		/// </summary>
		public static int width { get { return 480; } }
		public static int height { get { return 800; } }
	}

	public enum KeyCode { Escape }
	public enum TouchPhase { Began, Stationary }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	// The host sets a tap or a key for one frame.
	public static class Input
	{
		internal static bool tapped;
		internal static KeyCode? key;
		public static Vector3 mousePosition { get; internal set; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && tapped; }
		public static bool GetKeyDown(KeyCode code) { return key == code; }
		/// <summary>
		/// Any index gives a touch at the mouse position, in phase Began on a tap frame. Unity's
		/// GetTouch needs an index below touchCount.
		/// </summary>
		public static Touch GetTouch(int index) { return new Touch { position = mousePosition, phase = tapped ? TouchPhase.Began : TouchPhase.Stationary }; }
	}

	public static class Time
	{
		internal const float step = 0.02f;
		internal static double time;
		public static float timeScale = 1f;
		/// <summary>
		/// Every frame lasts the fixed 0.02 s scaled by timeScale, so it is 0 at timeScale 0. In
		/// Unity, deltaTime is the measured frame time.
		/// </summary>
		public static float deltaTime { get { return step * timeScale; } }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
	}

	public static class Mathf
	{
		public static float Atan2(float y, float x) { return MathF.Atan2(y, x); }
		public static float Cos(float f) { return MathF.Cos(f); }
		public static float Sin(float f) { return MathF.Sin(f); }
		public static float Abs(float f) { return MathF.Abs(f); }
		public static int FloorToInt(float f) { return (int)MathF.Floor(f); }
		public static int Min(int a, int b) { return Math.Min(a, b); }
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero { get { return new Vector2(0, 0); } }
		public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
		public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public void Set(float newX, float newY, float newZ) { x = newX; y = newY; z = newZ; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return a + (b - a) * Math.Clamp(t, 0f, 1f); }
	}

	public struct Quaternion
	{
		public static Quaternion identity { get { return new Quaternion(); } }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color red { get { return new Color(1, 0, 0); } }
		public static Color green { get { return new Color(0, 1, 0); } }
		public static Color blue { get { return new Color(0, 0, 1); } }
		public static Color cyan { get { return new Color(0, 1, 1); } }
		public static Color magenta { get { return new Color(1, 0, 1); } }
		public static Color yellow { get { return new Color(1, 0.92f, 0.016f); } }
		public static Color black { get { return new Color(0, 0, 0); } }
		public static Color white { get { return new Color(1, 1, 1); } }
		public static Color gray { get { return new Color(0.5f, 0.5f, 0.5f); } }
		public static Color grey { get { return gray; } }

		public static Color Lerp(Color a, Color b, float t)
		{
			t = Math.Clamp(t, 0f, 1f);
			return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
		}
	}

	public struct Color32
	{
		public byte r, g, b, a;
		public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static implicit operator Color(Color32 c) { return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f); }
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float angularVelocity;
		public float gravityScale = 1f;
		public float drag;
		// The default force mode: the force acts for one fixed step on a body of mass 1.
		public void AddForce(Vector2 force) { velocity += force * Time.step; }
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
	}

	public class Collision2D
	{
		public GameObject gameObject;
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool loop;
		public bool isPlaying { get; private set; }
		/// <summary>
		/// No clip plays. The delay is ignored, and isPlaying stays true until Stop, while in Unity
		/// it turns false once a non-looping clip ends.
		/// </summary>
		public void Play() { isPlaying = true; }
		public void PlayDelayed(float delay) { isPlaying = true; }
		public void PlayOneShot(AudioClip clip) { }
		public void Stop() { isPlaying = false; }
	}

	public class Animator : Behaviour { }
	public class Sprite : Object { }
	public class Texture : Object { }
	public class GUISkin : Object { }

	public class Shader : Object
	{
		/// <summary>
		/// Any name gives a new shader here, whereas Unity's Shader.Find returns null for a shader
		/// it can't find.
		/// </summary>
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Material : Object
	{
		public Shader shader;
		public Texture mainTexture;
		public Vector2 mainTextureScale = new Vector2(1, 1);
		Dictionary<string, Color> colors = new Dictionary<string, Color>();

		public Material(Shader shader) { this.shader = shader; name = shader.name; }
		public Material(Material source)
		{
			name = source.name;
			shader = source.shader;
			mainTexture = source.mainTexture;
			mainTextureScale = source.mainTextureScale;
			colors = new Dictionary<string, Color>(source.colors);
		}

		public void SetColor(string name, Color value) { colors[name] = value; }
		public Color GetColor(string name) { return colors[name]; }
	}

	public class Renderer : Component
	{
		Material shared;
		Renderer owner;

		// The first read gives this renderer its own copy, as Unity's does.
		public Material material
		{
			get
			{
				if (owner != this)
				{
					shared = new Material(shared ?? new Material(Shader.Find("Sprites/Default")));
					owner = this;
				}
				return shared;
			}
			set { shared = value; owner = this; }
		}
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = "";
		public static void LoadLevel(string name) { EngineHost.pendingLevel = name; }
		/// <summary>
		/// This only prints the URL, while Unity opens it in the browser.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }

		public static void Quit()
		{
			EngineHost.Broadcast("OnApplicationQuit");
			PlayerPrefs.Save();
			EngineHost.quit = true;
		}
	}

	// Ints in memory, read from and saved to a file in the folder the host runs in.
	public static class PlayerPrefs
	{
		internal const string file = "playerprefs.txt";
		static Dictionary<string, int> values;

		static Dictionary<string, int> Values
		{
			get
			{
				return values ??= File.Exists(file)
					? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
					: new Dictionary<string, int>();
			}
		}

		internal static void Forget() { values = null; }
		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static int GetInt(string key) { return Values.TryGetValue(key, out int value) ? value : 0; }
		public static void SetInt(string key, int value) { Values[key] = value; }
		public static void Save() { File.WriteAllLines(file, Values.Select(p => p.Key + "=" + p.Value)); }
	}

	// Loads the placeholder files of Resources/<path> beside the build, in name order, once.
	public static class Resources
	{
		static readonly Dictionary<string, Object[]> loaded = new Dictionary<string, Object[]>();

		public static T[] LoadAll<T>(string path) where T : Object, new()
		{
			string key = typeof(T).Name + ":" + path;
			if (!loaded.TryGetValue(key, out Object[] assets))
			{
				string folder = Path.Combine(AppContext.BaseDirectory, "Resources", path);
				assets = !Directory.Exists(folder) ? new Object[0] : Directory.GetFiles(folder)
					.OrderBy(f => f, StringComparer.Ordinal)
					.Select(f => (Object)new T { name = Path.GetFileNameWithoutExtension(f) }).ToArray();
				loaded[key] = assets;
			}
			return assets.Cast<T>().ToArray();
		}
	}

	// Immediate-mode GUI: controls answer this frame's tap; GUI y runs down from the screen's top.
	public static class GUI
	{
		public delegate void WindowFunction(int id);
		public static GUISkin skin;
		public static bool changed;
		internal static readonly List<string> drawn = new List<string>();
		static Vector2 origin;

		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text)
		{
			drawn.Add("window " + text);
			origin = new Vector2(clientRect.x, clientRect.y);
			changed = false;
			func(id);
			origin = Vector2.zero;
			return clientRect;
		}

		/// <summary>
		/// Empty here; in Unity it lets the player drag the window by the given area.
		/// </summary>
		public static void DragWindow(Rect position) { }
		public static void Label(Rect position, string text) { drawn.Add(text); }
		public static bool Button(Rect position, string text) { return Tapped(position) != null; }

		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue)
		{
			float? x = Tapped(position);
			if (x == null) return value;
			float moved = leftValue + (x.Value - position.x) / position.width * (rightValue - leftValue);
			changed |= moved != value;
			return moved;
		}

		static float? Tapped(Rect r)
		{
			float x = Input.mousePosition.x - origin.x, y = Screen.height - Input.mousePosition.y - origin.y;
			bool inside = Input.tapped && x >= r.x && x <= r.x + r.width && y >= r.y && y <= r.y + r.height;
			return inside ? x : (float?)null;
		}
	}
}
