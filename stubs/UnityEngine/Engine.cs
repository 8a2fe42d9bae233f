// Stand-in for the Unity engine, which can't be had here: a plain replacement with only the types and
// members that the game's scripts call, and the engine's player loop (PlayerLoop) that runs them.
// There is no renderer, physics or sound device.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		internal virtual bool Alive () { return !destroyed; }

		/// <summary>A destroyed or missing object tests false.</summary>
		public static implicit operator bool (Object o) { return (object) o != null && o.Alive (); }

		/// <summary>Puts a copy of the object, as a prefab asset is copied, into the loaded scene.</summary>
		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation)
		{
			var copy = new GameObject (original.name + "(Clone)") { tag = original.tag };
			copy.SetActive (original.activeSelf);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		/// <summary>Removes the object at the end of the frame.</summary>
		public static void Destroy (Object obj) { PlayerLoop.destroying.Add (obj); }

		public static T[] FindObjectsOfType<T> () where T : Object
		{
			return PlayerLoop.objects.Where (o => o.activeSelf).SelectMany (o => o.components.OfType<T> ()).Where (c => c).ToArray ();
		}

		public static T FindObjectOfType<T> () where T : Object { return FindObjectsOfType<T> ().FirstOrDefault (); }
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform = new Transform ();
		internal readonly List<Component> components = new List<Component> ();
		bool active = true;

		/// <summary>A new object is active and joins the loaded scene.</summary>
		public GameObject (string name)
		{
			this.name = name;
			PlayerLoop.objects.Add (this);
		}

		public bool activeSelf { get { return active; } }

		public void SetActive (bool value) { active = value; }

		public T GetComponent<T> () { return components.OfType<T> ().FirstOrDefault (); }

		public Component AddComponent (Type type)
		{
			var component = (Component) Activator.CreateInstance (type);
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public T AddComponent<T> () where T : Component { return (T) AddComponent (typeof (T)); }

		public static GameObject Find (string name) { return PlayerLoop.objects.FirstOrDefault (o => o.active && o.name == name); }

		public static GameObject FindWithTag (string tag) { return PlayerLoop.objects.FirstOrDefault (o => o.active && o.tag == tag); }
	}

	public class Transform
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3 (1, 1, 1);

		public void Translate (float x, float y, float z) { position += new Vector3 (x, y, z); }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		internal override bool Alive () { return !destroyed && gameObject; }

		public T GetComponent<T> () { return gameObject.GetComponent<T> (); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public static void print (object message) { Debug.Log (message); }

		/// <summary>Runs the behaviour's IEnumerator method of that name at once, up to its first yield.</summary>
		public void StartCoroutine (string methodName)
		{
			var body = (IEnumerator) GetType ().GetMethod (methodName, PlayerLoop.Methods).Invoke (this, null);
			PlayerLoop.Resume (new PlayerLoop.Routine { owner = this, body = body });
		}
	}

	/// <summary>
	/// The engine's player loop: the registered scenes, the loaded scene's objects, and one frame at a
	/// time: Awake and Start, Update, the coroutines, the destroyed objects, then a scene load.
	/// </summary>
	public static class PlayerLoop
	{
		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public double at;
		}

		internal const BindingFlags Methods = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		static readonly List<string> names = new List<string> ();
		static readonly List<Action> builders = new List<Action> ();
		static readonly List<Routine> routines = new List<Routine> ();
		internal static readonly List<Object> destroying = new List<Object> ();
		internal static List<GameObject> objects = new List<GameObject> ();
		internal static int loading = -1;
		static double clock;
		public static int loadedLevel { get; private set; } = -1;
		public static bool quit;

		public static IEnumerable<GameObject> Objects { get { return objects; } }

		/// <summary>A scene's index is its place in the order of registration.</summary>
		public static void Register (string scene, Action build)
		{
			names.Add (scene);
			builders.Add (build);
		}

		internal static int IndexOf (string scene) { return names.IndexOf (scene); }

		public static string SceneName { get { return names[loadedLevel]; } }

		/// <summary>An object outside the scene, as a prefab asset: Find doesn't see it and it gets no frames.</summary>
		public static GameObject Prefab (string name)
		{
			var prefab = new GameObject (name);
			objects.Remove (prefab);
			return prefab;
		}

		/// <summary>Drops the loaded scene's objects and builds the scene registered under that name.</summary>
		public static void Load (string scene)
		{
			foreach (var o in objects)
				o.destroyed = true;
			objects = new List<GameObject> ();
			routines.Clear ();
			loading = -1;
			loadedLevel = IndexOf (scene);
			builders[loadedLevel] ();
		}

		public static void Frame (float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			clock += Time.deltaTime;
			var due = Object.FindObjectsOfType<MonoBehaviour> ();
			foreach (var b in due.Where (b => !b.awoken)) {
				b.awoken = true;
				Call (b, "Awake");
			}
			foreach (var b in due.Where (b => !b.started)) {
				b.started = true;
				Call (b, "Start");
			}
			foreach (var b in due.Where (b => b && b.gameObject.activeSelf && b.enabled))
				Call (b, "Update");
			foreach (var r in routines.ToList ().Where (r => clock >= r.at)) {
				routines.Remove (r);
				if (r.owner)
					Resume (r);
			}
			foreach (var o in destroying) {
				o.destroyed = true;
				objects.Remove (o as GameObject);
			}
			destroying.Clear ();
			if (loading >= 0)
				Load (names[loading]);
		}

		internal static void Call (MonoBehaviour b, string method)
		{
			b.GetType ().GetMethod (method, Methods, Type.EmptyTypes)?.Invoke (b, null);
		}

		/// <summary>Runs a coroutine to its next yield; WaitForSeconds waits in scaled time.</summary>
		internal static void Resume (Routine r)
		{
			if (!r.body.MoveNext ())
				return;
			r.at = clock + ((r.body.Current as WaitForSeconds)?.seconds ?? 0);
			routines.Add (r);
		}
	}

	public static class Application
	{
		public static int loadedLevel { get { return PlayerLoop.loadedLevel; } }

		/// <summary>The load takes effect at the end of the frame.</summary>
		public static void LoadLevel (int index) { PlayerLoop.loading = index; }

		public static void LoadLevel (string name) { LoadLevel (PlayerLoop.IndexOf (name)); }

		public static void LoadLevelAsync (int index) { LoadLevel (index); }

		public static void LoadLevelAsync (string name) { LoadLevel (name); }

		public static void Quit ()
		{
			foreach (var b in Object.FindObjectsOfType<MonoBehaviour> ())
				PlayerLoop.Call (b, "OnApplicationQuit");
			PlayerLoop.quit = true;
		}

		/// <summary>There is no browser here: the address is printed.</summary>
		public static void OpenURL (string url) { Debug.Log ("open " + url); }
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	/// <summary>Keeps its keys in memory for the run.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> keys = new Dictionary<string, object> ();

		public static int GetInt (string key, int defaultValue = 0) { return keys.TryGetValue (key, out var v) && v is int i ? i : defaultValue; }

		public static void SetInt (string key, int value) { keys[key] = value; }

		public static float GetFloat (string key, float defaultValue = 0) { return keys.TryGetValue (key, out var v) && v is float f ? f : defaultValue; }

		public static void SetFloat (string key, float value) { keys[key] = value; }

		public static void Save () { }

		public static void DeleteAll () { keys.Clear (); }
	}

	public static class Debug
	{
		public static void Log (object message) { Console.WriteLine (message); }
	}

	public static class Mathf
	{
		public static float Floor (float f) { return MathF.Floor (f); }

		public static int RoundToInt (float f) { return (int) MathF.Round (f); }
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }

		public override string ToString () { return "(" + x + ", " + y + ", " + z + ")"; }
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity { get { return new Quaternion (0, 0, 0, 1); } }
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color yellow { get { return new Color (1, 1, 0, 1); } }
		public static Color white { get { return new Color (1, 1, 1, 1); } }
	}

	public class AudioClip : Object
	{
	}

	/// <summary>There is no sound device: a source prints what it plays.</summary>
	public class AudioSource : Behaviour
	{
		public float volume = 1;
		public bool mute;

		public void Play () { Debug.Log ("sound: " + gameObject.name + " music"); }

		public void PlayOneShot (AudioClip clip, float volumeScale) { Debug.Log ("sound: " + clip.name); }
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage (AttributeTargets.Field)]
	public class SerializeField : Attribute
	{
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}

	public class Slider : Behaviour
	{
		public float minValue, maxValue = 1;
		float current;

		/// <summary>Stays within minValue..maxValue.</summary>
		public float value { get { return current; } set { current = Math.Clamp (value, minValue, maxValue); } }
	}

	public class Image : Behaviour
	{
		public Color color = Color.white;
		float fill = 1;

		public float fillAmount { get { return fill; } set { fill = Math.Clamp (value, 0, 1); } }
	}

	public class Scrollbar : Behaviour
	{
		public float value;
	}
}

namespace UnityEngine.Advertisements
{
	/// <summary>Nothing in this namespace is called; this type lets the using resolve.</summary>
	public static class Advertisement
	{
	}
}
