// Stand-in of Unity 4's UnityEngine.Object, written for this project (not Unity's code): names, Unity's
// "destroyed equals null" rule, Instantiate (deep copy of a hierarchy), Destroy at the end of the frame
// and DontDestroyOnLoad.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objectName = "";

		public virtual string name {
			get { return objectName; }
			set { objectName = value; }
		}

		static bool IsNull (Object o)
		{
			return (object)o == null || o.destroyed;
		}

		public static bool operator == (Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}

		public static bool operator != (Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool (Object o)
		{
			return !IsNull(o);
		}

		public override bool Equals (object o)
		{
			return o is Object ? this == (Object)o : (o == null && IsNull(this));
		}

		public override int GetHashCode ()
		{
			return base.GetHashCode();
		}

		public override string ToString ()
		{
			return name + " (" + GetType().Name + ")";
		}

		public static void Destroy (Object o)
		{
			// Destroying any other Object, such as a material, takes effect at once here, whereas
			// Unity delays all destruction to the end of the frame. A Transform is queued like any
			// other component, whereas Unity refuses to destroy a Transform and logs an error.
			if (o is GameObject || o is Component) Engine.pendingDestroy.Add(o);
			else if (o != null) o.destroyed = true;
		}

		public static void DontDestroyOnLoad (Object o)
		{
			GameObject go = o is Component ? ((Component)o).gameObject : o as GameObject;
			// An Object that is neither a GameObject nor a Component is silently ignored here,
			// whereas Unity also keeps such objects, such as assets, across scene loads.
			if (go != null) go.transform.root.gameObject.keep = true;
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			Object copy = Instantiate(original);
			GameObject go = copy is Component ? ((Component)copy).gameObject : copy as GameObject;
			if (go != null) {
				go.transform.position = position;
				go.transform.rotation = rotation;
			}
			return copy;
		}

		public static Object Instantiate (Object original)
		{
			GameObject source = original is Component ? ((Component)original).gameObject : original as GameObject;
			// A null original reaches CopyAsset and fails there with a NullReferenceException,
			// whereas Unity throws an ArgumentException for a null original. An asset copy also
			// keeps the original's name, whereas Unity appends "(Clone)".
			if (source == null) return Cloner.CopyAsset(original);
			var map = new Dictionary<Object, Object>();
			GameObject copy = Cloner.CopyTree(source, null, map);
			copy.name = source.name + "(Clone)";
			foreach (var pair in map) {
				if (pair.Key is Component && !(pair.Key is Transform)) Cloner.CopyFields(pair.Key, pair.Value, map);
			}
			Engine.AwakeTree(copy);
			return original is Component ? map[original] : copy;
		}
	}

	// Copies a hierarchy for Instantiate, as Unity's serializer does: the game's scripts keep the
	// public fields that Unity serializes (not [NonSerialized]); references to objects
	// inside the copied hierarchy point at the copies.
	static class Cloner
	{
		const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		internal static GameObject CopyTree (GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			var go = new GameObject(source.name);
			go.tag = source.tag;
			go.activeSelf = source.activeSelf;
			map[source] = go;
			map[source.transform] = go.transform;
			if (parent != null) go.transform.SetParentRaw(parent);
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localRotation = source.transform.localRotation;
			go.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components) {
				if (c is Transform || c.destroyed) continue;
				var copy = (Component)Activator.CreateInstance(c.GetType(), true);
				go.Attach(copy);
				map[c] = copy;
			}
			foreach (Transform child in source.transform.children.ToArray()) {
				if (!child.destroyed) CopyTree(child.gameObject, go.transform, map);
			}
			return go;
		}

		static bool Serialized (FieldInfo f)
		{
			if (f.IsStatic || f.IsInitOnly || f.IsNotSerialized) return false;
			// A private field of a script in the Game assembly is never copied, even when marked
			// [SerializeField], which Unity's serializer does copy.
			return f.IsPublic || f.DeclaringType.Assembly.GetName().Name != "Game";
		}

		internal static void CopyFields (object from, object to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != null && t != typeof(Component) && t != typeof(object); t = t.BaseType) {
				foreach (FieldInfo f in t.GetFields(All | BindingFlags.DeclaredOnly)) {
					if (!Serialized(f)) continue;
					f.SetValue(to, Remap(f.GetValue(from), map));
				}
			}
			var c = to as Component;
			if (c != null) c.OnCloned();
		}

		static object Remap (object v, Dictionary<Object, Object> map)
		{
			if (v == null) return null;
			var o = v as Object;
			if (o != null) {
				Object mapped;
				return map.TryGetValue(o, out mapped) ? mapped : o;
			}
			Type t = v.GetType();
			if (t.IsArray) {
				var a = (System.Array)v;
				var copy = System.Array.CreateInstance(t.GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) copy.SetValue(Remap(a.GetValue(i), map), i);
				return copy;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) {
				var list = (IList)Activator.CreateInstance(t);
				foreach (object item in (IList)v) list.Add(Remap(item, map));
				return list;
			}
			if (t.Assembly.GetName().Name == "Game" && t.IsClass && t != typeof(string) && t.IsDefined(typeof(SerializableAttribute), false) && !typeof(Delegate).IsAssignableFrom(t)) {
				object copy = Activator.CreateInstance(t, true);
				CopyFields(v, copy, map);
				return copy;
			}
			return v;
		}

		internal static Object CopyAsset (Object original)
		{
			var copy = (Object)Activator.CreateInstance(original.GetType(), true);
			for (Type t = original.GetType(); t != null && t != typeof(object); t = t.BaseType) {
				foreach (FieldInfo f in t.GetFields(All | BindingFlags.DeclaredOnly)) {
					if (!f.IsInitOnly) f.SetValue(copy, f.GetValue(original));
				}
			}
			copy.destroyed = false;
			return copy;
		}
	}
}
