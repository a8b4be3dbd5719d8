// Stand-in of Unity 4's built-in components and assets, written for this project (not Unity's code). They
// hold the values the scripts set and read; nothing is drawn or heard. An orthographic Camera turns screen
// points into rays; Play on AudioSource, Animation and ParticleSystem sets a playing state that a clip of
// known length ends (Engine steps it).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;
		public float nearClipPlane = 0.3f;
		public Color backgroundColor;

		public static Camera main {
			get { return Engine.cameras.FirstOrDefault(c => c.tag == "MainCamera"); }
		}

		float Aspect {
			get { return (float)Screen.width / Screen.height; }
		}

		/// <summary>
		/// Every camera is treated as orthographic here. Unity projects through a perspective
		/// camera's field of view, which this stub does not model.
		/// </summary>
		public Vector3 ViewportToWorldPoint (Vector3 v)
		{
			Transform t = transform;
			Vector3 local = new Vector3((v.x - 0.5f) * 2f * orthographicSize * Aspect, (v.y - 0.5f) * 2f * orthographicSize, v.z);
			return t.position + t.rotation * local;
		}

		public Ray ScreenPointToRay (Vector3 p)
		{
			Vector3 origin = ViewportToWorldPoint(new Vector3(p.x / Screen.width, p.y / Screen.height, nearClipPlane));
			return new Ray(origin, transform.rotation * Vector3.forward);
		}

		public Vector3 WorldToScreenPoint (Vector3 w)
		{
			Vector3 l = Quaternion.Inverse(transform.rotation) * (w - transform.position);
			return new Vector3((l.x / (2f * orthographicSize * Aspect) + 0.5f) * Screen.width, (l.y / (2f * orthographicSize) + 0.5f) * Screen.height, l.z);
		}
	}

	public class Texture : Object
	{
		public int width = 64;
		public int height = 64;
	}

	public class Texture2D : Texture
	{
		public Texture2D (int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public class Sprite : Object
	{
	}

	public class Mesh : Object
	{
	}

	public class TextAsset : Object
	{
		readonly string content;

		// Stand-in only: Unity fills a TextAsset from a file of the project; the host hands the text in.
		public TextAsset (string content)
		{
			this.content = content;
		}

		public string text {
			get { return content; }
		}
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
		public Vector2 mainTextureOffset;
		internal Dictionary<string, Color> colors = new Dictionary<string, Color>();

		public void SetColor (string property, Color value)
		{
			if (property == "_Color") color = value;
			else colors[property] = value;
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material shared = new Material();
		bool own;

		// Like Unity, the first use of material gives this renderer a copy of its own.
		public Material material {
			get {
				if (!own) {
					shared = (Material)Cloner.CopyAsset(shared);
					shared.colors = new Dictionary<string, Color>(shared.colors);
					own = true;
				}
				return shared;
			}
		}

		internal override void OnCloned ()
		{
			own = false;
		}
	}

	public class SpriteRenderer : Renderer
	{
		public Color color = Color.white;
		public Sprite sprite;
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		// The box this collider fills, in its own object's space.
		internal virtual Vector3 Center {
			get { return Vector3.zero; }
		}

		internal virtual Vector3 Size {
			get { return Vector3.one; }
		}

		public Vector3 ClosestPointOnBounds (Vector3 p)
		{
			Bounds b = Physics.WorldBounds(this);
			return new Vector3(Mathf.Clamp(p.x, b.min.x, b.max.x), Mathf.Clamp(p.y, b.min.y, b.max.y), Mathf.Clamp(p.z, b.min.z, b.max.z));
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		internal override Vector3 Center {
			get { return center; }
		}

		internal override Vector3 Size {
			get { return size; }
		}
	}

	public class CapsuleCollider : Collider
	{
		public float radius = 0.5f;
		public float height = 2f;
		public Vector3 center;

		internal override Vector3 Center {
			get { return center; }
		}

		internal override Vector3 Size {
			get { return new Vector3(radius * 2f, Mathf.Max(height, radius * 2f), radius * 2f); }
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool isKinematic;
		public bool useGravity = true;
		public bool freezeRotation;

		// A mass of 1: the force changes the velocity by force times the frame's time.
		public void AddForce (Vector3 force)
		{
			// Velocity changes at once here, by force times the frame's deltaTime. Unity divides
			// by the body's mass and applies the force in its next physics step.
			velocity += force * Time.deltaTime;
		}
	}

	public struct ContactPoint
	{
		public Vector3 point;
		public Vector3 normal;
	}

	public class Collision
	{
		public GameObject gameObject;
		public Collider collider;
		public ContactPoint[] contacts;
	}

	public struct RaycastHit
	{
		public Collider collider;

		public Transform transform {
			get { return collider == null ? null : collider.transform; }
		}
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1f;
		public float pitch = 1f;
		public bool loop;
		// No clip is loaded here: each plays for a second unless it loops.
		const float clipLength = 1f;
		[NonSerialized] internal float playedFor;
		[NonSerialized] internal bool playing;

		public bool isPlaying {
			get { return playing; }
		}

		public void Play ()
		{
			playing = true;
			playedFor = 0f;
		}

		public void Stop ()
		{
			playing = false;
		}

		internal void Step (float dt)
		{
			playedFor += dt * Mathf.Abs(pitch);
			if (playing && !loop && playedFor >= clipLength) playing = false;
		}
	}

	public class AnimationState
	{
		public float speed = 1f;
		public int layer;
		public WrapMode wrapMode;
		public float length = 1f;
		internal float time;
		internal bool playing;

		/// <summary>
		/// Empty in this stub, where Unity limits the state to animating that transform and, when
		/// recursive, its children.
		/// </summary>
		public void AddMixingTransform (Transform mix, bool recursive)
		{
		}
	}

	public class Animation : Behaviour
	{
		internal Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		// Stand-in only: the host gives each clip the level uses a name and a length.
		public void AddClip (string name, float length)
		{
			states[name] = new AnimationState { length = length };
		}

		/// <summary>
		/// An unknown name gets a new state of length 1 in this stub, where Unity gives null.
		/// </summary>
		public AnimationState this[string name] {
			get {
				AnimationState s;
				if (!states.TryGetValue(name, out s)) states[name] = s = new AnimationState();
				return s;
			}
		}

		public bool isPlaying {
			get { return states.Values.Any(s => s.playing); }
		}

		public bool IsPlaying (string name)
		{
			return this[name].playing;
		}

		public bool Play (string name)
		{
			return Play(name, PlayMode.StopSameLayer);
		}

		/// <summary>
		/// Returns true even for a clip never added, where Unity returns false.
		/// </summary>
		public bool Play (string name, PlayMode mode)
		{
			AnimationState s = this[name];
			foreach (AnimationState other in states.Values) {
				if (mode == PlayMode.StopAll || other.layer == s.layer) other.playing = false;
			}
			s.playing = true;
			s.time = 0f;
			return true;
		}

		public bool Play (string name, AnimationPlayMode mode)
		{
			return mode == AnimationPlayMode.Mix ? Blend(name) : Play(name);
		}

		bool Blend (string name)
		{
			AnimationState s = this[name];
			s.playing = true;
			s.time = 0f;
			return true;
		}

		public void CrossFade (string name)
		{
			Play(name);
		}

		/// <summary>
		/// fadeLength is ignored: the clip switches at once, where Unity fades over that time.
		/// </summary>
		public void CrossFade (string name, float fadeLength, PlayMode mode)
		{
			Play(name, mode);
		}

		public void Stop (string name)
		{
			this[name].playing = false;
		}

		internal void Step (float dt)
		{
			foreach (AnimationState s in states.Values) {
				if (!s.playing) continue;
				s.time += dt * s.speed;
				if (s.wrapMode != WrapMode.Loop && s.wrapMode != WrapMode.PingPong && s.wrapMode != WrapMode.ClampForever && s.time >= s.length) s.playing = false;
			}
		}

		internal override void OnCloned ()
		{
			var copy = new Dictionary<string, AnimationState>();
			foreach (var pair in states) copy[pair.Key] = new AnimationState { length = pair.Value.length, wrapMode = pair.Value.wrapMode, layer = pair.Value.layer, speed = pair.Value.speed };
			states = copy;
		}
	}

	public class Light : Behaviour
	{
		public Color color = Color.white;
		public float intensity = 1f;
		public float range = 10f;
	}

	public class ParticleSystem : Component
	{
		public float emissionRate = 10f;
		public float gravityModifier;
		public float startLifetime = 1f;
		public float startSpeed = 1f;
		public int maxParticles = 1000;
		[NonSerialized] internal bool playing;

		public int particleCount {
			// Jumps to emissionRate times startLifetime on Play (10 × 1 gives 10 at once) and to 0
			// on Stop. Unity builds the count up and lets live particles finish.
			get { return playing ? Mathf.Min(maxParticles, Mathf.CeilToInt(emissionRate * startLifetime)) : 0; }
		}

		public void Play ()
		{
			playing = true;
		}

		public void Stop ()
		{
			playing = false;
		}

		/// <summary>
		/// Empty in this stub, where Unity removes all particles.
		/// </summary>
		public void Clear ()
		{
		}
	}

	public class Cloth : Component
	{
		public bool enabled = true;
	}

	public class InteractiveCloth : Cloth
	{
		public float attachmentResponse = 0.2f;
		public Mesh mesh;
	}
}
