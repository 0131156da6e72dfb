// Stand-in for the Unity engine (not Unity): a plain player loop, scene objects and the few engine
// services that the game's scripts call. What a device would show is one console line with a tag.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	/// <summary>
	/// Only Escape exists here, so any other key name given to the host fails to parse; Unity's
	/// KeyCode has the full key set.
	/// </summary>
	public enum KeyCode { Escape }
	public enum AndroidActivityIndicatorStyle { DarkLarge }

	/// <summary>
	/// The host's side: scene builders, one call a frame, and the quit request.
	/// </summary>
	public static class Engine {
		public static readonly List<GameObject> objects = new List<GameObject> ();
		public static bool quit;
		internal static string pendingScene;
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action> ();
		static readonly List<Routine> routines = new List<Routine> ();

		public static void Register (string scene, Action build) {
			scenes[scene] = build;
		}

		public static void Frame (float seconds) {
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			List<MonoBehaviour> live = objects.Where (g => g.activeInHierarchy).SelectMany (g => g.behaviours).ToList ();
			foreach (MonoBehaviour b in live)
				if (!b.started && b.gameObject.activeInHierarchy) {
					b.started = true;
					Call (b, "Start");
				}
			foreach (MonoBehaviour b in live)
				if (b.gameObject.activeInHierarchy)
					Call (b, "Update");
			foreach (Routine r in routines.ToList ())
				if (r.due <= Time.time)
					r.Step ();
			Input.keysDown.Clear ();
			Input.keysUp.Clear ();
			Input.axes.Clear ();
			if (pendingScene != null) {
				string scene = pendingScene;
				pendingScene = null;
				objects.Clear ();
				routines.Clear ();
				Console.WriteLine ("[scene] " + scene);
				scenes[scene] ();
				// The new scene shows its first frame before any input reaches it.
				Frame (0f);
			}
		}

		static void Call (MonoBehaviour b, string method) {
			b.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke (b, null);
		}

		internal static void Run (IEnumerator body) {
			Routine r = new Routine { body = body };
			routines.Add (r);
			r.Step ();
		}

		/// <summary>
		/// Routines here belong to no object: they keep stepping when their object is deactivated
		/// and stop only on a scene load, whereas Unity stops a coroutine when its object is
		/// deactivated.
		/// </summary>
		class Routine {
			public IEnumerator body;
			public float due;

			public void Step () {
				if (!body.MoveNext ())
					routines.Remove (this);
				else
					due = Time.time + ((body.Current as WaitForSeconds)?.seconds ?? 0f);
			}
		}
	}

	public class GameObject {
		public string name;
		public readonly Transform transform;
		readonly List<Component> components = new List<Component> ();
		bool active = true;

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		internal IEnumerable<MonoBehaviour> behaviours => components.OfType<MonoBehaviour> ();

		public void SetActive (bool value) {
			active = value;
		}

		public T GetComponent<T> () {
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T AddComponent<T> () where T : Component, new () {
			T component = new T { gameObject = this };
			components.Add (component);
			return component;
		}

		public static GameObject Find (string name) {
			return Engine.objects.FirstOrDefault (g => g.name == name && g.activeInHierarchy);
		}
	}

	public class Component {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}
	}

	public class MonoBehaviour : Component {
		internal bool started;

		public void StartCoroutine (IEnumerator routine) {
			Engine.Run (routine);
		}

		public void InvokeRepeating (string methodName, float time, float repeatRate) {
			MethodInfo method = GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			StartCoroutine (Repeat (method, time, repeatRate));
		}

		IEnumerator Repeat (MethodInfo method, float time, float repeatRate) {
			yield return new WaitForSeconds (time);
			while (true) {
				method.Invoke (this, null);
				yield return new WaitForSeconds (repeatRate);
			}
		}
	}

	/// <summary>
	/// World positions only; children move with their parent.
	/// </summary>
	public class Transform : Component {
		public Vector3 eulerAngles;
		public Vector3 localScale = new Vector3 (1f, 1f, 1f);
		public Transform parent;
		Vector3 place;

		public Vector3 position {
			get { return place; }
			set {
				Vector3 delta = value - place;
				place = value;
				foreach (GameObject g in Engine.objects)
					if (g.transform.parent == this)
						g.transform.position += delta;
			}
		}

		public Vector3 forward {
			get {
				double x = eulerAngles.x * Math.PI / 180, y = eulerAngles.y * Math.PI / 180;
				return new Vector3 ((float)(Math.Sin (y) * Math.Cos (x)), (float)-Math.Sin (x), (float)(Math.Cos (y) * Math.Cos (x)));
			}
		}

		public void SetParent (Transform p) {
			parent = p;
		}

		/// <summary>
		/// Euler angles are added directly and a parent's rotation never reaches its children,
		/// while Unity's Rotate composes the rotation in local space and turns child objects with
		/// it.
		/// </summary>
		public void Rotate (float x, float y, float z) {
			eulerAngles += new Vector3 (x, y, z);
		}

		public void LookAt (Transform target) {
			LookAt (target.position);
		}

		public void LookAt (Vector3 point) {
			Vector3 d = point - place;
			double pitch = -Math.Atan2 (d.y, Math.Sqrt (d.x * d.x + d.z * d.z)), yaw = Math.Atan2 (d.x, d.z);
			eulerAngles = new Vector3 ((float)(pitch * 180 / Math.PI), (float)(yaw * 180 / Math.PI), 0f);
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public float magnitude => (float)Math.Sqrt (Dot (this, this));

		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator * (Vector3 a, float d) => new Vector3 (a.x * d, a.y * d, a.z * d);
		public static float Dot (Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;

		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta) {
			Vector3 d = target - current;
			float m = d.magnitude;
			return m <= maxDistanceDelta ? target : current + d * (maxDistanceDelta / m);
		}
	}

	public class WaitForSeconds {
		public readonly float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public static class Time {
		public static float timeScale = 1f, deltaTime, time;
	}

	/// <summary>
	/// The host sets keys and axes for one frame.
	/// </summary>
	public static class Input {
		public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode> (), keysUp = new HashSet<KeyCode> ();
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float> ();

		public static bool GetKeyDown (KeyCode key) => keysDown.Contains (key);
		public static bool GetKeyUp (KeyCode key) => keysUp.Contains (key);
		public static float GetAxis (string axisName) => axes.TryGetValue (axisName, out float v) ? v : 0f;
	}

	public static class Mathf {
		public static float Clamp (float value, float min, float max) => Math.Min (Math.Max (value, min), max);
	}

	public static class Random {
		static readonly System.Random random = new System.Random ();

		public static int Range (int min, int max) => random.Next (min, max);
	}

	public static class Debug {
		public static void Log (object message) => Console.WriteLine (message);
	}

	public class AudioClip {
		public string name;

		public AudioClip (string name) {
			this.name = name;
		}
	}

	public class AudioSource : Component {
		public void PlayOneShot (AudioClip clip) {
			if (!AudioListener.pause)
				Console.WriteLine ("[audio] " + clip.name);
		}
	}

	public static class AudioListener {
		public static bool pause;
	}

	public static class PlayerPrefs {
		/// <summary>
		/// Values live only in memory for the process, unlike Unity, which keeps them on the device
		/// between runs.
		/// </summary>
		static readonly Dictionary<string, int> ints = new Dictionary<string, int> ();

		public static int GetInt (string key) => ints.TryGetValue (key, out int v) ? v : 0;
		public static void SetInt (string key, int value) => ints[key] = value;
		public static void DeleteAll () => ints.Clear ();
	}

	public static class Application {
		public static void OpenURL (string url) => Console.WriteLine ("[url] " + url);

		public static void Quit () {
			Console.WriteLine ("[quit]");
			Engine.quit = true;
		}
	}

	public static class Handheld {
		/// <summary>
		/// The style is ignored, whereas Unity applies it to the indicator that
		/// StartActivityIndicator shows.
		/// </summary>
		public static void SetActivityIndicatorStyle (AndroidActivityIndicatorStyle style) {
		}

		public static void StartActivityIndicator () => Console.WriteLine ("[spinner]");
	}

	public class Sprite {
		public string name;

		public Sprite (string name) {
			this.name = name;
		}
	}

	public class Collider : Component {
	}

	public class SphereCollider : Collider {
		public float radius = 0.5f;
	}

	public struct RaycastHit {
		public Collider collider;
	}

	public static class Physics {
		/// <summary>
		/// The nearest sphere, on an active object, that the ray enters ahead of the origin.
		/// </summary>
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hit) {
			hit = new RaycastHit ();
			Vector3 dir = direction * (1f / direction.magnitude);
			float nearest = float.MaxValue;
			foreach (GameObject g in Engine.objects) {
				SphereCollider sphere = g.GetComponent<SphereCollider> ();
				if (sphere == null || !g.activeInHierarchy)
					continue;
				Vector3 o = origin - g.transform.position;
				float b = Vector3.Dot (o, dir), disc = b * b - Vector3.Dot (o, o) + sphere.radius * sphere.radius;
				float t = -b - (float)Math.Sqrt (Math.Max (disc, 0f));
				if (disc >= 0f && t > 0f && t < nearest) {
					nearest = t;
					hit.collider = sphere;
				}
			}
			return hit.collider != null;
		}
	}
}
