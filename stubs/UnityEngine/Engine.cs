// Stands in for Unity's engine: objects, components, messages, the frame loop, Resources and
// scenes, plain and only as far as the game's scripts and the host that plays Unity's part use them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {

		public string name { get; set; }

		// Only Resources' assets are instantiated here: their builder makes the live copy.
		public static Object Instantiate (Object original) {
			GameObject asset = (GameObject) original;
			GameObject copy = asset.build != null ? asset.build () : new GameObject ();
			copy.name = asset.name + "(Clone)";
			return copy;
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject copy = (GameObject) Instantiate (original);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		// Takes the object and its children out of the scene; its name can still be read.
		public static void Destroy (Object obj) {
			GameObject gameObject = (GameObject) obj;
			gameObject.transform.parent = null;
			gameObject.Remove ();
		}

		public static T[] FindObjectsOfType<T> () where T : Object {
			return GameObject.live.Where (g => g.activeInHierarchy).OfType<T> ().ToArray ();
		}
	}

	public sealed class GameObject : Object {

		internal static readonly List<GameObject> live = new List<GameObject> ();
		internal Func<GameObject> build;
		internal bool inScene;
		private readonly List<Component> components = new List<Component> ();
		private bool active = true;

		public string tag = "Untagged";
		public Transform transform { get; }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public GameObject (string name = "New Game Object") : this (name, true) {
		}

		internal GameObject (string name, bool inScene) {
			this.name = name;
			this.inScene = inScene;
			transform = AddComponent<Transform> ();
			if (inScene) {
				live.Add (this);
			}
		}

		public void SetActive (bool value) {
			active = value;
		}

		public T AddComponent<T> () where T : Component, new() {
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			(component as MonoBehaviour)?.Awaken ();
			return component;
		}

		public T GetComponent<T> () {
			return components.OfType<T> ().FirstOrDefault ();
		}

		// Reaches every script on the object that has a method of that name, public or private.
		public void SendMessage (string methodName, object value = null) {
			bool received = false;
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour> ().ToList ()) {
				received |= behaviour.Call (methodName, value);
			}
			if (!received) {
				Debug.LogError ("SendMessage " + methodName + " has no receiver!");
			}
		}

		public static GameObject Find (string name) {
			return live.FirstOrDefault (g => g.name == name && g.activeInHierarchy);
		}

		public static GameObject FindGameObjectWithTag (string tag) {
			return FindGameObjectsWithTag (tag).FirstOrDefault ();
		}

		public static GameObject[] FindGameObjectsWithTag (string tag) {
			return live.Where (g => g.tag == tag && g.activeInHierarchy).ToArray ();
		}

		internal void Remove () {
			inScene = false;
			live.Remove (this);
			foreach (Transform child in transform.children) {
				child.gameObject.Remove ();
			}
		}
	}

	public class Component : Object {

		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component {

		public bool enabled = true;
		public bool isActiveAndEnabled { get { return enabled && gameObject.inScene && gameObject.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour {

		internal static readonly List<MonoBehaviour> all = new List<MonoBehaviour> ();
		internal static readonly List<(MonoBehaviour behaviour, string method, float time)> invokes = new List<(MonoBehaviour, string, float)> ();
		internal bool started;

		internal void Awaken () {
			all.Add (this);
			Call ("Awake");
		}

		// Runs the method once scaled time has gone on by that many seconds.
		public void Invoke (string methodName, float time) {
			invokes.Add ((this, methodName, Time.timeSinceLevelLoad + time));
		}

		internal bool Call (string method, params object[] args) {
			MethodInfo info = GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (info == null) {
				return false;
			}
			info.Invoke (this, BindingFlags.DoNotWrapExceptions, null, info.GetParameters ().Length == 0 ? null : args, null);
			return true;
		}
	}

	public class Transform : Component {

		internal readonly List<Transform> children = new List<Transform> ();
		private Transform parentTransform;
		public Vector3 position;
		public Vector3 eulerAngles;
		public Vector3 localEulerAngles;
		public Quaternion rotation;

		public Transform parent {
			get { return parentTransform; }
			set {
				parentTransform?.children.Remove (this);
				parentTransform = value;
				value?.children.Add (this);
			}
		}

		public Transform root { get { return parent == null ? this : parent.root; } }

		public Transform GetChild (int index) {
			return children [index];
		}
	}

	// The host's frame: what Unity's player loop does once a frame, given the seconds that pass.
	public static class PlayerLoop {

		public static void Step (float seconds) {
			Time.timeSinceLevelLoad += seconds * Time.timeScale;
			MonoBehaviour.all.RemoveAll (b => !b.gameObject.inScene);
			List<MonoBehaviour> frame = new List<MonoBehaviour> (MonoBehaviour.all);
			foreach (MonoBehaviour behaviour in frame) {
				if (behaviour.isActiveAndEnabled && !behaviour.started) {
					behaviour.started = true;
					behaviour.Call ("Start");
				}
			}
			Run (frame, "Update");
			foreach (var invoke in MonoBehaviour.invokes.Where (i => i.time <= Time.timeSinceLevelLoad).ToList ()) {
				MonoBehaviour.invokes.Remove (invoke);
				if (invoke.behaviour.gameObject.inScene) {
					invoke.behaviour.Call (invoke.method);
				}
			}
			GUI.drawn.Clear ();
			Run (frame, "OnGUI");
			Input.mouseButtonDown = -1;
		}

		private static void Run (List<MonoBehaviour> frame, string method) {
			foreach (MonoBehaviour behaviour in frame) {
				if (behaviour.isActiveAndEnabled && behaviour.started) {
					behaviour.Call (method);
				}
			}
		}
	}

	public static class Resources {

		// The host's prefabs: a Resources path and the function that builds that prefab's objects.
		public static readonly Dictionary<string, Func<GameObject>> prefabs = new Dictionary<string, Func<GameObject>> ();

		// The asset stays outside the scene; a path that nobody registered is a blank placeholder.
		public static Object Load (string path) {
			GameObject asset = new GameObject (path.Substring (path.LastIndexOf ('/') + 1), false);
			prefabs.TryGetValue (path, out asset.build);
			return asset;
		}

		public static void UnloadUnusedAssets () {
		}
	}
}

namespace UnityEngine.SceneManagement {

	public static class SceneManager {

		// The host's scenes: a build index and the function that builds that scene's objects.
		public static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action> ();

		public static void LoadScene (int sceneBuildIndex) {
			foreach (GameObject gameObject in GameObject.live.ToList ()) {
				gameObject.Remove ();
			}
			MonoBehaviour.invokes.Clear ();
			Time.timeSinceLevelLoad = 0;
			scenes [sceneBuildIndex] ();
		}
	}
}
