// Stand-in for the Unity engine's player loop: scenes by build index, the life cycle of
// behaviours, the frame step with its fixed step, coroutines, Invoke and delayed Destroy, and the
// time, application and debug settings around them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Engine {

		internal const float FixedStep = 0.02f;

		// The start registers a builder for each build index of its scenes.
		public static readonly Dictionary<int, Action> Scenes = new Dictionary<int, Action>();

		internal static List<GameObject> objects = new List<GameObject>(), created = new List<GameObject>();
		internal static List<Routine> coroutines = new List<Routine>();
		internal static List<(MonoBehaviour owner, string name, float at)> invokes = new List<(MonoBehaviour, string, float)>();
		internal static List<(GameObject go, float at)> destroys = new List<(GameObject, float)>();
		internal static int? level;
		static bool building;
		static int frame;
		static float fixedTime;

		internal class Routine {
			public MonoBehaviour owner;
			public string name;
			public IEnumerator body;
			public int frame;
			public float until;
		}

		// Drops every object and the engine's state, for a new start in the same process.
		public static void Reset() {
			objects.ToList().ForEach(go => Kill(go));
			created.Clear();
			coroutines.Clear();
			invokes.Clear();
			destroys.Clear();
			level = null;
			Time.time = fixedTime = 0;
			Time.timeScale = 1;
			AudioListener.pause = false;
			Application.targetFrameRate = 0;
			Social.localUser = new LocalUser();
			Social.scores.Clear();
		}

		// A prefab is outside the scene: nothing finds it and the frame loop skips it.
		public static void Prefab(GameObject go) {
			created.Remove(go);
			foreach (Transform child in go.transform) {
				Prefab(child.gameObject);
			}
		}

		// One frame; its length is 1 / Application.targetFrameRate, or 1/30 s while that is unset.
		public static void Step() {
			frame++;
			Time.deltaTime = Time.timeScale / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 30);
			Time.time += Time.deltaTime;
			StartAll();
			for (; fixedTime + FixedStep <= Time.time; fixedTime += FixedStep) {
				SendAll("FixedUpdate");
				Physics2D.Step();
				StartAll();
			}
			SendAll("Update");
			foreach (Routine r in coroutines.ToArray()) {
				if (r.owner.destroyed) {
					coroutines.Remove(r);
				} else if (coroutines.Contains(r) && frame > r.frame && Time.time >= r.until) {
					Resume(r);
				}
			}
			foreach (var i in invokes.Where(i => i.at <= Time.time).ToArray()) {
				invokes.Remove(i);
				if (!i.owner.destroyed) {
					Send(i.owner, i.name);
				}
			}
			SendAll("LateUpdate");
			foreach (var d in destroys.Where(d => d.at <= Time.time).ToArray()) {
				destroys.Remove(d);
				Kill(d.go);
			}
			if (level != null) {
				Load(level.Value);
			}
		}

		static void Load(int index) {
			level = null;
			objects.Where(go => !go.Kept).ToList().ForEach(go => Kill(go));
			building = true;
			Scenes[index]();
			building = false;
			Adopt();
		}

		// What was created since the last call enters the scene, once the whole scene or copy exists.
		internal static void Adopt() {
			if (building) {
				return;
			}
			List<GameObject> born = created.ToList();
			created.Clear();
			foreach (GameObject go in born) {
				go.inScene = true;
				objects.Add(go);
			}
			born.ForEach(go => Sync(go));
		}

		static void Kill(GameObject go) {
			foreach (Transform child in go.transform) {
				Kill(child.gameObject);
			}
			go.destroyed = true;
			go.components.ForEach(c => c.destroyed = true);
			go.inScene = false;
			objects.Remove(go);
			Sync(go);
		}

		// Awake once the object is first active, then OnEnable and OnDisable as it turns on and off.
		internal static void Sync(GameObject go) {
			if (building) {
				return;
			}
			bool active = go.inScene && go.activeInHierarchy;
			foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToArray()) {
				if (active && !b.awoken) {
					b.awoken = true;
					Send(b, "Awake");
				}
				if (b.live != (active && b.enabled)) {
					b.live = !b.live;
					Send(b, b.live ? "OnEnable" : "OnDisable");
				}
			}
			foreach (Transform child in go.transform) {
				Sync(child.gameObject);
			}
		}

		// What a player would see or hear prints one line, once its object is in the scene.
		internal static void Show(Component c, string what) {
			if (c.gameObject.inScene) {
				Console.WriteLine(c.gameObject.name + " " + what);
			}
		}

		internal static List<GameObject> Live() {
			return objects.Where(go => go.activeInHierarchy).ToList();
		}

		static MonoBehaviour[] Behaviours() {
			return objects.SelectMany(go => go.components).OfType<MonoBehaviour>().ToArray();
		}

		static void StartAll() {
			foreach (MonoBehaviour b in Behaviours().Where(b => b.live && !b.started)) {
				b.started = true;
				Send(b, "Start");
			}
		}

		static void SendAll(string message) {
			foreach (MonoBehaviour b in Behaviours()) {
				if (b.live && b.started) {
					Send(b, message);
				}
			}
		}

		internal static void SendAll(GameObject go, string message, object arg) {
			foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToArray()) {
				if (b.live) {
					Send(b, message, arg);
				}
			}
		}

		// As in Unity, an exception in a script is logged and the frame goes on.
		internal static object Send(MonoBehaviour b, string message, params object[] args) {
			MethodInfo method = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try {
				return method?.Invoke(b, args);
			} catch (TargetInvocationException e) {
				Console.Error.WriteLine(e.InnerException);
				return null;
			}
		}

		internal static void Run(MonoBehaviour owner, string name, IEnumerator body) {
			Routine r = new Routine { owner = owner, name = name, body = body };
			coroutines.Add(r);
			Resume(r);
		}

		static void Resume(Routine r) {
			bool more;
			try {
				more = r.body.MoveNext();
			} catch (Exception e) {
				Console.Error.WriteLine(e);
				more = false;
			}
			if (!more) {
				coroutines.Remove(r);
				return;
			}
			r.frame = frame;
			r.until = r.body.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
		}
	}

	public class WaitForSeconds {

		internal float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	public static class Time {
		public static float deltaTime, time, timeScale = 1;
	}

	public enum RuntimePlatform { Android, IPhonePlayer }

	public static class Application {

		public static int targetFrameRate;
		public static RuntimePlatform platform;

		// The scene loads at the end of the frame.
		public static void LoadLevelAsync(int index) {
			Engine.level = index;
		}
	}

	public static class Debug {
		public static bool isDebugBuild;
	}

	public class HideInInspector : Attribute {
	}
}
