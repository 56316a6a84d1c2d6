// Stand-in for the Unity engine (UnityEngine): the frame loop, input, time, levels, player prefs,
// coroutine waits, Ping and the Social sign-in API. The frame loop is what Unity's player does; the
// host (example/) drives it with Engine.step and builds each scene that Application.LoadLevel names.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine {
	/// <summary>Host side: the frame loop.</summary>
	public static class Engine {
		internal static List<GameObject> objects = new List<GameObject>();
		static List<Routine> routines = new List<Routine>();
		static HashSet<Object> doomed = new HashSet<Object>();
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();
		static string pendingLevel;
		public static int frame, levelFrame;
		/// <summary>Called with the level's name after Application.LoadLevel has emptied the scene.</summary>
		public static Action<string> levelLoaded;

		class Routine { public MonoBehaviour owner; public IEnumerator body; public object wait; public int frame; }

		public static IEnumerable<GameObject> live() { return objects.Where(g => g.inScene); }

		public static IEnumerable<GameObject> all() { return objects; }

		public static void reset() {
			clearScene();
			pendingLevel = null;
			frame = levelFrame = 0;
		}

		static void clearScene() {
			foreach (GameObject g in objects.ToList()) remove(g);
			routines.Clear();
			doomed.Clear();
			contacts.Clear();
		}

		public static void step() {
			Input.beginFrame();
			List<MonoBehaviour> behaviours = live().SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
			foreach (MonoBehaviour mb in behaviours) {
				if (!mb.started && mb.enabled && mb.gameObject.activeInHierarchy) { mb.started = true; call(mb, "Start", null); }
			}
			foreach (MonoBehaviour mb in behaviours) {
				if (mb.started && mb.enabled && mb.gameObject.activeInHierarchy && !mb.destroyed) call(mb, "Update", null);
			}
			touch();
			resume(r => r.wait == null && r.frame < frame || r.wait is WaitForSeconds && Time.timeSinceLevelLoad >= ((WaitForSeconds)r.wait).until);
			resume(r => r.wait is WaitForEndOfFrame && r.frame <= frame);
			foreach (Object o in doomed.ToList()) remove(o);
			doomed.Clear();
			foreach (AudioSource source in live().SelectMany(g => g.components).OfType<AudioSource>()) {
				if (source.isPlaying) source.time = (source.time + 1f / 60f) % source.clip.length;
			}
			frame++;
			levelFrame++;
			if (pendingLevel != null) {
				string level = pendingLevel;
				pendingLevel = null;
				clearScene();
				levelFrame = 0;
				Application.loadedLevelName = level;
				if (levelLoaded != null) levelLoaded(level);
			}
		}

		/// <summary>
		/// Unity's 2D trigger messages: two enabled box colliders of different object trees whose
		/// unturned boxes overlap get OnTriggerEnter2D on the first frame, OnTriggerStay2D on each
		/// later one.
		/// </summary>
		static void touch() {
			List<(BoxCollider2D collider, Transform root, Bounds box)> boxes = live().Where(g => g.activeInHierarchy).SelectMany(g => g.components)
				.OfType<BoxCollider2D>().Where(c => c.enabled).Select(c => (c, c.transform.root, box(c))).ToList();
			HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < boxes.Count; i++) {
				for (int j = i + 1; j < boxes.Count; j++) {
					if (boxes[i].root != boxes[j].root && overlap(boxes[i].box, boxes[j].box)) now.Add((boxes[i].collider, boxes[j].collider));
				}
			}
			foreach ((Collider2D a, Collider2D b) in now) {
				string message = contacts.Contains((a, b)) ? "OnTriggerStay2D" : "OnTriggerEnter2D";
				trigger(a, message, b);
				trigger(b, message, a);
			}
			contacts = now;
		}

		/// <summary>The unturned box: the position plus center times the scale, size times the scale's absolute value.</summary>
		static Bounds box(BoxCollider2D c) {
			Vector3 p = c.transform.position, s = c.transform.localScale;
			return new Bounds {
				center = new Vector3(p.x + c.center.x * s.x, p.y + c.center.y * s.y, 0),
				size = new Vector3(c.size.x * Mathf.Abs(s.x), c.size.y * Mathf.Abs(s.y), 0)
			};
		}

		static bool overlap(Bounds a, Bounds b) {
			return Mathf.Abs(a.center.x - b.center.x) < (a.size.x + b.size.x) / 2 && Mathf.Abs(a.center.y - b.center.y) < (a.size.y + b.size.y) / 2;
		}

		/// <summary>To the collider's object's scripts and, for a child collider, its parent's.</summary>
		static void trigger(Collider2D collider, string message, Collider2D other) {
			Transform parent = collider.transform.parent;
			IEnumerable<Component> receivers = parent == null ? collider.gameObject.components : collider.gameObject.components.Concat(parent.gameObject.components);
			foreach (MonoBehaviour mb in receivers.OfType<MonoBehaviour>().ToList()) call(mb, message, other);
		}

		static void resume(Func<Routine, bool> due) {
			foreach (Routine r in routines.Where(due).ToList()) {
				if (!r.owner || !r.owner.gameObject.activeInHierarchy) { routines.Remove(r); continue; }
				advance(r);
			}
		}

		static void advance(Routine r) {
			if (r.body.MoveNext()) {
				r.wait = r.body.Current;
				r.frame = frame;
				if (r.wait is WaitForSeconds) ((WaitForSeconds)r.wait).until = Time.timeSinceLevelLoad + ((WaitForSeconds)r.wait).seconds;
			} else {
				routines.Remove(r);
			}
		}

		internal static void startCoroutine(MonoBehaviour owner, IEnumerator body) {
			Routine r = new Routine { owner = owner, body = body };
			routines.Add(r);
			advance(r);
		}

		internal static void loadLevel(string name) { pendingLevel = name; }

		internal static void wake(GameObject g) {
			if (!g.activeInHierarchy) return;
			foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().Where(m => !m.awoken).ToList()) {
				mb.awoken = true;
				call(mb, "Awake", null);
			}
			foreach (Transform child in g.transform.children.ToList()) wake(child.gameObject);
		}

		internal static void destroyLater(Object o) { if (o) doomed.Add(o); }

		static void remove(Object o) {
			GameObject g = o as GameObject;
			if (g == null) {
				o.destroyed = true;
				if (o is Component) ((Component)o).gameObject.components.Remove((Component)o);
				return;
			}
			foreach (Transform child in g.transform.children.ToList()) remove(child.gameObject);
			g.destroyed = true;
			foreach (Component c in g.components) c.destroyed = true;
			g.transform.parent = null;
			objects.Remove(g);
		}

		/// <summary>
		/// Calls the most-derived method of that name, public or private, as Unity does for its messages;
		/// the argument is passed when the method takes one. Says whether there was such a method.
		/// </summary>
		internal static bool call(MonoBehaviour target, string name, object arg) {
			string key = target.GetType().FullName + ":" + name;
			MethodInfo method;
			if (!methods.TryGetValue(key, out method)) {
				for (Type t = target.GetType(); method == null && t != typeof(MonoBehaviour); t = t.BaseType) {
					method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.Where(m => m.Name == name && m.GetParameters().Length <= 1).OrderBy(m => m.GetParameters().Length).FirstOrDefault();
				}
				methods[key] = method;
			}
			if (method == null) return false;
			try {
				method.Invoke(target, method.GetParameters().Length == 0 ? null : new object[] { arg });
			} catch (TargetInvocationException e) {
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
			return true;
		}

		/// <summary>
		/// Copies a component's fields into its clone: the engine's own state whole, a script's public and
		/// [SerializeField] fields as Unity serializes them; references into the cloned tree point at the clone.
		/// </summary>
		internal static void copyFields(Component from, Component to, Dictionary<object, object> map) {
			for (Type t = from.GetType(); t != typeof(Object); t = t.BaseType) {
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					bool engine = t.Assembly == typeof(Engine).Assembly;
					bool serialized = f.IsPublic || f.IsDefined(typeof(SerializeField), false);
					if (f.IsNotSerialized || typeof(Delegate).IsAssignableFrom(f.FieldType) || !engine && !serialized) continue;
					object value = f.GetValue(from);
					object mapped;
					if (value != null && map.TryGetValue(value, out mapped)) value = mapped;
					f.SetValue(to, value);
				}
			}
		}
	}

	public static class Input {
		static HashSet<object> pending = new HashSet<object>(), now = new HashSet<object>();

		/// <summary>Host side: a key, or "mouse down" / "mouse up", happens in the next frame.</summary>
		public static void press(object what) { pending.Add(what); }

		internal static void beginFrame() { now = pending; pending = new HashSet<object>(); }

		public static bool GetKeyDown(KeyCode key) { return now.Contains(key); }
		public static bool GetMouseButtonDown(int button) { return button == 0 && now.Contains("mouse down"); }
		public static bool GetMouseButtonUp(int button) { return button == 0 && now.Contains("mouse up"); }
	}

	public static class Time {
		/// <summary>Simulated: 1/60 s a frame since the last level load.</summary>
		public static float timeSinceLevelLoad { get { return Engine.levelFrame / 60f; } }
	}

	public static class Application {
		public static int targetFrameRate = -1;
		public static string loadedLevelName = string.Empty;
		public static void LoadLevel(string name) { Engine.loadLevel(name); }
	}

	public static class PlayerPrefs {
		static Dictionary<string, object> values = new Dictionary<string, object>();
		public static int GetInt(string key, int defaultValue = 0) { object v; return values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static string GetString(string key, string defaultValue = "") { object v; return values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteAll() { values.Clear(); }
	}

	public class WaitForSeconds {
		internal float seconds, until;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class WaitForEndOfFrame { }

	/// <summary>
	/// One real ICMP echo with a short timeout, sent when the Ping is made. It never goes to the address
	/// the code names: it goes to the host in the PING_HOST setting, this machine (127.0.0.1) when unset.
	/// Once the echo is sent, isDone is true; time is the round trip in ms, or -1 when it failed.
	/// A setting that is no IP address gets no echo, so isDone stays false.
	/// </summary>
	public class Ping {
		public bool isDone { get; private set; }
		public int time { get; private set; }

		public Ping(string address) {
			IPAddress target;
			time = -1;
			string host = Environment.GetEnvironmentVariable("PING_HOST") ?? "127.0.0.1";
			if (!IPAddress.TryParse(host, out target)) return;
			isDone = true;
			try {
				using (System.Net.NetworkInformation.Ping ping = new System.Net.NetworkInformation.Ping()) {
					System.Net.NetworkInformation.PingReply reply = ping.Send(target, 1000);
					if (reply.Status == System.Net.NetworkInformation.IPStatus.Success) time = (int)reply.RoundtripTime;
				}
			} catch (System.Net.NetworkInformation.PingException) {
			}
		}
	}

	/// <summary>
	/// Stand-in for the platform's sign-in service behind Unity's Social API: sign-in succeeds, the
	/// platform's screens are recorded as shown, and the friends list loads empty.
	/// </summary>
	public static class Social {
		public class LocalUser {
			public bool authenticated { get; private set; }
			public void Authenticate(Action<bool> callback) { authenticated = true; callback(true); }
			public void LoadFriends(Action<bool> callback) { callback(authenticated); }
		}

		public static LocalUser localUser = new LocalUser();
		/// <summary>Host side: the platform screen shown last.</summary>
		public static string shownScreen;

		public static void ShowAchievementsUI() { shownScreen = "achievements"; }
		public static void ShowLeaderboardUI() { shownScreen = "leaderboard"; }
	}
}
