// The host's commands: frames, input, messages, prefabs, fields, prefs, scene loads and dumps.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

public static class Host {
	/// <summary>
	/// Invariant culture for every number parsed from commands and printed by dump, so "1.5" reads
	/// the same on any machine.
	/// </summary>
	static readonly CultureInfo C = CultureInfo.InvariantCulture;
	/// <summary>
	/// set - looks up a class name here first. UnityEngine types are tried only when the game's
	/// assembly has no type by that name.
	/// </summary>
	static readonly Assembly game = typeof(Game).Assembly;

	/// <summary>Starts afresh, as a new run of the game would, and builds the scene.</summary>
	public static void start(string scene) {
		Engine.reset();
		PlayerPrefs.DeleteAll();
		// Clears GameModel's private singleton so the next GetInstance builds fresh models.
		// Scenes.build below calls GetInstance while making the game scene's arrows, so this must
		// come first.
		typeof(GameModel).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		typeof(ScreenManager).GetField("prevScene", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, string.Empty);
		Game.player = "knight";
		Game.isBossRush = Game.pause = Game.showFinalText = false;
		AdManager.isConnected = false;
		AdManager.zones.Clear();
		Social.shownScreen = null;
		// Only later loads go through this callback and print a scene line. The first scene is
		// built directly below.
		Engine.levelLoaded = name => { Console.WriteLine("scene: " + name); Scenes.build(name); };
		Application.loadedLevelName = scene;
		Scenes.build(scene);
	}

	public static void run(string line) {
		// Empty entries are dropped, so extra spaces are harmless and a blank line does nothing.
		string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return;
		switch (w[0]) {
			case "step": step(w.Length > 1 ? int.Parse(w[1]) : 1); break;
			case "key": Input.press(Enum.Parse<KeyCode>(w[1])); break;
			case "mouse": Input.press("mouse " + w[1]); break;
			case "click": find(w[1]).GetComponent<tk2dUIItem>().SimulateClick(); break;
			case "send": send(find(w[1]), w[2], w.Length > 3 ? w[3] : null); break;
			// The second word names the copy only if it has no '='. Every later word with '=' is a
			// Component.member=value pair. Example: spawn spell s1 AbstractMoveEntity.speed=0.1,0
			// names the copy s1 and sets its speed to (0.1, 0).
			case "spawn": spawn(w[1], w.Length > 2 && !w[2].Contains('=') ? w[2] : null, w.Skip(2).Where(x => x.Contains('=')).ToArray()); break;
			// The words after the member are joined back with single spaces, so a text value may
			// hold spaces.
			case "set": set(w[1], w[2], string.Join(" ", w.Skip(3))); break;
			case "pref":
				int number;
				// A value that parses as an int is stored as an int, so 007 becomes 7. Anything
				// else is stored as text.
				if (int.TryParse(w[2], out number)) PlayerPrefs.SetInt(w[1], number);
				else PlayerPrefs.SetString(w[1], w[2]);
				break;
			case "load": ScreenManager.loadScene(w[1]); step(1); break;
			case "dump": Console.Write(dump(w.Length > 1 ? w[1] : null)); break;
			// Main catches this, as it catches a missing word or a bad number, and prints an error
			// line for the command.
			default: throw new ArgumentException("unknown command " + w[0]);
		}
	}

	public static void step(int frames) {
		// A count of zero or less runs no frame.
		for (int i = 0; i < frames; i++) Engine.step();
	}

	/// <summary>An object's name, then /child/child; inactive objects and prefabs are found too.</summary>
	public static GameObject find(string path) {
		string[] names = path.Split('/');
		// OrderBy is stable and false sorts before true. So when a scene object and a prefab share
		// the first name, the scene object wins.
		GameObject g = Engine.all().OrderBy(o => o.isPrefab).FirstOrDefault(o => o.name == names[0]);
		// Each later name must be a direct child. Once a link is missing, g stays null and the
		// throw below reports the whole path.
		foreach (string name in names.Skip(1)) g = g == null ? null : g.transform.FindChild(name)?.gameObject;
		if (g == null) throw new ArgumentException("no object " + path);
		return g;
	}

	public static void send(GameObject target, string method, string arg) {
		// Searches every component's class and its bases, private methods included, for the first
		// one-argument method with that name. Only its parameter type is used, to convert arg.
		MethodInfo m = target.GetComponents<Component>().SelectMany(c => hierarchy(c.GetType()))
			.SelectMany(t => t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			.FirstOrDefault(x => x.Name == method && x.GetParameters().Length == 1);
		// Without an arg, or without such a method, null is sent. Example: arg 2 with a matching
		// method taking int sends a boxed 2.
		target.SendMessage(method, arg == null || m == null ? null : value(arg, m.GetParameters()[0].ParameterType));
	}

	/// <summary>Instantiates the prefab at the player, as the game's player code would, names it and sets its fields.</summary>
	public static GameObject spawn(string prefab, string name, params string[] fields) {
		GameObject player = GameObject.Find("player");
		// The copy appears at the player's position when an object named player exists, else at
		// the prefab's own position.
		GameObject g = ((Transform)UnityEngine.Object.Instantiate(find(prefab).transform, player ? player.transform.position : find(prefab).transform.position, Quaternion.identity)).gameObject;
		if (name != null) g.name = name;
		foreach (string f in fields) {
			// Splits at the first '=' only, so a value may itself contain '='.
			string[] kv = f.Split('=', 2);
			setMember(g, kv[0], kv[1]);
		}
		return g;
	}

	/// <summary>PATH Component.field VALUE; PATH "-" sets a static: Class.member[.member...].</summary>
	public static void set(string path, string member, string text) {
		if (path != "-") { setMember(find(path), member, text); return; }
		string[] names = member.Split('.');
		object owner = null;
		// names[0] is the class. Example: set - EnemyManager.Instance.interval 60 reads the static
		// Instance, takes its runtime type, and writes 60 as an int to interval.
		Type type = game.GetType(names[0]) ?? typeof(Engine).Assembly.GetType("UnityEngine." + names[0]);
		for (int i = 1; i < names.Length - 1; i++) {
			owner = get(type, owner, names[i]);
			type = owner.GetType();
		}
		// With only Class.member the loop is skipped and owner stays null, so a static is written,
		// as in set - Game.pause true.
		put(type, owner, names[names.Length - 1], text);
	}

	static void setMember(GameObject g, string member, string text) {
		// Only the first '.' splits, so everything after it is one member name and is not followed
		// further the way set - follows it.
		string[] parts = member.Split('.', 2);
		// Matches the component's own class or any base class, so EnemyBehaviour.health reaches a
		// Boss5Behaviour. First throws when no component matches.
		Component c = g.GetComponents<Component>().First(x => typeName(x.GetType(), parts[0]));
		put(c.GetType(), c, parts[1], text);
	}

	static IEnumerable<Type> hierarchy(Type t) {
		for (; t != null; t = t.BaseType) yield return t;
	}

	static bool typeName(Type t, string name) { return hierarchy(t).Any(x => x.Name == name); }

	/// <summary>
	/// FlattenHierarchy adds inherited public and protected statics. Private members declared on a
	/// base class are still not found through a derived type.
	/// </summary>
	const BindingFlags ANY = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy;

	static object get(Type type, object owner, string name) {
		FieldInfo f = type.GetField(name, ANY);
		if (f != null) return f.GetValue(owner);
		PropertyInfo p = type.GetProperty(name, ANY);
		// Falls back to a parameterless method, which lets a path step through GetInstance. If
		// there is no such method, GetMethod gives null and Invoke throws.
		return p != null ? p.GetValue(owner) : type.GetMethod(name, ANY, Type.EmptyTypes).Invoke(owner, null);
	}

	static void put(Type type, object owner, string name, string text) {
		FieldInfo f = type.GetField(name, ANY);
		// A field wins over a property of the same name. With neither, GetProperty returns null
		// and the call throws.
		if (f != null) f.SetValue(owner, value(text, f.FieldType));
		else type.GetProperty(name, ANY).SetValue(owner, value(text, type.GetProperty(name, ANY).PropertyType));
	}

	/// <summary>Text as the type that takes it: a number, true/false, text (split at | for a string[]),
	/// x,y for a vector, an item id, or the object at that path.</summary>
	public static object value(string text, Type type) {
		// The checks run in this order. A type that none of them names is taken as a component
		// type and looked up on the object at that path.
		if (type == typeof(string)) return text;
		// Example: a|b gives the array a, b.
		if (type == typeof(string[])) return text.Split('|');
		if (type == typeof(int)) return int.Parse(text, C);
		if (type == typeof(float)) return float.Parse(text, C);
		if (type == typeof(bool)) return bool.Parse(text);
		if (type == typeof(Item)) return GameModel.GetInstance().store.getItemById(int.Parse(text, C));
		if (type == typeof(Vector2) || type == typeof(Vector3)) {
			float[] v = text.Split(',').Select(x => float.Parse(x, C)).ToArray();
			// Example: 1.5,2 gives a Vector3 of (1.5, 2, 0). A Vector2 needs two numbers, and a
			// lone number throws.
			return type == typeof(Vector2) ? (object)new Vector2(v[0], v[1]) : new Vector3(v[0], v[1], v.Length > 2 ? v[2] : 0);
		}
		if (type == typeof(GameObject)) return find(text);
		return find(text).GetComponents<Component>().First(c => type.IsInstanceOfType(c));
	}

	static string path(GameObject g) {
		// Joins the names from the root down with '/', the same form find walks.
		return g.transform.parent == null ? g.name : path(g.transform.parent.gameObject) + "/" + g.name;
	}

	/// <summary>One line an object: path, active, position, scale x, rotation z, and what it has of
	/// sprite, clip and frame, text, renderer, health and sound.</summary>
	public static string dump(string under) {
		StringBuilder s = new StringBuilder();
		GameObject top = under == null ? null : find(under);
		// The trailing '/' keeps a sibling such as quests2 from matching under quests.
		string prefix = top == null ? null : path(top) + "/";
		// Without a path, only Engine.live() is listed. With a path, Engine.all() also brings in
		// the inactive children and prefabs under it.
		IEnumerable<GameObject> objects = top == null ? Engine.live() : new[] { top }.Concat(Engine.all().Where(g => path(g).StartsWith(prefix)));
		foreach (GameObject g in objects.ToList()) {
			Transform t = g.transform;
			// sx keeps up to two decimals and rz one.
			s.AppendFormat(C, "{0} {1} pos={2} sx={3:0.##} rz={4:0.#}", path(g), g.activeInHierarchy ? "active" : "inactive", t.position, t.localScale.x, t.rotation.eulerAngles.z);
			tk2dSprite sprite = g.GetComponent<tk2dSprite>();
			// dimmed marks a sliced sprite whose alpha is below 1. barscale appears only when the
			// sprite's x scale is not 1.
			if (sprite != null) s.Append(" sprite=" + sprite.spriteName + (sprite is tk2dSlicedSprite && ((tk2dSlicedSprite)sprite).color.a < 1 ? " dimmed" : "") + (sprite.scale.x != 1 ? string.Format(C, " barscale={0:0.##}", sprite.scale.x) : ""));
			tk2dSpriteAnimator anim = g.GetComponent<tk2dSpriteAnimator>();
			// Shows the clip name, or '-' when there is none, then '#' and the current frame
			// index.
			if (anim != null) s.AppendFormat(" clip={0}#{1}{2}", anim.CurrentClip != null ? anim.CurrentClip.name : "-", anim.CurrentFrame, anim.Playing ? " playing" : "");
			tk2dTextMesh text = g.GetComponent<tk2dTextMesh>();
			if (text != null) s.AppendFormat(C, " text=\"{0}\" textscale={1}", text.text, text.scale.x);
			Renderer r = g.GetComponent<Renderer>();
			if (r != null) s.Append(r.enabled ? " renderer=on" : " renderer=off");
			tk2dUIItem item = g.GetComponent<tk2dUIItem>();
			if (item != null) s.Append(item.enabled ? " ui=on" : " ui=off");
			EnemyBehaviour enemy = g.GetComponent<EnemyBehaviour>();
			if (enemy != null) s.AppendFormat(" health={0} spell={1}{2}", enemy.health, enemy.affectedSpell, enemy.stunned ? " stunned" : "");
			foreach (AudioSource a in g.GetComponents<Component>().OfType<AudioSource>()) {
				// music appears only while a source plays, with its time to two decimals. sounds
				// lists the source's shots joined with commas.
				if (a.isPlaying) s.AppendFormat(C, " music={0}@{1:0.00}", a.clip.name, a.time);
				if (a.shots.Count > 0) s.Append(" sounds=" + string.Join(",", a.shots));
			}
			s.AppendLine();
		}
		// Ad zones are listed only in a full dump, each with the shared connection state.
		if (under == null) foreach (ADCVideoZone zone in AdManager.zones) s.AppendLine("ad zone " + zone.zoneId + " " + zone.zoneType + (AdManager.isConnected ? " connected" : " not connected"));
		return s.ToString();
	}
}
