// Stand-in of Unity 4's GameObject, written for this project (not Unity's code): name, tag, active state,
// components in the order they were added, the Unity 4 shortcut properties, Find and FindGameObjectsWithTag.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		internal bool activeSelf = true;
		internal bool keep;
		internal List<Component> components = new List<Component>();
		Transform ownTransform;

		public GameObject () : this("New Game Object")
		{
		}

		public GameObject (string name)
		{
			this.name = name;
			ownTransform = new Transform();
			Attach(ownTransform);
			Engine.objects.Add(this);
		}

		public Transform transform {
			get { return ownTransform; }
		}

		public bool active {
			get { return activeSelf; }
			set { SetActive(value); }
		}

		public bool activeInHierarchy {
			get {
				Transform p = transform.parent;
				return activeSelf && (p == null || p.gameObject.activeInHierarchy);
			}
		}

		public void SetActive (bool value)
		{
			if (activeSelf == value) return;
			// Deactivating only clears the flag here, whereas Unity also sends OnDisable to the
			// object's enabled scripts; this stub sends nothing on deactivation.
			activeSelf = value;
			if (value && !Engine.building) Engine.AwakeTree(this);
		}

		internal void Attach (Component c)
		{
			c.gameObject = this;
			components.Add(c);
		}

		public Component AddComponent (Type type)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			Engine.GiveDefaults(c);
			Attach(c);
			if (!Engine.building && activeInHierarchy) Engine.Awake(c);
			return c;
		}

		public T AddComponent<T> () where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component GetComponent (Type type)
		{
			foreach (Component c in components) {
				if (!c.destroyed && type.IsInstanceOfType(c)) return c;
			}
			return null;
		}

		public T GetComponent<T> () where T : Component
		{
			return (T)GetComponent(typeof(T));
		}

		public Component GetComponent (string type)
		{
			foreach (Component c in components) {
				if (!c.destroyed && c.GetType().Name == type) return c;
			}
			return null;
		}

		public Component[] GetComponents (Type type)
		{
			return components.Where(c => !c.destroyed && type.IsInstanceOfType(c)).ToArray();
		}

		public T[] GetComponents<T> () where T : Component
		{
			return components.OfType<T>().Where(c => !c.destroyed).ToArray();
		}

		public Component[] GetComponentsInChildren (Type type)
		{
			var found = new List<Component>();
			Collect(this, type, found);
			return found.ToArray();
		}

		static void Collect (GameObject go, Type type, List<Component> found)
		{
			if (!go.activeInHierarchy) return;
			found.AddRange(go.GetComponents(type));
			foreach (Transform child in go.transform.children) Collect(child.gameObject, type, found);
		}

		public Renderer renderer {
			get { return GetComponent<Renderer>(); }
		}

		public Rigidbody rigidbody {
			get { return GetComponent<Rigidbody>(); }
		}

		public Animation animation {
			get { return GetComponent<Animation>(); }
		}

		public AudioSource audio {
			get { return GetComponent<AudioSource>(); }
		}

		public Collider collider {
			get { return GetComponent<Collider>(); }
		}

		public ParticleSystem particleSystem {
			get { return GetComponent<ParticleSystem>(); }
		}

		public static GameObject Find (string name)
		{
			// Only the exact name of an active object matches here, whereas Unity's Find also
			// accepts a path such as "Parent/Child" and walks the hierarchy.
			return Engine.objects.FirstOrDefault(g => !g.destroyed && g.name == name && g.activeInHierarchy);
		}

		public static GameObject[] FindGameObjectsWithTag (string tag)
		{
			// A tag that no object carries gives an empty array here, whether or not the tag is
			// defined, unlike Unity, which throws a UnityException for an undefined tag.
			return Engine.objects.Where(g => !g.destroyed && g.tag == tag && g.activeInHierarchy).ToArray();
		}
	}
}
