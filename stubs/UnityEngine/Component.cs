// Stand-in of Unity 4's Component, Behaviour, MonoBehaviour and Transform, written for this project (not
// Unity's code). Transform keeps a parent chain with position, rotation and scale.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Component : Object
	{
		[NonSerialized] internal GameObject owner;

		public GameObject gameObject {
			get { return owner; }
			internal set { owner = value; }
		}

		public Transform transform {
			get { return owner.transform; }
		}

		public override string name {
			get { return owner.name; }
			set { owner.name = value; }
		}

		public string tag {
			get { return owner.tag; }
			set { owner.tag = value; }
		}

		public bool active {
			get { return owner.active; }
			set { owner.active = value; }
		}

		internal virtual void OnCloned ()
		{
		}

		public Component GetComponent (Type type)
		{
			return owner.GetComponent(type);
		}

		public T GetComponent<T> () where T : Component
		{
			return owner.GetComponent<T>();
		}

		public Component GetComponent (string type)
		{
			return owner.GetComponent(type);
		}

		public Component[] GetComponents (Type type)
		{
			return owner.GetComponents(type);
		}

		public Component[] GetComponentsInChildren (Type type)
		{
			return owner.GetComponentsInChildren(type);
		}

		public Renderer renderer {
			get { return owner.renderer; }
		}

		public Rigidbody rigidbody {
			get { return owner.rigidbody; }
		}

		public Animation animation {
			get { return owner.animation; }
		}

		public AudioSource audio {
			get { return owner.audio; }
		}

		public Collider collider {
			get { return owner.collider; }
		}
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field in this stub: changing it calls no OnEnable or OnDisable, unlike Unity's
		/// enabled property, which does.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool awoken;
		[NonSerialized] internal bool started;

		public static void print (object message)
		{
			Debug.Log(message);
		}
	}

	public class Transform : Component
	{
		[NonSerialized] internal Transform parentTransform;
		[NonSerialized] internal List<Transform> children = new List<Transform>();
		Vector3 localPos;
		Quaternion localRot = Quaternion.identity;
		Vector3 localScl = Vector3.one;
		Vector3 eulerHint;
		Quaternion hintFor = Quaternion.identity;

		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				Vector3 s = lossyScale;
				SetParentRaw(value);
				position = p;
				rotation = r;
				Vector3 ps = value == null ? Vector3.one : value.lossyScale;
				localScale = new Vector3(Div(s.x, ps.x), Div(s.y, ps.y), Div(s.z, ps.z));
			}
		}

		static float Div (float a, float b)
		{
			return b == 0 ? a : a / b;
		}

		internal void SetParentRaw (Transform value)
		{
			if (parentTransform != null) parentTransform.children.Remove(this);
			parentTransform = value;
			if (value != null) value.children.Add(this);
		}

		public Transform root {
			get { return parentTransform == null ? this : parentTransform.root; }
		}

		public Vector3 localPosition {
			get { return localPos; }
			set { localPos = value; }
		}

		public Quaternion localRotation {
			get { return localRot; }
			set { localRot = value; }
		}

		public Vector3 localScale {
			get { return localScl; }
			set { localScl = value; }
		}

		public Vector3 localEulerAngles {
			get { return hintFor.Equals(localRot) ? eulerHint : localRot.eulerAngles; }
			set {
				localRot = Quaternion.Euler(value);
				eulerHint = value;
				hintFor = localRot;
			}
		}

		public Vector3 position {
			get { return parentTransform == null ? localPos : parentTransform.TransformPoint(localPos); }
			set { localPos = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
		}

		public Quaternion rotation {
			get { return parentTransform == null ? localRot : parentTransform.rotation * localRot; }
			set { localRot = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		public Vector3 eulerAngles {
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		public Vector3 lossyScale {
			get { return parentTransform == null ? localScl : Vector3.Scale(parentTransform.lossyScale, localScl); }
		}

		public Vector3 TransformPoint (Vector3 p)
		{
			return position + rotation * Vector3.Scale(lossyScale, p);
		}

		public Vector3 InverseTransformPoint (Vector3 p)
		{
			Vector3 s = lossyScale;
			Vector3 l = Quaternion.Inverse(rotation) * (p - position);
			return new Vector3(Div(l.x, s.x), Div(l.y, s.y), Div(l.z, s.z));
		}

		public int childCount {
			get { return children.Count; }
		}

		public int GetChildCount ()
		{
			return children.Count;
		}

		public Transform GetChild (int index)
		{
			// An index out of range throws the list's ArgumentOutOfRangeException in this stub,
			// where Unity throws a UnityException.
			return children[index];
		}

		public void LookAt (Transform target)
		{
			rotation = Quaternion.LookRotation(target.position - position);
		}
	}
}
