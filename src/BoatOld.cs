/*
 * Single-gun firing logic like Boat's. Update sways the gun toward random angles. After a shot it
 * eases recoil back and fades smoke and muzzle light; otherwise it re-rolls a 0–99 chance every
 * callRandTime seconds and fires when the roll is below firePassble. It has no ball and no stage
 * check, and Update does not move it. handDown lowers it toward a kill height using values
 * gathered by screenSize. The collision handlers break platforms and notify the player's
 * CharacterControl.
 */
using System;
using UnityEngine;

[Serializable]
public class BoatOld : MonoBehaviour
{
	public Camera cameraObj;
	public Camera GuiCameraObj;
	public GameObject sound;
	public GameObject gun;
	public GameObject handCollide;
	public Vector3 handCollideSartPos;
	public GameObject[] platform;
	public GameObject player;
	public GameObject hand;
	public float handWeight;
	public float handStopHeigh;
	public float moveSpeed;
	public float sliderSpped;
	public float killSpeed;
	public float killHeigh;
	public GameObject fireParticle;
	public GameObject collideHead;
	public Vector3 startPos;
	public Vector2 rotRange;
	public float rotSen;
	private Vector2 damp;
	private Vector3 viewportLD;
	private Vector3 viewportRU;
	private float viewportHeigh;
	private float viewportWeigh;
	private float upperLimit;
	private float lowerLimit;
	private float rightLimit;
	private float leftLimit;
	private float randomGoal;
	private float idleTimer;
	private float idleCounter;
	private float idleRandomTimer;
	private float moveDir;
	public bool fall;
	public bool shake;
	private bool fallPrep;
	public float callRandTime;
	private GameObject collidePlatform;
	private bool collide;
	public ParticleSystem smokeParticle;
	public float fireBackDis;
	private Vector3 gunStartPos;
	public Light fireLight;
	private float defLightIns;
	public float lightChangeSpeed;
	private float fireStartTime;
	public int firePassble;
	private float randTime;
	private int rand;
	private AudioSource fireSound;
	private Vector3 offest;
	public float gunReturnSpeed;
	public float rotSpeed;
	public Vector2 rotRangeX;
	public Vector2 rotRangeY;
	public Vector2 rotRangeZ;
	private Vector3 randRot;

	public virtual void Awake()
	{
	}

	public virtual void Start()
	{
		// lightReset restores this intensity after each shot.
		this.defLightIns = this.fireLight.intensity;
		// The initial roll can fire on the first frame.
		this.rand = UnityEngine.Random.Range(0, 100);
		this.smokeParticle.active = false;
		this.fireLight.active = false;
		this.gunStartPos = this.gun.transform.localPosition;
		var _sounds = this.sound.GetComponents(typeof(AudioSource));
		// Uses the same AudioSource index as Boat's fire sound.
		this.fireSound = (AudioSource)_sounds[21];
		this.offest = this.gun.transform.localEulerAngles;
	}

	public virtual void Update()
	{
		rotation();
		// Smoke marks the firing phase, and the gun cannot fire again until the smoke turns off
		// after twice its start lifetime.
		if (this.smokeParticle.active)
		{
			var _pos = this.gun.transform.localPosition;
			_pos.z = Mathf.Lerp(this.gun.transform.localPosition.z, this.gunStartPos.z, Time.deltaTime * this.gunReturnSpeed);
			this.gun.transform.localPosition = _pos;
			if (!(Time.time - this.fireStartTime < this.smokeParticle.startLifetime * 2))
			{
				this.smokeParticle.active = false;
			}

			this.fireLight.active = true;
			this.fireLight.intensity = this.fireLight.intensity - Time.deltaTime * this.lightChangeSpeed;
			if (!(this.fireLight.intensity > 0))
			{
				this.fireLight.active = false;
			}
		}
		else
		{
			// A roll below firePassble persists until the next re-roll. handDown sets rand to
			// firePassble + 1, which blocks firing until that re-roll.
			if (!(Time.time - this.randTime <= this.callRandTime))
			{
				this.randTime = Time.time;
				this.rand = UnityEngine.Random.Range(0, 100);
			}

			if (this.rand < this.firePassble)
			{
				fire();
			}
		}
	}

	public virtual void fire()
	{
		// lightReset leaves the light off at full intensity; Update switches it on and fades it.
		var _pos = this.gun.transform.localPosition;
		_pos.z = this.gun.transform.localPosition.z + this.fireBackDis;
		this.gun.transform.localPosition = _pos;
		this.smokeParticle.active = true;
		this.fireStartTime = Time.time;
		this.fireSound.Play();
		lightReset();
	}

	public virtual void rotation()
	{
		// As in Boat, this compares against the gun's x angle.
		if (!(this.randRot.x * 0.9F > this.gun.transform.localEulerAngles.x + this.offest.x))
		{
			// The new target's components are each drawn within their own rotRange, and the slerp
			// moves toward start angles plus target.
			this.randRot = new Vector3(UnityEngine.Random.Range(this.rotRangeX.x, this.rotRangeX.y), UnityEngine.Random.Range(this.rotRangeY.x, this.rotRangeY.y), UnityEngine.Random.Range(this.rotRangeZ.x, this.rotRangeZ.y));
		}

		this.gun.transform.localRotation = UnityEngine.Quaternion.Slerp(this.gun.transform.localRotation, UnityEngine.Quaternion.Euler(this.offest.x + this.randRot.x, this.offest.y + this.randRot.y, this.offest.z + this.randRot.z), UnityEngine.Time.deltaTime * this.rotSpeed);
	}

	public virtual void handDown()
	{
		// Target and stop test both use killHeigh of the height above the bottom.
		if (!(UnityEngine.Mathf.Abs(this.lowerLimit + this.viewportHeigh * this.killHeigh - this.transform.position.y) < 1))
		{
			var _pos = this.transform.position;
			// SmoothDamp uses killSpeed as the smoothing time. With bottom -10, height 20 and
			// killHeigh 0.25, the target is y -5.
			_pos.y = Mathf.SmoothDamp(this.transform.position.y, this.lowerLimit + this.viewportHeigh * this.killHeigh, ref this.damp.y, this.killSpeed);
			this.transform.position = _pos;
		}
		else
		{
			// On arrival the hand collider returns to handCollideSartPos and is enabled.
			this.fall = false;
			this.fallPrep = false;
			this.handCollide.transform.localPosition = this.handCollideSartPos;
			this.handCollide.active = true;
			this.rand = this.firePassble + 1;
		}

		// A new horizontal goal is picked on every call, whether or not the target was reached.
		this.randomGoal = UnityEngine.Random.Range(this.leftLimit, this.rightLimit);
	}

	public virtual void screenSize()
	{
		// handDown depends on the lowerLimit and viewportHeigh copied here.
		this.viewportHeigh = ((CharacterControl)this.player.GetComponent(typeof(CharacterControl))).viewportHeigh;
		this.viewportWeigh = ((CharacterControl)this.player.GetComponent(typeof(CharacterControl))).viewportWeigh;
		this.upperLimit = ((CharacterControl)this.player.GetComponent(typeof(CharacterControl))).viewportRU.y;
		this.lowerLimit = ((CharacterControl)this.player.GetComponent(typeof(CharacterControl))).viewportLD.y;
	}

	public virtual void shakeHande()
	{
		// Crossfades over 0.2 seconds and stops all other animations on the hand.
		hand.animation.CrossFade("ShakeHand2", 0.2F, UnityEngine.PlayMode.StopAll);
	}

	public virtual void lightReset()
	{
		this.fireLight.active = false;
		this.fireLight.intensity = this.defLightIns;
	}

	public virtual void reset()
	{
		// Does not touch rand, so a pending low roll can still fire.
		this.gun.transform.localPosition = this.gunStartPos;
		lightReset();
		this.smokeParticle.active = false;
	}

	public virtual void OnCollisionEnter(UnityEngine.Collision collision)
	{
		// The hit object is the collider's parent, or null if it has none.
		GameObject go = null;
		{
			var parent = collision.collider.transform.parent;
			if (System.Object.ReferenceEquals(parent, null) == false)
			{
				go = parent.gameObject;
			}
			else
			{
				go = null;
			}
		}

		if (go == this.player)
		{
			this.collideHead.active = false;
			this.collide = true;
			this.fall = false;
			this.fallPrep = false;
			this.handCollide.transform.localPosition = this.handCollideSartPos;
			this.handCollide.active = true;
			foreach (ContactPoint contact in collision.contacts)
			{
				// Contacts whose normal y is at least 0.9 trigger handAttack and break
				// collidePlatform; other contacts shake the hand.
				if (!(contact.normal.y < 0.9F))
				{
					((CharacterControl)this.player.GetComponent(typeof(CharacterControl))).handAttack();
					((PlatformControl)this.collidePlatform.GetComponent(typeof(PlatformControl))).broken();
				}
				else
				{
					shakeHande();
				}
			}
		}

		try
		{
			((PlatformControl)go.GetComponent(typeof(PlatformControl))).broken();
			if (this.collidePlatform == go)
			{
				((CharacterControl)this.player.GetComponent(typeof(CharacterControl))).playerState.broken = true;
			}
		}
		catch (Exception)
		{
		}
	}

	public virtual void OnCollisionExit(UnityEngine.Collision collisionInfo)
	{
		// Clears collide on exit from any object.
		this.collide = false;
	}
}
