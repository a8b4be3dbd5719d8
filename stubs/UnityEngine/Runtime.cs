// Stand-in of Unity 4's static engine classes, written for this project (not Unity's code): Application,
// Time, Screen, Debug, GUI, Input (set by the host or a test for the next frame; as on a phone a touch
// also raises the mouse events) and the Android bridge AndroidJavaObject / AndroidJavaClass, which calls
// the stand-in class named after the Java class.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Application
	{
		/// <summary>
		/// Always Android in this stub, whatever the host runs on; Unity reports the platform the
		/// player really runs on.
		/// </summary>
		public static RuntimePlatform platform {
			get { return RuntimePlatform.Android; }
		}

		public static int loadedLevel {
			get { return Engine.level; }
		}

		public static string persistentDataPath {
			get { return Engine.dataPath; }
		}

		public static void LoadLevel (int index)
		{
			Engine.pendingLevel = index;
		}

		public static float GetStreamProgressForLevel (int index)
		{
			return 1f;
		}

		public static void Quit ()
		{
			Engine.quit = true;
		}
	}

	public static class Time
	{
		public static float time;
		public static float deltaTime;
		public static float timeScale = 1f;
		public static int frameCount;
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 480 by 800 unless a test assigns them; in Unity these are read-only and give
		/// the device's screen size.
		/// </summary>
		public static int width = 480;
		public static int height = 800;
		public static int sleepTimeout;
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Engine.Print(message == null ? "Null" : message.ToString());
		}
	}

	public static class GUI
	{
		public static bool enabled = true;

		/// <summary>
		/// The rectangle is ignored here: a button returns true once when its text equals the press
		/// the host queued, while Unity needs the click to land inside position.
		/// </summary>
		public static bool Button (Rect position, string text)
		{
			Engine.guiSeen.Add(text);
			if (!enabled || Engine.guiPress != text) return false;
			Engine.guiPress = null;
			return true;
		}

		public static void Label (Rect position, string text)
		{
			Engine.guiSeen.Add(text);
			Engine.guiLabels.Add(text);
		}
	}

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public Vector2 deltaPosition;
		public float deltaTime;
		public TouchPhase phase;
	}

	public static class Input
	{
		internal static List<Touch> touchList = new List<Touch>();
		internal static HashSet<KeyCode> keys = new HashSet<KeyCode>(), keysDown = new HashSet<KeyCode>();
		internal static bool mouseHeld, mouseDown, mouseUp;
		public static Vector3 mousePosition;
		public static Vector3 acceleration;

		public static int touchCount {
			get { return touchList.Count; }
		}

		public static Touch[] touches {
			get { return touchList.ToArray(); }
		}

		public static Touch GetTouch (int index)
		{
			return touchList[index];
		}

		public static bool GetMouseButton (int button)
		{
			return button == 0 && mouseHeld;
		}

		public static bool GetMouseButtonDown (int button)
		{
			return button == 0 && mouseDown;
		}

		public static bool GetMouseButtonUp (int button)
		{
			return button == 0 && mouseUp;
		}

		public static bool GetKey (KeyCode key)
		{
			return keys.Contains(key) || keysDown.Contains(key);
		}

		public static bool GetKeyDown (KeyCode key)
		{
			return keysDown.Contains(key);
		}

		// A phone has no keyboard or joystick axes (the game reads them only off Android).
		public static float GetAxis (string name)
		{
			return 0f;
		}
	}

	public class AndroidJavaObject : IDisposable
	{
		internal object target;
		internal Type javaClass;

		internal AndroidJavaObject ()
		{
		}

		public AndroidJavaObject (string className, params object[] args)
		{
			javaClass = Find(className);
			target = Activator.CreateInstance(javaClass, args);
		}

		internal static Type Find (string className)
		{
			string name = className.Replace('/', '.');
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies()) {
				Type t = a.GetType(name);
				if (t != null) return t;
			}
			throw new Exception("java.lang.ClassNotFoundException: " + className);
		}

		internal static object Invoke (Type type, object target, string method, object[] args)
		{
			args = args ?? new object[0];
			MethodInfo m = type.GetMethods().FirstOrDefault(x => x.Name == method && x.IsStatic == (target == null) && x.GetParameters().Length == args.Length);
			if (m == null) throw new Exception("java.lang.NoSuchMethodError: " + method);
			try {
				return m.Invoke(target, args);
			} catch (TargetInvocationException e) {
				throw e.InnerException;
			}
		}

		static T Result<T> (object value)
		{
			if (typeof(T) == typeof(AndroidJavaObject) && !(value is AndroidJavaObject)) {
				return (T)(object)(value == null ? null : new AndroidJavaObject { target = value, javaClass = value.GetType() });
			}
			return (T)value;
		}

		public void Call (string method, params object[] args)
		{
			Invoke(javaClass, target, method, args);
		}

		public T Call<T> (string method, params object[] args)
		{
			return Result<T>(Invoke(javaClass, target, method, args));
		}

		public T CallStatic<T> (string method, params object[] args)
		{
			return Result<T>(Invoke(javaClass, null, method, args));
		}

		public void Dispose ()
		{
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass (string className)
		{
			javaClass = Find(className);
		}
	}
}
