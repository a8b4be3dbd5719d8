// The host's commands: touches aimed at a named object through the camera that sees it, keys, tilt, waiting,
// and reading the state of objects and save files. The tests drive the game through the same calls.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Array = UnityScript.Lang.Array;

public static class Host
{
	static Action<string> print;

	public static bool Quit {
		get { return Engine.quit; }
	}

	public static void Start (string data, string lang, bool online, int seed, Action<string> output)
	{
		ResetStatics();
		Engine.Reset();
		var seen = new Dictionary<string, int>();
		print = output;
		// A line the game prints every frame is shown once, until it stops for a frame.
		Engine.output = line => {
			int frame;
			bool repeated = seen.TryGetValue(line, out frame) && frame >= Time.frameCount - 1;
			seen[line] = Time.frameCount;
			if (!repeated) output(line);
		};
		Engine.dataPath = Path.GetFullPath(data);
		Directory.CreateDirectory(Engine.dataPath);
		DeviceSettings.language = lang;
		DeviceSettings.online = online;
		UnityEngine.Random.seed = seed;
		Engine.levelBuilder = Levels.Build;
		Engine.LoadLevel(0);
		Frames(3);
	}

	// Static fields start again as a new process would have them (the tests start the game many times):
	// the values they had before the game first ran are put back, collections as fresh copies.
	static Dictionary<FieldInfo, object> initial;

	static void ResetStatics ()
	{
		Assembly[] assemblies = { typeof(MenuControl).Assembly, typeof(DeviceSettings).Assembly };
		bool first = initial == null;
		if (first) initial = new Dictionary<FieldInfo, object>();
		foreach (Type t in assemblies.SelectMany(a => a.GetTypes())) {
			if (t.IsGenericTypeDefinition) continue;
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(t.TypeHandle);
			foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
				if (f.IsLiteral) continue;
				if (first) {
					initial[f] = Copy(f.GetValue(null));
					continue;
				}
				object value = Copy(initial[f]);
				object now = f.GetValue(null);
				if (!f.IsInitOnly) f.SetValue(null, value);
				else if (Collection(now)) Refill(now, value);
			}
		}
	}

	static bool Collection (object value)
	{
		return value is System.Collections.IEnumerable && !(value is string) && !(value is System.Array) && value.GetType().GetMethod("Clear", Type.EmptyTypes) != null;
	}

	static void Refill (object target, object from)
	{
		target.GetType().GetMethod("Clear", Type.EmptyTypes).Invoke(target, null);
		if (target is System.Collections.IDictionary d) {
			foreach (System.Collections.DictionaryEntry e in (System.Collections.IDictionary)from) d.Add(e.Key, e.Value);
			return;
		}
		MethodInfo add = target.GetType().GetMethods().First(m => m.Name == "Add" && m.GetParameters().Length == 1);
		foreach (object item in (System.Collections.IEnumerable)from) add.Invoke(target, new[] { item });
	}

	static object Copy (object value)
	{
		if (Collection(value)) {
			object copy = Activator.CreateInstance(value.GetType());
			Refill(copy, value);
			return copy;
		}
		return value is System.Array a ? a.Clone() : value;
	}

	public static void Frames (int count)
	{
		for (int i = 0; i < count && !Engine.quit; i++) Engine.Step();
	}

	public static void Wait (float seconds)
	{
		Frames(Mathf.CeilToInt(seconds / Engine.frameTime));
	}

	public static GameObject Find (string name)
	{
		GameObject found = null;
		foreach (GameObject g in Engine.all) {
			if (g.name != name) continue;
			if (g.activeInHierarchy) return g;
			if (found == null) found = g;
		}
		if (found == null) throw new Exception("no object named " + name);
		return found;
	}

	// The screen point of the object as the camera that sees it (its ray reaches that object first):
	// the centre of its box, or where other objects cover that, another point of the box.
	public static Vector2 Aim (GameObject target)
	{
		Collider c = target.GetComponent<Collider>();
		var b = c as BoxCollider;
		for (int i = 0; i < 25; i++) {
			Vector3 local = new Vector3((i % 5 + 2) % 5 - 2, (i / 5 + 2) % 5 - 2, 0f) * 0.2f;
			Vector3 point = c == null ? target.transform.position : target.transform.TransformPoint(b == null ? Vector3.zero : b.center + Vector3.Scale(local, b.size));
			foreach (Camera cam in Engine.cameras) {
				Vector3 p = cam.WorldToScreenPoint(point);
				if (p.z < 0 || p.x < 0 || p.y < 0 || p.x > Screen.width || p.y > Screen.height) continue;
				RaycastHit hit;
				if (c == null || Physics.Raycast(cam.ScreenPointToRay(p), out hit, Mathf.Infinity) && hit.collider.gameObject == target) return new Vector2(p.x, p.y);
			}
		}
		throw new Exception(target.name + " cannot be touched (hidden or covered)");
	}

	public static void Tap (string name)
	{
		Vector2 p = Aim(Find(name));
		Engine.Touch(0, p, TouchPhase.Began);
		Engine.Step();
		Engine.Touch(0, p, TouchPhase.Ended);
		Engine.Step();
		Frames(2);
	}

	public static void Hold (string name, float seconds)
	{
		Vector2 p = Aim(Find(name));
		Engine.Touch(0, p, TouchPhase.Began);
		Engine.Step();
		Wait(seconds);
		Engine.Touch(0, p, TouchPhase.Ended);
		Engine.Step();
		Frames(2);
	}

	public static void Drag (string name, float dx, float dy)
	{
		Vector2 p = Aim(Find(name));
		Engine.Touch(0, p, TouchPhase.Began);
		Engine.Step();
		const int steps = 10;
		for (int i = 1; i <= steps; i++) {
			Engine.Touch(0, p + new Vector2(dx, dy) * ((float)i / steps), TouchPhase.Moved);
			Engine.Step();
		}
		Engine.Touch(0, p + new Vector2(dx, dy), TouchPhase.Ended);
		Engine.Step();
		Frames(2);
	}

	// Two fingers around the object: spread moves them apart by that many pixels, turn turns them by degrees.
	// The fingers rest a frame after they touch down, before they move.
	public static void TwoFingers (string name, float spread, float turn)
	{
		Vector2 centre = Aim(Find(name));
		const int steps = 10;
		for (int i = 0; i <= steps + 1; i++) {
			if (i == 1) Engine.Step();
			float k = Mathf.Min(i, steps) / (float)steps;
			float half = 50f + spread * k / 2f;
			float a = turn * k * Mathf.Deg2Rad;
			var offset = new Vector2(Mathf.Cos(a), Mathf.Sin(a)) * half;
			TouchPhase phase = i == 0 ? TouchPhase.Began : i > steps ? TouchPhase.Ended : TouchPhase.Moved;
			Engine.Touch(0, centre + offset, phase);
			Engine.Touch(1, centre - offset, phase);
			Engine.Step();
		}
		Frames(2);
	}

	public static void Key (string name)
	{
		KeyCode key;
		if (!Enum.TryParse(name, true, out key)) throw new Exception("no key " + name);
		Engine.Key(key, true);
		Engine.Step();
		Engine.Key(key, false);
		Frames(2);
	}

	// The text may write a line break as \n. Prints the labels the screen then shows.
	public static void Gui (string text)
	{
		text = text.Replace("\\n", "\n");
		if (!Engine.guiSeen.Contains(text)) throw new Exception("no button " + text + " on the screen");
		Engine.guiPress = text;
		Engine.Step();
		Engine.guiPress = null;
		Frames(2);
		foreach (string label in Engine.guiLabels) print("gui label: " + label);
	}

	public static MonoBehaviour Add (string script)
	{
		Type t = typeof(MenuControl).Assembly.GetType(script);
		if (t == null || !typeof(MonoBehaviour).IsAssignableFrom(t)) throw new Exception("no script " + script);
		var g = new GameObject(script);
		var added = (MonoBehaviour)g.AddComponent(t);
		Frames(2);
		return added;
	}

	// A phone tilted sideways: its accelerometer reads gravity, 1 g, of which x is the sideways part.
	public static void Tilt (float x)
	{
		x = Mathf.Clamp(x, -1f, 1f);
		Input.acceleration = new Vector3(x, 0f, -(float)Math.Sqrt(1f - x * x));
	}

	public static string Show (string name)
	{
		GameObject g = Find(name);
		Transform t = g.transform;
		var parts = new List<string> { name + ": " + (g.activeInHierarchy ? "active" : "inactive"), "position " + t.position, "scale " + t.localScale };
		if (t.localRotation != Quaternion.identity) parts.Add("rotation " + t.localEulerAngles);
		foreach (UILabel label in g.GetComponentsInChildren(typeof(UILabel))) parts.Add("label \"" + label.text + "\"");
		if (g.renderer != null && g.renderer.material.mainTexture != null) parts.Add("texture " + g.renderer.material.mainTexture.name);
		foreach (AudioSource s in g.GetComponents<AudioSource>()) parts.Add("audio " + (s.isPlaying ? "playing" : "stopped") + " volume " + s.volume.ToString("0.##", CultureInfo.InvariantCulture));
		return string.Join(", ", parts);
	}

	public static string Save (string file)
	{
		Array values = ReadWriteFile.readFileArrary(file);
		if (values == null) return file + ": missing";
		var items = new List<string>();
		foreach (object v in values) items.Add(v.ToString());
		return file + ": " + string.Join(" ", items);
	}

	public static void Run (string line)
	{
		string[] w = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0 || w[0].StartsWith("#")) return;
		string rest = line.Trim().Substring(w[0].Length).Trim();
		switch (w[0]) {
		case "tap": Tap(w[1]); break;
		case "hold": Hold(w[1], Number(w[2])); break;
		case "drag": Drag(w[1], Number(w[2]), Number(w[3])); break;
		case "pinch": TwoFingers(w[1], Number(w[2]), 0f); break;
		case "turn": TwoFingers(w[1], 0f, Number(w[2])); break;
		case "key": Key(w[1]); break;
		case "tilt": Tilt(Number(w[1])); break;
		case "wait": Wait(Number(w[1])); break;
		case "show": print(Show(rest)); break;
		case "save": print(Save(rest)); break;
		case "gui": Gui(rest); break;
		case "add": Add(w[1]); break;
		default: throw new Exception("commands: tap, hold, drag, pinch, turn, key, tilt, wait, show, save, gui, add");
		}
	}

	static float Number (string s)
	{
		return float.Parse(s, CultureInfo.InvariantCulture);
	}
}
