// Helpers for the level builders: named blank placeholders with the components the scripts use. Missing
// art is a blank texture; buttons are small boxes laid out on a grid in front of the level's touch camera,
// so each one can be touched.
using System;
using System.Reflection;
using UnityEngine;

public static class Scene
{
	static int slot;
	static Vector3 centre;

	// The camera the level's scripts raycast touches with; buttons made after it sit in its view.
	public static Camera TouchCamera (string name, Vector3 at)
	{
		GameObject g = Obj(name);
		g.transform.position = at + new Vector3(0f, 0f, -10f);
		Camera cam = g.AddComponent<Camera>();
		centre = at;
		slot = 0;
		return cam;
	}

	public static GameObject Obj (string name, GameObject parent = null)
	{
		var g = new GameObject(name);
		if (parent != null) g.transform.parent = parent.transform;
		return g;
	}

	// A touchable placeholder: a box collider and a sprite renderer on the next free place of the grid.
	public static GameObject Button (string name, GameObject parent = null)
	{
		GameObject g = Obj(name);
		g.transform.position = centre + new Vector3(-2.1f + slot % 8 * 0.6f, 4.2f - slot / 8 % 20 * 0.44f, 0f);
		g.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
		slot++;
		if (parent != null) g.transform.parent = parent.transform;
		g.AddComponent<BoxCollider>();
		g.AddComponent<SpriteRenderer>();
		return g;
	}

	public static GameObject Sound (string name, int count)
	{
		GameObject g = Obj(name);
		for (int i = 0; i < count; i++) g.AddComponent<AudioSource>();
		return g;
	}

	public static UILabel Label (string name, GameObject parent = null)
	{
		return Obj(name, parent).AddComponent<UILabel>();
	}

	public static Texture2D Texture (string name)
	{
		return new Texture2D(4, 4) { name = name };
	}

	public static Texture[] Textures (string prefix, int count)
	{
		var list = new Texture[count];
		for (int i = 0; i < count; i++) list[i] = Texture(prefix + i);
		return list;
	}

	public static GameObject[] Buttons (string prefix, int count, GameObject parent = null)
	{
		var list = new GameObject[count];
		for (int i = 0; i < count; i++) list[i] = Button(prefix + i, parent);
		return list;
	}

	// Gives each null public field a placeholder named after it: a touchable object for a GameObject,
	// the component on a new touchable object for a component, a blank texture or sprite for art.
	public static void Wire (Component script)
	{
		foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public)) {
			if (f.IsNotSerialized) continue;
			object v = f.GetValue(script);
			if (v != null && !(v is UnityEngine.Object && !(UnityEngine.Object)v)) continue;
			Type t = f.FieldType;
			if (t == typeof(GameObject)) f.SetValue(script, Button(f.Name));
			else if (t == typeof(Camera)) f.SetValue(script, Obj(f.Name).AddComponent<Camera>());
			else if (typeof(Component).IsAssignableFrom(t)) f.SetValue(script, Button(f.Name).AddComponent(t));
			else if (typeof(UnityEngine.Texture).IsAssignableFrom(t)) f.SetValue(script, Texture(f.Name));
			else if (t == typeof(Sprite)) f.SetValue(script, new Sprite { name = f.Name });
		}
	}

	public static void Set (object target, string field, object value)
	{
		FieldInfo f = target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		if (f == null) throw new Exception(target.GetType().Name + " has no field " + field);
		f.SetValue(target, value);
	}
}
