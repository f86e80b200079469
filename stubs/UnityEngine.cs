// Stand-in for the Unity engine: not Unity, only the members that the game's scripts call, and a
// host part (Host) that does the engine's loop: frames, due Invoke calls, coroutine steps, renders.
// Each call that stands for an effect outside the code prints one line and keeps it in Host.log.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public enum KeyCode { Escape }
	public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer }

	public static class Host {
		public static readonly List<string> log = new List<string> ();
		internal static float time;
		internal static List<(float due, MonoBehaviour owner, string method)> invokes = new List<(float, MonoBehaviour, string)> ();
		internal static List<(MonoBehaviour owner, IEnumerator routine)> coroutines = new List<(MonoBehaviour, IEnumerator)> ();

		internal static void Effect (string line) {
			System.Console.WriteLine (line);
			log.Add (line);
		}

		static bool Runs (Behaviour b) {
			return b.enabled && b.gameObject.activeInHierarchy;
		}

		public static void Frame (float seconds = 0.02f) {
			time += seconds;
			var running = coroutines.ToList ();
			var all = GameObject.scene.ToList ().SelectMany (g => g.components.OfType<MonoBehaviour> ()).ToList ();
			// Awake and Start run only here, in the first Frame after a component is added while
			// its object is shown; Unity calls Awake inside AddComponent on an active object.
			foreach (var b in all)
				if (!b.awoken && Runs (b)) {
					b.awoken = true;
					b.Call ("Awake");
				}
			foreach (var b in all)
				if (!b.started && Runs (b)) {
					b.started = true;
					b.Call ("Start");
				}
			foreach (var b in all)
				if (b.started && Runs (b))
					b.Call ("Update");
			foreach (var i in invokes.Where (i => i.due <= time).ToList ()) {
				invokes.Remove (i);
				if (GameObject.scene.Contains (i.owner.gameObject))
					i.owner.Call (i.method);
			}
			foreach (var c in running)
				if (!GameObject.scene.Contains (c.owner.gameObject) || !c.routine.MoveNext ())
					coroutines.Remove (c);
			foreach (var camera in GameObject.scene.Select (g => g.GetComponent<Camera> ()).Where (c => c != null && Runs (c)).ToList ()) {
				var source = new RenderTexture { name = camera.name + " image" };
				var destination = new RenderTexture { name = "screen" };
				foreach (var b in camera.gameObject.components.OfType<MonoBehaviour> ().Where (Runs).ToList ())
					b.Call ("OnRenderImage", source, destination);
			}
		}

		public static void Press (KeyCode key) {
			Input.down = key;
			Frame ();
			Input.down = null;
		}

		public static void Clear () {
			GameObject.scene.Clear ();
			Object.kept.Clear ();
			invokes.Clear ();
			coroutines.Clear ();
			log.Clear ();
		}
	}

	public class Object {
		internal static HashSet<Object> kept = new HashSet<Object> ();
		public virtual string name { get; set; }

		/// <summary>
		/// Gives false only for null; Unity's also gives false for a destroyed object.
		/// </summary>
		public static implicit operator bool (Object o) {
			return !(o is null);
		}

		public static void DontDestroyOnLoad (Object target) {
			kept.Add (target);
		}
	}

	public class GameObject : Object {
		internal static List<GameObject> scene = new List<GameObject> ();
		internal List<Component> components = new List<Component> ();
		bool active = true;
		public string tag = "Untagged";
		public Transform transform;

		public GameObject (string name) {
			this.name = name;
			scene.Add (this);
			transform = AddComponent<Transform> ();
		}

		public bool activeInHierarchy { get { return active && scene.Contains (this); } }

		/// <summary>
		/// Only sets the flag and calls no OnEnable or OnDisable, unlike Unity.
		/// </summary>
		public void SetActive (bool value) {
			active = value;
		}

		public T AddComponent<T> () where T : Component, new () {
			var component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () {
			return components.OfType<T> ().FirstOrDefault ();
		}

		public Component GetComponent (string type) {
			return components.FirstOrDefault (c => c.GetType ().Name == type);
		}

		public void SendMessage (string methodName) {
			foreach (var b in components.OfType<MonoBehaviour> ().ToList ())
				b.Call (methodName);
		}

		public static GameObject Find (string name) {
			return scene.FirstOrDefault (g => g.name == name && g.active);
		}

		public static GameObject FindGameObjectWithTag (string tag) {
			return scene.FirstOrDefault (g => g.tag == tag && g.active);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}

		public Component GetComponent (string type) {
			return gameObject.GetComponent (type);
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		internal void Call (string method, params object[] args) {
			var m = GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null)
				m.Invoke (this, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		public void Invoke (string methodName, float time) {
			Host.invokes.Add ((Host.time + time, this, methodName));
		}

		public void StartCoroutine (IEnumerator routine) {
			if (routine.MoveNext ())
				Host.coroutines.Add ((this, routine));
		}

		public static void print (object message) {
			System.Console.WriteLine (message);
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public class Transform : Component {
		public Vector3 eulerAngles;

		/// <summary>
		/// Adds each axis to eulerAngles, so values can go negative or past 360; Unity composes a
		/// rotation and reports eulerAngles within 0 to 360.
		/// </summary>
		public void Rotate (Vector3 angles) {
			eulerAngles = new Vector3 (eulerAngles.x + angles.x, eulerAngles.y + angles.y, eulerAngles.z + angles.z);
		}
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Behaviour {
		float level = 1f;
		public float volume { get { return level; } set { level = System.Math.Clamp (value, 0f, 1f); } }

		public void PlayOneShot (AudioClip clip) {
			Host.Effect (name + " plays " + clip.name);
		}
	}

	public static class AudioListener {
		public static float volume = 1f;
	}

	public static class PlayerPrefs {
		/// <summary>
		/// Values live only in memory for this process; Unity's PlayerPrefs writes them to storage
		/// that outlives it.
		/// </summary>
		static Dictionary<string, object> prefs = new Dictionary<string, object> ();

		static T Get<T> (string key, T defaultValue) {
			return prefs.TryGetValue (key, out object value) && value is T t ? t : defaultValue;
		}

		public static int GetInt (string key, int defaultValue) { return Get (key, defaultValue); }
		public static float GetFloat (string key, float defaultValue) { return Get (key, defaultValue); }
		public static string GetString (string key, string defaultValue) { return Get (key, defaultValue); }
		public static void SetInt (string key, int value) { prefs[key] = value; }
		public static void SetFloat (string key, float value) { prefs[key] = value; }
		public static void SetString (string key, string value) { prefs[key] = value; }
		public static void DeleteAll () { prefs.Clear (); }
	}

	public static class Application {
		public static RuntimePlatform platform;
		public static string identifier = "";
		public static int loadedLevel;

		public static void LoadLevel (int index) {
			Host.Effect ("Loads level " + index);
			loadedLevel = index;
			GameObject.scene.RemoveAll (g => !Object.kept.Contains (g));
		}

		public static void OpenURL (string url) {
			Host.Effect ("Opens " + url);
		}

		public static void Quit () {
			Host.Effect ("Quits");
		}
	}

	public static class Input {
		internal static KeyCode? down;

		public static bool GetKeyDown (KeyCode key) {
			return down == key;
		}
	}

	public class Material : Object {
	}

	public class Sprite : Object {
	}

	public class RenderTexture : Object {
	}

	public static class RenderSettings {
		public static Material skybox;
	}

	public static class Random {
		static System.Random generator = new System.Random ();

		public static int Range (int min, int max) {
			return max > min ? generator.Next (min, max) : min;
		}
	}

	public class Camera : Behaviour {
		public static Camera main {
			get { return GameObject.scene.Where (g => g.tag == "MainCamera" && g.activeInHierarchy).Select (g => g.GetComponent<Camera> ()).FirstOrDefault (c => c != null); }
		}
	}

	public class Animation : Behaviour {
		public void Play (string animation) {
			Host.Effect (name + " plays animation " + animation);
		}

		public void CrossFade (string animation) {
			Host.Effect (name + " cross-fades to " + animation);
		}
	}

	public static class Graphics {
		public static void Blit (RenderTexture source, RenderTexture dest, Material mat) {
			Host.Effect ("Blits " + source.name + " to " + dest.name + " through " + mat.name);
		}
	}

	public class SpaceAttribute : System.Attribute {
		public SpaceAttribute (float height) {
		}
	}

	public class HeaderAttribute : System.Attribute {
		public HeaderAttribute (string header) {
		}
	}
}

namespace UnityEngine.UI {
	public class Image : Behaviour {
		public Sprite sprite;
	}

	public class Text : Behaviour {
		public string text;
	}
}
