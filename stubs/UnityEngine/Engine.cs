// NOT part of Unity's API: the small stand-in-only driver of this engine stand-in. The host (and the tests)
// register the level builder, load a level, step frames, feed input and read what the game printed.
// One frame: the services' stand-in answers that are due, Start for new behaviours, physics, Update,
// LateUpdate, OnGUI, destroys, then a pending LoadLevel (which destroys every object not kept with
// DontDestroyOnLoad and builds the next level).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float frameTime = 1f / 60f;
		public static Action<int> levelBuilder;
		public static Action<string> output;
		public static List<string> log = new List<string>();
		public static string dataPath = "";
		public static bool quit;
		public static string guiPress;
		// What the last frame's OnGUI drew: button texts, and label texts.
		public static List<string> guiSeen = new List<string>();
		public static List<string> guiLabels = new List<string>();
		internal static List<GameObject> objects = new List<GameObject>();
		// Answers of the outside services' stand-ins, each run at the start of its frame.
		static List<KeyValuePair<int, Action>> later = new List<KeyValuePair<int, Action>>();
		internal static List<Object> pendingDestroy = new List<Object>();
		internal static int level;
		internal static int pendingLevel = -1;
		internal static bool building;
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		public static IEnumerable<GameObject> all {
			get { return objects.Where(g => !g.destroyed); }
		}

		public static IEnumerable<Camera> cameras {
			get { return Live<Camera>().Where(c => c.enabled && c.gameObject.activeInHierarchy); }
		}

		internal static IEnumerable<T> Live<T> () where T : Component
		{
			return objects.Where(g => !g.destroyed).SelectMany(g => g.components.OfType<T>()).Where(c => !c.destroyed);
		}

		public static void Print (string line)
		{
			log.Add(line);
			if (output != null) output(line);
		}

		public static void Reset ()
		{
			foreach (GameObject g in objects) Kill(g);
			objects.Clear();
			pendingDestroy.Clear();
			log.Clear();
			guiSeen.Clear();
			guiLabels.Clear();
			later.Clear();
			guiPress = null;
			quit = false;
			level = 0;
			pendingLevel = -1;
			Time.time = 0f;
			Time.deltaTime = 0f;
			Time.timeScale = 1f;
			Time.frameCount = 0;
			Physics.Reset();
			Input.touchList.Clear();
			Input.keys.Clear();
			Input.keysDown.Clear();
			Input.mouseHeld = Input.mouseDown = Input.mouseUp = false;
			Input.acceleration = Vector3.zero;
			GUI.enabled = true;
		}

		// Loads a level at once, as Unity does with the first level at start.
		public static void LoadLevel (int index)
		{
			foreach (GameObject g in objects.ToList()) {
				if (!g.destroyed && !g.transform.root.gameObject.keep) Kill(g);
			}
			objects.RemoveAll(g => g.destroyed);
			level = index;
			Print("level " + index + " loaded");
			int before = objects.Count;
			building = true;
			try {
				levelBuilder(index);
			} finally {
				building = false;
			}
			foreach (GameObject g in objects.Skip(before).ToList()) {
				if (g.transform.parent == null) AwakeTree(g);
			}
		}

		// Stand-in only: what Unity's loader gives a new component's null public fields.
		internal static void GiveDefaults (object target)
		{
			foreach (FieldInfo f in target.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public)) {
				if (f.IsInitOnly || f.IsNotSerialized || f.GetValue(target) != null) continue;
				Type t = f.FieldType;
				if (t == typeof(string)) f.SetValue(target, "");
				else if (t.IsArray) f.SetValue(target, System.Array.CreateInstance(t.GetElementType(), 0));
				else if (t.IsClass && !typeof(Object).IsAssignableFrom(t) && t.IsDefined(typeof(SerializableAttribute), false) && t.GetConstructor(Type.EmptyTypes) != null && !typeof(Delegate).IsAssignableFrom(t) && t.Assembly == target.GetType().Assembly) {
					object value = Activator.CreateInstance(t);
					f.SetValue(target, value);
					GiveDefaults(value);
				}
			}
		}

		internal static void AwakeTree (GameObject g)
		{
			if (g.destroyed || !g.activeInHierarchy) return;
			foreach (Component c in g.components.ToList()) Awake(c);
			foreach (Transform child in g.transform.children.ToList()) AwakeTree(child.gameObject);
		}

		internal static void Awake (Component c)
		{
			var b = c as MonoBehaviour;
			if (b == null || b.awoken || b.destroyed) return;
			b.awoken = true;
			Call(b, "Awake");
		}

		static bool Runs (MonoBehaviour b)
		{
			return !b.destroyed && b.enabled && b.awoken && b.gameObject.activeInHierarchy;
		}

		// Stand-in only: a service's stand-in answers after that many frames (counted whatever the
		// time scale), as a server's answer arrives some time after the call.
		public static void Later (int frames, Action answer)
		{
			later.Add(new KeyValuePair<int, Action>(Time.frameCount + frames, answer));
		}

		public static void Step ()
		{
			Time.frameCount++;
			foreach (KeyValuePair<int, Action> due in later.Where(a => a.Key <= Time.frameCount).ToList()) {
				later.Remove(due);
				try {
					due.Value();
				} catch (Exception e) {
					Print(e.GetType().Name + ": " + e.Message + " (answer)\n" + e.StackTrace);
				}
			}
			Time.deltaTime = frameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			Input.mousePosition = Input.touchList.Count > 0 ? (Vector3)Input.touchList[0].position : Input.mousePosition;
			List<MonoBehaviour> behaviours = Live<MonoBehaviour>().ToList();
			foreach (MonoBehaviour b in behaviours) {
				if (Runs(b) && !b.started) {
					b.started = true;
					Call(b, "Start");
				}
			}
			Physics.Step(Time.deltaTime);
			guiSeen.Clear();
			guiLabels.Clear();
			foreach (string m in new[] { "Update", "LateUpdate", "OnGUI" }) {
				foreach (MonoBehaviour b in behaviours) {
					if (Runs(b) && b.started) Call(b, m);
				}
			}
			foreach (Animation a in Live<Animation>()) a.Step(Time.deltaTime);
			foreach (AudioSource s in Live<AudioSource>()) s.Step(frameTime);
			foreach (Object o in pendingDestroy.ToList()) Kill(o);
			pendingDestroy.Clear();
			objects.RemoveAll(g => g.destroyed);
			NextInput();
			if (quit) {
				foreach (MonoBehaviour b in Live<MonoBehaviour>().ToList()) Call(b, "OnApplicationQuit");
			} else if (pendingLevel >= 0) {
				int next = pendingLevel;
				pendingLevel = -1;
				LoadLevel(next);
			}
		}

		static void Kill (Object o)
		{
			var c = o as Component;
			if (c != null) {
				if (c is Transform) return;
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				return;
			}
			var g = o as GameObject;
			if (g == null || g.destroyed) return;
			foreach (Transform child in g.transform.children.ToList()) Kill(child.gameObject);
			g.destroyed = true;
			foreach (Component part in g.components) part.destroyed = true;
			g.transform.SetParentRaw(null);
		}

		// Sends a message to every script of the object, as SendMessage does for the engine's own events.
		internal static void Send (GameObject g, string message, object argument)
		{
			foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList()) {
				if (Runs(b)) Call(b, message, argument);
			}
		}

		static void Call (MonoBehaviour b, string name, params object[] args)
		{
			Type type = b.GetType();
			MethodInfo m;
			if (!methods.TryGetValue((type, name), out m)) {
				m = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, args.Select(a => a.GetType()).ToArray(), null);
				if (m == null && args.Length == 1) m = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
				methods[(type, name)] = m;
			}
			if (m == null) return;
			try {
				m.Invoke(b, m.GetParameters().Length == 0 ? null : args);
			} catch (TargetInvocationException e) {
				Print(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " (" + type.Name + "." + name + ")\n" + e.InnerException.StackTrace);
			}
		}

		// Input for the next frame. A touch of finger 0 also raises the mouse events.
		public static void Touch (int finger, Vector2 position, TouchPhase phase)
		{
			int i = Input.touchList.FindIndex(t => t.fingerId == finger);
			Vector2 last = i >= 0 ? Input.touchList[i].position : position;
			var touch = new Touch { fingerId = finger, position = position, deltaPosition = position - last, deltaTime = frameTime, phase = phase };
			if (i >= 0) Input.touchList[i] = touch;
			else Input.touchList.Add(touch);
			if (finger != 0) return;
			Input.mousePosition = position;
			if (phase == TouchPhase.Began) Input.mouseDown = Input.mouseHeld = true;
			if (phase == TouchPhase.Ended) {
				Input.mouseUp = true;
				Input.mouseHeld = false;
			}
		}

		public static void Key (KeyCode key, bool down)
		{
			if (down) Input.keysDown.Add(key);
			else Input.keys.Remove(key);
		}

		static void NextInput ()
		{
			Input.touchList.RemoveAll(t => t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled);
			for (int i = 0; i < Input.touchList.Count; i++) {
				Touch t = Input.touchList[i];
				t.phase = TouchPhase.Stationary;
				t.deltaPosition = Vector2.zero;
				Input.touchList[i] = t;
			}
			Input.mouseDown = Input.mouseUp = false;
			Input.keys.UnionWith(Input.keysDown);
			Input.keysDown.Clear();
		}
	}
}
