// Stand-in for the Unity engine (UnityEngine), not the real library: a plain headless host with only the
// members that the game's scripts call. It draws nothing and has no physics but velocity; Host, at the
// end, is the host-side part that loads scenes and feeds frames, keys, clicks and contacts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Reflection;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		public static void Destroy (GameObject obj) { obj.destroyed = true; }
		public static void DontDestroyOnLoad (GameObject obj) { obj.kept = true; }
		public override string ToString () { return name; }
	}

	public class Texture : Object { public Texture (string name) { this.name = name; } }
	public class Material : Object { public Material (string name) { this.name = name; } }
	public class AudioClip : Object { public AudioClip (string name) { this.name = name; } }

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool activeSelf = true;
		public readonly Transform transform;
		internal bool destroyed, kept;
		readonly List<Component> components = new List<Component> ();

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			Host.objects.Add (this);
		}
		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public Renderer renderer { get { return GetComponent<Renderer> (); } }
		public void SetActive (bool value) { activeSelf = value; }
		public T GetComponent<T> () where T : Component { return components.OfType<T> ().FirstOrDefault (); }
		public T[] GetComponents<T> () where T : Component { return components.OfType<T> ().ToArray (); }
		public T AddComponent<T> () where T : Component { return (T)AddComponent (typeof (T)); }
		public Component AddComponent (Type type)
		{
			var c = (Component)Activator.CreateInstance (type);
			c.gameObject = this;
			components.Add (c);
			if (!Host.building)
				Host.Awake (c);
			return c;
		}
		/// <summary>Calls the method of that name on each behaviour of the object, private ones too.</summary>
		public void SendMessage (string methodName, object value = null)
		{
			foreach (var b in GetComponents<MonoBehaviour> ())
				Host.Call (b, methodName, value);
		}
		public static GameObject Find (string name) { return Host.objects.FirstOrDefault (o => o.name == name && o.activeInHierarchy); }
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public Collider collider { get { return GetComponent<Collider> (); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody> (); } }
		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T> (); }
		public override string ToString () { return GetType ().Name; }
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken, started;
		public void StartCoroutine (IEnumerator routine) { Host.Start (this, routine); }
		public static void print (object message) { Debug.Log (message); }
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Transform parent;
		Vector3 angles;
		/// <summary>Read back in [0, 360), as the engine does.</summary>
		public Vector3 eulerAngles {
			get { return angles; }
			set { angles = new Vector3 (Wrap (value.x), Wrap (value.y), Wrap (value.z)); }
		}
		static float Wrap (float a) { a %= 360; return a < 0 ? a + 360 : a; }
		/// <summary>Moves in the object's own space; the game turns its objects about z alone.</summary>
		public void Translate (float x, float y, float z)
		{
			double r = angles.z * Math.PI / 180;
			position = position + new Vector3 ((float)(x * Math.Cos (r) - y * Math.Sin (r)), (float)(x * Math.Sin (r) + y * Math.Cos (r)), z);
		}
		public Transform GetChild (int index) { return Host.objects.Select (o => o.transform).Where (t => t.parent == this).ElementAt (index); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float k) { return new Vector3 (a.x * k, a.y * k, a.z * k); }
		public override string ToString () { return string.Format (CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z); }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains (Vector3 point) { return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height; }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public static class Mathf
	{
		public static float Abs (float f) { return Math.Abs (f); }
		public static int RoundToInt (float f) { return (int)Math.Round (f); }
		public static float Clamp01 (float value) { return Math.Clamp (value, 0f, 1f); }
	}

	public class TextMesh : Component
	{
		public string text;
		public override string ToString () { return "TextMesh \"" + text + "\""; }
	}

	public class Renderer : Component
	{
		public Material material;
		public override string ToString () { return "Renderer " + material; }
	}

	public class Collider : Component
	{
		public bool isTrigger;
		public override string ToString () { return isTrigger ? "Collider trigger" : "Collider solid"; }
	}

	public class Collision { public GameObject gameObject; }

	/// <summary>Mass 1, no gravity and no drag: forces only change the velocity.</summary>
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public void AddForce (float x, float y, float z) { velocity = velocity + new Vector3 (x, y, z) * Time.deltaTime; }
		public override string ToString () { return "Rigidbody velocity " + velocity; }
	}

	public class Animator : Component
	{
		public readonly SortedDictionary<string, object> values = new SortedDictionary<string, object> ();
		public void SetBool (string name, bool value) { values[name] = value; }
		public void SetInteger (string name, int value) { values[name] = value; }
		public override string ToString () { return "Animator " + string.Join (" ", values.Select (v => v.Key + "=" + v.Value)); }
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		public float volume = 1;
		public bool loop = true, isPlaying;
		public void Play () { isPlaying = true; }
		public override string ToString () { return "AudioSource" + (clip == null ? "" : " " + clip) + " at " + volume + (isPlaying ? " playing" : ""); }
	}

	/// <summary>Values live in memory; Save writes them as key=value lines to a file in the working folder, read back at the next start.</summary>
	public static class PlayerPrefs
	{
		internal const string File = "PlayerPrefs.txt";
		public static int GetInt (string key, int defaultValue = 0) { return Host.Prefs.TryGetValue (key, out var v) ? v : defaultValue; }
		public static void SetInt (string key, int value) { Host.Prefs[key] = value; }
		public static void Save () { System.IO.File.WriteAllLines (File, Host.Prefs.Select (p => p.Key + "=" + p.Value)); }
		public static void DeleteAll () { Host.Prefs.Clear (); }
	}

	public static class Debug
	{
		public static void Log (object message) { Console.WriteLine (message); }
	}

	public enum KeyCode { A, D, Escape, S, W }

	public static class Input
	{
		/// <summary>The device's tilt; the host sets it.</summary>
		public static Vector3 acceleration;
		public static bool GetKeyDown (KeyCode key) { return Host.keys.Contains (key); }
	}

	public static class Time
	{
		public static float timeScale = 1, deltaTime;
	}

	public static class Screen
	{
		public static int width = 1280, height = 720, sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public class GUIStyle
	{
		public static readonly GUIStyle none = new GUIStyle ();
	}

	/// <summary>Nothing is drawn: there is no renderer. A button is pressed by the frame's click.</summary>
	public static class GUI
	{
		public static Color color = new Color (1, 1, 1, 1);
		public static void DrawTexture (Rect position, Texture image) { }
		public static bool Button (Rect position, Texture image, GUIStyle style) { return Host.click.HasValue && position.Contains (Host.click.Value); }
	}

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		public static string loadedLevelName;
		public static int loadedLevel;
		/// <summary>This machine's state at start; the host may set it.</summary>
		public static NetworkReachability internetReachability = NetworkInterface.GetIsNetworkAvailable () ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
		public static void LoadLevel (string name)
		{
			int index = Host.scenes.FindIndex (s => s.Key == name);
			if (index < 0)
				Debug.Log ("Level '" + name + "' couldn't be loaded because it is not in the scene list");
			else
				LoadLevel (index);
		}
		/// <summary>During a frame, the load takes effect at the frame's end.</summary>
		public static void LoadLevel (int index)
		{
			if (Host.inFrame)
				Host.pending = index;
			else
				Host.Load (index);
		}
	}

	public class WaitForSeconds
	{
		public readonly float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	/// <summary>Forwards to the active platform: by default one with no service, answering false.</summary>
	public static class Social
	{
		public static ISocialPlatform Active = new Local ();
		public static readonly LocalUser localUser = new LocalUser ();
		public static void ReportScore (long score, string board, Action<bool> callback) { Active.ReportScore (score, board, callback); }
	}

	/// <summary>
	/// The host's part, not Unity's: the scene list, frames, keys, clicks, contacts and the live objects,
	/// for the start and the tests.
	/// </summary>
	public static class Host
	{
		public static readonly List<GameObject> objects = new List<GameObject> ();
		public static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>> ();
		public static readonly SortedDictionary<string, int> Prefs = new SortedDictionary<string, int> (
			File.Exists (PlayerPrefs.File) ? File.ReadAllLines (PlayerPrefs.File).Select (l => l.Split ('=')).ToDictionary (p => p[0], p => int.Parse (p[1])) : new Dictionary<string, int> ());
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode> ();
		internal static Vector3? click;
		internal static bool building, inFrame;
		internal static int? pending;
		static readonly List<Routine> routines = new List<Routine> ();

		class Routine { public MonoBehaviour owner; public IEnumerator body; public float wait; public bool done; }

		/// <summary>Adds a scene to the list, with the builder that creates its objects.</summary>
		public static void Scene (string name, Action build) { scenes.Add (new KeyValuePair<string, Action> (name, build)); }
		/// <summary>A key pressed, or a click at a screen point (pixels from the top left), in the next frame.</summary>
		public static void Key (KeyCode key) { keys.Add (key); }
		public static void Click (float x, float y) { click = new Vector3 (x, y, 0); }

		/// <summary>Two objects begin to touch: trigger messages when either collider is a trigger, else collision ones.</summary>
		public static void Touch (GameObject a, GameObject b)
		{
			Collider ca = a.GetComponent<Collider> (), cb = b.GetComponent<Collider> ();
			if (ca.isTrigger || cb.isTrigger) {
				a.SendMessage ("OnTriggerEnter", cb);
				b.SendMessage ("OnTriggerEnter", ca);
			} else {
				a.SendMessage ("OnCollisionEnter", new Collision { gameObject = b });
				b.SendMessage ("OnCollisionEnter", new Collision { gameObject = a });
			}
		}
		public static void Part (GameObject a, GameObject b)
		{
			a.SendMessage ("OnTriggerExit", b.GetComponent<Collider> ());
			b.SendMessage ("OnTriggerExit", a.GetComponent<Collider> ());
		}

		public static void Run (float seconds)
		{
			for (int i = Mathf.RoundToInt (seconds * 60); i > 0; i--)
				Frame ();
		}

		public static void Frame (float dt = 1f / 60)
		{
			inFrame = true;
			Time.deltaTime = dt * Time.timeScale;
			var waiting = routines.ToList ();
			foreach (var b in Behaviours ()) {
				if (!b.started) {
					b.started = true;
					Call (b, "Start");
				}
				Call (b, "Update");
			}
			foreach (var r in waiting)
				if (!Stopped (r) && (r.wait -= Time.deltaTime) <= 0)
					Step (r);
			routines.RemoveAll (Stopped);
			foreach (var body in objects.Select (o => o.GetComponent<Rigidbody> ()).Where (body => body != null))
				body.transform.position = body.transform.position + body.velocity * Time.deltaTime;
			foreach (var b in Behaviours ())
				Call (b, "OnGUI");
			keys.Clear ();
			click = null;
			objects.RemoveAll (o => o.destroyed);
			inFrame = false;
			if (pending is int index) {
				pending = null;
				Load (index);
			}
		}

		/// <summary>Drops every object not kept, then builds the scene and wakes its behaviours.</summary>
		internal static void Load (int index)
		{
			objects.ForEach (o => o.destroyed |= !o.kept);
			objects.RemoveAll (o => o.destroyed);
			routines.RemoveAll (Stopped);
			Application.loadedLevel = index;
			Application.loadedLevelName = scenes[index].Key;
			building = true;
			scenes[index].Value ();
			building = false;
			objects.SelectMany (o => o.GetComponents<MonoBehaviour> ()).ToList ().ForEach (Awake);
		}

		static List<MonoBehaviour> Behaviours () { return objects.Where (o => o.activeInHierarchy).SelectMany (o => o.GetComponents<MonoBehaviour> ()).ToList (); }

		internal static void Awake (Component c)
		{
			if (c is MonoBehaviour b && !b.awoken) {
				b.awoken = true;
				Call (b, "Awake");
			}
		}

		/// <summary>Runs a message if the behaviour has it; an exception is logged and the frame goes on, as in the engine.</summary>
		internal static void Call (MonoBehaviour b, string method, object arg = null)
		{
			var m = b.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try {
				m?.Invoke (b, m.GetParameters ().Length == 0 ? null : new [] { arg });
			} catch (TargetInvocationException e) {
				Debug.Log (e.InnerException);
			}
		}

		internal static void Start (MonoBehaviour owner, IEnumerator body)
		{
			var r = new Routine { owner = owner, body = body };
			routines.Add (r);
			Step (r);
		}
		static void Step (Routine r)
		{
			r.done = !r.body.MoveNext ();
			r.wait = (r.body.Current as WaitForSeconds)?.seconds ?? 0;
		}
		static bool Stopped (Routine r) { return r.done || r.owner.gameObject.destroyed || !r.owner.gameObject.activeInHierarchy; }
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ISocialPlatform
	{
		void Authenticate (Action<bool> callback);
		void ReportScore (long score, string board, Action<bool> callback);
	}

	public class LocalUser
	{
		public void Authenticate (Action<bool> callback) { Social.Active.Authenticate (callback); }
	}

	/// <summary>No service: every call answers false.</summary>
	public class Local : ISocialPlatform
	{
		public void Authenticate (Action<bool> callback) { callback (false); }
		public void ReportScore (long score, string board, Action<bool> callback) { callback (false); }
	}
}
