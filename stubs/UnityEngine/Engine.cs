// A stand-in for the Unity engine, which can't be had here: the frame loop, scene loads, one-lane 2D contacts
// and input, with the static classes the scripts call. Engine is not Unity's: it is what the host (example/) drives.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public static class Engine {
		internal static readonly List<GameObject> roots = new List<GameObject>();
		internal static readonly HashSet<GameObject> kept = new HashSet<GameObject>(), destroyed = new HashSet<GameObject>();
		internal static readonly List<(MonoBehaviour b, string method, float at)> invokes = new List<(MonoBehaviour, string, float)>();
		internal static readonly HashSet<string> keys = new HashSet<string>();
		internal static string loading;
		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		static HashSet<(GameObject, GameObject)> touching = new HashSet<(GameObject, GameObject)>();

		public static string scene { get; private set; }

		// How the scene of that name is built: Unity reads it from a scene file.
		public static void Register(string name, Action build) => builders[name] = build;

		// Empties the whole scene, kept objects too, then builds the named one and runs its first frame.
		public static void Start(string name) {
			kept.Clear();
			destroyed.Clear();
			invokes.Clear();
			keys.Clear();
			loading = null;
			Time.time = 0;
			Load(name);
			Frame();
		}

		// An object out of the scene, to be copied by Instantiate.
		public static GameObject Prefab(string name) {
			var g = new GameObject(name);
			roots.Remove(g);
			return g;
		}

		// Key "mouse 0" is mouse button 0. Down for the next frame only.
		public static void Press(string key) => keys.Add(key);

		// The objects in the scene, parents before children.
		public static IEnumerable<GameObject> Live() => roots.ToList().SelectMany(Tree);

		static IEnumerable<GameObject> Tree(GameObject g) => g.transform.children.ToList().SelectMany(c => Tree(c.gameObject)).Prepend(g);

		internal static List<MonoBehaviour> Behaviours(GameObject g) => Tree(g).SelectMany(t => t.components).OfType<MonoBehaviour>().ToList();

		internal static bool IsLive(GameObject g) => Live().Contains(g);

		public static void Frame() {
			Time.time += Time.deltaTime;
			var all = roots.ToList().SelectMany(Behaviours).ToList();
			foreach (var b in all.Where(b => !b.started).ToList()) {
				b.started = true;
				b.Call("Start");
			}
			Contacts();
			foreach (var b in all) b.Call("Update");
			foreach (var i in invokes.Where(i => i.at <= Time.time).ToList()) {
				invokes.Remove(i);
				if (IsLive(i.b.gameObject)) i.b.Call(i.method);
			}
			foreach (var g in destroyed) {
				if (g.transform.parent == null) roots.Remove(g); else g.transform.parent.children.Remove(g.transform);
			}
			destroyed.Clear();
			keys.Clear();
			if (loading != null) {
				var next = loading;
				loading = null;
				Load(next);
			}
		}

		static void Load(string name) {
			roots.RemoveAll(g => !kept.Contains(g));
			scene = name;
			builders[name]();
		}

		// Bodies (objects with a Rigidbody2D) move by their velocity; two closer than 1 along x touch.
		static void Contacts() {
			var bodies = Live().Where(g => g.GetComponent<Rigidbody2D>() != null).ToList();
			foreach (var g in bodies) {
				var v = g.GetComponent<Rigidbody2D>().velocity;
				g.transform.Translate(v.x * Time.deltaTime, v.y * Time.deltaTime, 0);
			}
			var now = new HashSet<(GameObject, GameObject)>();
			for (int i = 0; i < bodies.Count; i++) {
				for (int j = i + 1; j < bodies.Count; j++) {
					if (Math.Abs(bodies[i].transform.position.x - bodies[j].transform.position.x) < 1) now.Add((bodies[i], bodies[j]));
				}
			}
			foreach (var (a, b) in now.Except(touching).ToList()) {
				a.SendMessage("OnCollisionEnter2D", new Collision2D(b));
				b.SendMessage("OnCollisionEnter2D", new Collision2D(a));
			}
			touching = now;
		}
	}

	public static class Time {
		/// <summary>
		/// Fixed at 1/60 s; in Unity it is the measured length of the last frame.
		/// </summary>
		public static float deltaTime => 1 / 60f;
		public static float time { get; internal set; }
	}

	public static class Input {
		/// <summary>
		/// An unknown name just gives false here; Unity throws an ArgumentException.
		/// </summary>
		public static bool GetKeyDown(string name) => Engine.keys.Contains(name);
		public static bool GetMouseButtonDown(int button) => GetKeyDown("mouse " + button);
	}

	// The engine's console is stderr.
	public static class Debug {
		public static void Log(object message) => Console.Error.WriteLine(message);
	}

	// No browser here: the URL is written to stdout.
	public static class Application {
		public static void OpenURL(string url) => Console.WriteLine(url);
	}

	public class WWW {
		public static string EscapeURL(string s) => System.Net.WebUtility.UrlEncode(s);
	}
}

namespace UnityEngine.SceneManagement {
	// The scene is built at the end of the frame, as in Unity.
	public static class SceneManager {
		public static void LoadScene(string sceneName) => Engine.loading = sceneName;
	}
}
