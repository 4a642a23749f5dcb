// Stand-in for the Unity engine (UnityEngine), which is not rebuilt here: only the members the game's
// scripts call, and the engine's part in running them (Awake, OnEnable, Start, Update, messages,
// coroutines, frames), so that the scripts run in a console program and in tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>Drives the scene: what the engine does between the scripts' calls.</summary>
	public static class Engine
	{
		const float FrameSeconds = 0.02f;
		internal static List<GameObject> scene = new List<GameObject> ();
		internal static List<Coroutine> routines = new List<Coroutine> ();
		internal static double now;
		internal static int frame;

		/// <summary>An empty scene at time 0: no objects, no coroutines, the ad services not yet set up.</summary>
		public static void NewScene ()
		{
			scene.Clear ();
			routines.Clear ();
			now = 0;
			Time.timeScale = 1;
			Application.loadedLevelName = null;
			GoogleMobileAds.Api.RewardBasedVideoAd.instance = null;
			UnityEngine.Advertisements.Advertisement.gameId = null;
		}

		/// <summary>Makes an object as a scene holds it: wire sets the component's fields (and adds the
		/// object's other components) before Awake and OnEnable run.</summary>
		public static T Place<T> (string name, Action<T> wire, bool shown = true) where T : Component, new()
		{
			var obj = new GameObject (name);
			obj.SetActive (false);
			var c = obj.AddComponent<T> ();
			wire (c);
			obj.SetActive (shown);
			return c;
		}

		/// <summary>Runs frames for the given seconds, at least one: Start before a component's first
		/// Update, then Update, then the coroutines whose wait is over.</summary>
		public static void Run (float seconds)
		{
			for (int n = Math.Max (1, (int)Math.Round (seconds / FrameSeconds)); n > 0; n--) {
				frame++;
				Time.deltaTime = FrameSeconds * Time.timeScale;
				now += Time.deltaTime;
				foreach (var b in Running ().Where (b => !b.started).ToList ()) {
					b.started = true;
					Call (b, "Start");
				}
				foreach (var b in Running ())
					Call (b, "Update");
				foreach (var r in routines.Where (r => r.frame < frame && r.until <= now).ToList ())
					r.Step ();
			}
		}

		static List<MonoBehaviour> Running ()
		{
			return scene.Where (g => g.activeSelf).SelectMany (g => g.components.OfType<MonoBehaviour> ()).Where (b => b.enabled).ToList ();
		}

		/// <summary>Calls the method of that name, public or not, passing arg when it takes one.</summary>
		internal static bool Call (object target, string name, object arg = null)
		{
			var m = target.GetType ().GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.FirstOrDefault (x => x.Name == name && x.GetParameters ().Length <= 1);
			if (m == null)
				return false;
			try {
				m.Invoke (target, m.GetParameters ().Length == 0 ? null : new[] { arg });
			} catch (TargetInvocationException e) {
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture (e.InnerException).Throw ();
			}
			return true;
		}
	}

	public class Object
	{
		public string name;

		/// <summary>The shown objects and their components of that type, in the order they were made.</summary>
		public static T[] FindObjectsOfType<T> () where T : Object
		{
			return Engine.scene.Where (g => g.activeSelf).SelectMany (g => g.components.Prepend<Object> (g)).OfType<T> ().ToArray ();
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component> ();
		bool active = true;
		public string tag = "Untagged";
		public Transform transform;

		public GameObject (string name)
		{
			this.name = name;
			Engine.scene.Add (this);
			transform = AddComponent<Transform> ();
		}

		public bool activeSelf { get { return active; } }
		public AudioSource audio { get { return GetComponent<AudioSource> (); } }

		/// <summary>Awake and OnEnable run now when the object is active, else when it is first shown.</summary>
		public T AddComponent<T> () where T : Component, new()
		{
			var c = new T ();
			c.gameObject = this;
			components.Add (c);
			if (active)
				c.Wake ();
			return c;
		}

		public T GetComponent<T> () where T : Component
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public void SetActive (bool value)
		{
			if (value == active)
				return;
			active = value;
			if (value)
				foreach (var c in components.ToList ())
					c.Wake ();
			else
				Engine.routines.RemoveAll (r => r.owner.gameObject == this);
		}

		public void SendMessage (string methodName, object value = null)
		{
			bool received = false;
			foreach (var c in components.ToList ())
				received |= Engine.Call (c, methodName, value);
			if (!received)
				Debug.Log ("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find (string name)
		{
			return Engine.scene.FirstOrDefault (g => g.active && g.name == name);
		}

		public static GameObject FindWithTag (string tag)
		{
			return Engine.scene.FirstOrDefault (g => g.active && g.tag == tag);
		}
	}

	public class Component : Object
	{
		GameObject owner;
		bool awake;

		public GameObject gameObject { get { return owner; } internal set { owner = value; name = value.name; } }
		public Transform transform { get { return owner.transform; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }
		public AudioSource audio { get { return GetComponent<AudioSource> (); } }
		public Animation animation { get { return GetComponent<Animation> (); } }
		public Collider collider { get { return GetComponent<Collider> (); } }

		public T GetComponent<T> () where T : Component
		{
			return owner.GetComponent<T> ();
		}

		public void SendMessage (string methodName, object value = null)
		{
			owner.SendMessage (methodName, value);
		}

		internal void Wake ()
		{
			if (!awake) {
				awake = true;
				Engine.Call (this, "Awake");
			}
			if (!(this is Behaviour b) || b.enabled)
				Engine.Call (this, "OnEnable");
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public Coroutine StartCoroutine (IEnumerator routine)
		{
			var r = new Coroutine { owner = this, steps = routine };
			Engine.routines.Add (r);
			r.Step ();
			return r;
		}
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator steps;
		internal double until;
		internal int frame;

		/// <summary>Runs to the next yield; a WaitForSeconds resumes it once that much scaled time has
		/// passed, anything else on the next frame.</summary>
		internal void Step ()
		{
			frame = Engine.frame;
			if (!steps.MoveNext ())
				Engine.routines.Remove (this);
			else
				until = Engine.now + (steps.Current is WaitForSeconds w ? w.seconds : 0);
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class AsyncOperation
	{
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Transform parent;
		public Transform root { get { return parent == null ? this : parent.root; } }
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
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a = 1)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public class Material : Object
	{
		Dictionary<string, Color> colors = new Dictionary<string, Color> ();

		public void SetColor (string propertyName, Color color)
		{
			colors [propertyName] = color;
		}

		public Color GetColor (string propertyName)
		{
			Color color;
			colors.TryGetValue (propertyName, out color);
			return color;
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool mute;
		public float volume = 1;

		public void Play ()
		{
			Debug.Log (name + " plays " + clip?.name);
		}

		public void Stop ()
		{
			Debug.Log (name + " stops");
		}

		public void PlayOneShot (AudioClip clip)
		{
			Debug.Log (name + " plays once " + clip?.name);
		}
	}

	public class AnimationState
	{
		public float speed = 1;
		public float normalizedTime;
	}

	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState> ();

		public AnimationState this [string clipName] {
			get {
				if (!states.ContainsKey (clipName))
					states [clipName] = new AnimationState ();
				return states [clipName];
			}
		}

		public bool Play (string clipName)
		{
			Debug.Log (name + " plays animation " + clipName + " at speed " + this [clipName].speed);
			return true;
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
	}

	public class Camera : Behaviour
	{
		public static Camera main {
			get { return GameObject.FindWithTag ("MainCamera")?.GetComponent<Camera> (); }
		}
	}

	/// <summary>Saved in PlayerPrefs.txt in the working folder, one "type TAB key TAB value" a line.</summary>
	public static class PlayerPrefs
	{
		const string FileName = "PlayerPrefs.txt";
		static Dictionary<string, object> prefs = Load ();

		static Dictionary<string, object> Load ()
		{
			var loaded = new Dictionary<string, object> ();
			if (File.Exists (FileName))
				foreach (var parts in File.ReadAllLines (FileName).Select (l => l.Split ('\t', 3)))
					loaded [parts [1]] = parts [0] == "int" ? int.Parse (parts [2])
						: parts [0] == "float" ? float.Parse (parts [2], CultureInfo.InvariantCulture) : (object)parts [2];
			return loaded;
		}

		static void Set (string key, object value)
		{
			prefs [key] = value;
			Save ();
		}

		static void Save ()
		{
			File.WriteAllLines (FileName, prefs.Select (p => (p.Value is int ? "int" : p.Value is float ? "float" : "string")
				+ "\t" + p.Key + "\t" + Convert.ToString (p.Value, CultureInfo.InvariantCulture)));
		}

		static T Get<T> (string key, T defaultValue)
		{
			object value;
			return prefs.TryGetValue (key, out value) && value is T ? (T)value : defaultValue;
		}

		public static bool HasKey (string key) { return prefs.ContainsKey (key); }
		public static int GetInt (string key, int defaultValue = 0) { return Get (key, defaultValue); }
		public static float GetFloat (string key, float defaultValue = 0) { return Get (key, defaultValue); }
		public static string GetString (string key, string defaultValue = "") { return Get (key, defaultValue); }
		public static void SetInt (string key, int value) { Set (key, value); }
		public static void SetFloat (string key, float value) { Set (key, value); }
		public static void SetString (string key, string value) { Set (key, value); }

		public static void DeleteAll ()
		{
			prefs.Clear ();
			Save ();
		}
	}

	public static class Random
	{
		static System.Random random = new System.Random ();

		/// <summary>From min up to max, max excluded.</summary>
		public static int Range (int min, int max)
		{
			return random.Next (min, max);
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}
	}

	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1;
	}

	/// <summary>There are no scenes to load: the level asked for is logged and kept in loadedLevelName.</summary>
	public static class Application
	{
		public static string loadedLevelName { get; internal set; }

		public static void LoadLevel (string name)
		{
			Debug.Log ("LoadLevel " + name);
			loadedLevelName = name;
		}

		public static AsyncOperation LoadLevelAsync (string name)
		{
			LoadLevel (name);
			return new AsyncOperation ();
		}
	}

	/// <summary>A Java object of an Android plug-in: there is no Java here, so making one is logged.</summary>
	public class AndroidJavaObject : IDisposable
	{
		public AndroidJavaObject (string className, params object[] args)
		{
			Debug.Log ("AndroidJavaObject " + className + "(" + string.Join (", ", args) + ")");
		}

		public void Dispose ()
		{
		}
	}
}

// The scripts import these namespaces and use nothing from them.
namespace UnityEngine.UI
{
	static class NamespaceOnly { }
}

namespace UnityEngine.SceneManagement
{
	static class NamespaceOnly { }
}
