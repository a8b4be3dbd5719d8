/*
 * Controls one cannonball fired by Boat. When idle it is parked below the screen; replace drops it
 * from above the top edge, it falls under its Rigidbody, and it is parked again after a collision
 * or after falling a screen-height below the bottom. A Warning is shown while the ball is above
 * view, and a falling sound plays as it approaches. Hitting the player calls
 * CharacterControl.ballAttack; other hits while fire is set play a platform sound and spawn
 * particles. The fire flag links it to Boat: Boat sets it after replace and this class clears it
 * on landing.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class BoatBall : MonoBehaviour
{
	public Camera cameraObj;
	public Camera GuiCameraObj;
	public GameObject sound;
	public Vector3 ballCollideSartPos;
	public GameObject[] platform;
	public GameObject player;
	public Vector2 ballSize;
	private Vector3 viewportLD;
	private Vector3 viewportRU;
	private float upperLimit;
	private float lowerLimit;
	private float rightLimit;
	private float leftLimit;
	public float attackVelocity;
	public bool ballAttach;
	public bool fire;
	private AudioSource hitPlayer;
	private AudioSource hitPlatform;
	private AudioSource ballFall;
	[HideInInspector]
	public float platformEff;
	private bool collide;
	public GameObject particleObj;
	private float fallSpeed;
	public float maxfallSpeed;
	private UnityScript.Lang.Array delObj;

	public virtual void Start()
	{
		this.viewportLD = this.GuiCameraObj.ViewportToWorldPoint(new Vector3(0f, 0f, this.GuiCameraObj.nearClipPlane));
		this.viewportRU = this.GuiCameraObj.ViewportToWorldPoint(new Vector3(1f, 1f, this.GuiCameraObj.nearClipPlane));
		this.upperLimit = this.viewportRU.y;
		this.lowerLimit = this.viewportLD.y;
		// The x limits are inset by the full ballSize.x, so drop positions keep the ball that far
		// from each edge.
		this.rightLimit = this.viewportRU.x - this.ballSize.x;
		this.leftLimit = this.viewportLD.x + this.ballSize.x;
		((Warning)this.transform.GetComponent(typeof(Warning))).hide();
		// As in Boat, the ball destroys itself outside stage 2.
		if (((CameraDown)this.cameraObj.GetComponent(typeof(CameraDown))).stage != 2)
		{
			UnityEngine.Object.Destroy(this.transform.gameObject);
		}

		var _sounds = this.sound.GetComponents(typeof(AudioSource));
		// Three AudioSources are taken by fixed index from the shared sound object, which needs at
		// least 21 entries in that order.
		this.hitPlayer = (AudioSource)_sounds[18];
		this.hitPlatform = (AudioSource)_sounds[19];
		this.ballFall = (AudioSource)_sounds[20];
		this.rightLimit = this.viewportRU.x - this.ballSize.x;
		this.leftLimit = this.viewportLD.x + this.ballSize.x;
		this.fire = false;
		// The inspector's platform array is replaced by a copy of the CameraDown platform
		// references.
		this.platform = new UnityEngine.GameObject[((CameraDown)this.cameraObj.GetComponent(typeof(CameraDown))).platform.Length];
		for (var i = 0; i < this.platform.Length; i++)
		{
			this.platform[i] = ((CameraDown)this.cameraObj.GetComponent(typeof(CameraDown))).platform[i];
		}

		// delObj must exist before reset runs, because reset reads its length.
		this.delObj = new UnityScript.Lang.Array();
		// Parks the ball one viewport height below the bottom edge until Boat calls replace.
		reset();
	}

	public virtual void Update()
	{
		if (!(this.transform.position.y >= this.upperLimit))
		{
			((Warning)this.transform.GetComponent(typeof(Warning))).hide();
		}

		// After a collision the ball is shifted sideways by platformEff each frame. Otherwise
		// fallSpeed stores a sixth of the vertical velocity; for example, -30 gives -5, which
		// later raises the burst speed range to 15–20.
		if (this.collide)
		{
			var _pos = this.transform.position;
			_pos.x = this.transform.position.x + this.platformEff;
			this.transform.position = _pos;
		}
		else
		{
			this.fallSpeed = this.transform.rigidbody.velocity.y / 6;
		}

		// Downward speed is capped at maxfallSpeed plus the camera's fallSpeed, so 20 and 5 clamp
		// velocity.y to -25.
		if (!(-(this.maxfallSpeed + ((CameraDown)this.cameraObj.GetComponent(typeof(CameraDown))).fallSpeed) <= this.rigidbody.velocity.y))
		{
			var _velocity = this.rigidbody.velocity;
			_velocity.y = -(this.maxfallSpeed + ((CameraDown)this.cameraObj.GetComponent(typeof(CameraDown))).fallSpeed);
			this.rigidbody.velocity = _velocity;
		}

		if (!((CharacterControl)this.player.GetComponent(typeof(CharacterControl))).playerState.dead)
		{
			var _pos = this.transform.position;
			// Pinning z to 0 keeps the ball in the player's plane.
			_pos.z = 0f;
			this.transform.position = _pos;
			if (UnityEngine.Time.frameCount % 5 == 0)
			{
				screenSize();
			}

			// Above the bottom edge, a vertical velocity below attackVelocity counts as falling.
			// The fall sound starts once the ball is within one screen-height above the top. The
			// warning shows between the top and three heights above it and hides higher up.
			if (!(this.transform.position.y <= this.lowerLimit))
			{
				if (!(this.rigidbody.velocity.y >= this.attackVelocity))
				{
					if (!(this.transform.position.y > this.upperLimit + (this.upperLimit - this.lowerLimit)) && !this.ballFall.isPlaying)
					{
						this.ballFall.volume = ((AudioVolume)this.sound.GetComponent(typeof(AudioVolume))).soundDefVolume[20];
						this.ballFall.pitch = UnityEngine.Random.Range(0.7F, 0.9F);
						this.ballFall.Play();
					}

					if (!(this.transform.position.y < this.upperLimit + 3 * (this.upperLimit - this.lowerLimit)))
					{
						((Warning)this.GetComponent(typeof(Warning))).hide();
					}
					else if (!(this.transform.position.y <= this.upperLimit))
					{
						((Warning)this.GetComponent(typeof(Warning))).show();
					}

					this.ballAttach = false;
				}
				else
				{
					// ballAttach set here also stops a later collision with the player from
					// counting as a hit.
					this.ballAttach = true;
					this.ballFall.volume = UnityEngine.Mathf.Lerp(this.ballFall.volume, 0, UnityEngine.Time.deltaTime * UnityEngine.Mathf.Abs(this.rigidbody.velocity.y) / 5);
				}
			}
			else
			{
				this.ballFall.volume = UnityEngine.Mathf.Lerp(this.ballFall.volume, 0, UnityEngine.Time.deltaTime * UnityEngine.Mathf.Abs(this.rigidbody.velocity.y) / 5);
			}

			// Once the ball is more than a screen-height below the bottom, fire is cleared so its
			// gun may shoot again. The ball then jumps further down: with limits 10 and -10 it is
			// cleared at y ≤ -30 and parked at -110.
			if (!(this.transform.position.y > this.lowerLimit - (this.upperLimit - this.lowerLimit)))
			{
				this.fire = false;
				_pos = this.transform.position;
				_pos.y = this.lowerLimit - (this.upperLimit - this.lowerLimit) * 5;
				this.transform.position = _pos;
			}
		}
	}

	public virtual void screenSize()
	{
		this.upperLimit = ((CharacterControl)this.player.GetComponent(typeof(CharacterControl))).viewportRU.y;
		this.lowerLimit = ((CharacterControl)this.player.GetComponent(typeof(CharacterControl))).viewportLD.y;
	}

	public virtual bool checkInScreen()
	{
		// Returns true only when y is strictly inside the top and bottom limits widened by
		// ballSize.x.
		if (!(this.transform.position.y >= this.upperLimit + this.ballSize.x) && !(this.transform.position.y <= this.lowerLimit - this.ballSize.x))
		{
			return true;
		}
		else
		{
			return false;
		}
	}

	public virtual void reset()
	{
		var _pos = this.transform.position;
		// Relies on the limits that Start sets before it calls reset.
		_pos.y = lowerLimit - (upperLimit - lowerLimit);
		this.transform.position = _pos;
		// Destroys the tracked particle clones, skipping any already gone, then starts a new list.
		if (this.delObj.length > 0)
		{
			foreach (GameObject go in this.delObj)
			{
				if (go != null)
				{
					UnityEngine.Object.Destroy(go);
				}
			}

			this.delObj = new UnityScript.Lang.Array();
		}
	}

	public virtual void replace()
	{
		var _pos = this.transform.position;
		// The drop starts from rest at a random x, one screen-height above the top, with a random
		// orientation. Clearing ballAttach lets the next player hit count.
		_pos.x = UnityEngine.Random.Range(this.leftLimit, this.rightLimit);
		this.transform.position = _pos;
		_pos = this.transform.position;
		_pos.y = upperLimit + (upperLimit - lowerLimit);
		this.transform.position = _pos;
		_pos = this.transform.position;
		_pos.z = 0f;
		this.transform.position = _pos;
		this.transform.rigidbody.velocity = new Vector3(0f, 0f, 0f);
		this.transform.localEulerAngles = new Vector3(UnityEngine.Random.Range(0, 360), UnityEngine.Random.Range(0, 360), UnityEngine.Random.Range(0, 360));
		this.ballAttach = false;
		((Warning)this.transform.GetComponent(typeof(Warning))).show();
	}

	public virtual void collideAct()
	{
		// particleObj serves as a template. It is moved to the closest bounds point 1.4 units
		// lower and cloned; the clone is parented beside it, its speed is raised by the fall
		// speed, and it is tracked in delObj.
		this.particleObj.transform.position = this.collider.ClosestPointOnBounds(this.transform.position) - new Vector3(0f, 1.4F, 0f);
		GameObject hit = (GameObject)UnityEngine.Object.Instantiate(this.particleObj, particleObj.transform.position, particleObj.transform.rotation);
		this.delObj.Add(hit);
		hit.transform.parent = this.particleObj.transform.parent;
		hit.particleSystem.startSpeed = UnityEngine.Random.Range(10 - this.fallSpeed, 15 - this.fallSpeed);
		hit.active = true;
	}

	public virtual void OnCollisionEnter(UnityEngine.Collision collision)
	{
		// The hit object is the collider's parent, or null if it has none. A player hit counts
		// once per drop through ballAttach. Any collision clears fire and parks the ball five
		// heights below the bottom, which lets Boat fire this gun again.
		this.ballFall.Stop();
		this.collide = true;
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

		if (go == this.player && !this.ballAttach)
		{
			this.ballAttach = true;
			((CharacterControl)this.player.GetComponent(typeof(CharacterControl))).ballAttack();
		}
		else if (this.fire && !this.hitPlatform.isPlaying)
		{
			MonoBehaviour.print("hitPlatform.Play()");
			this.hitPlatform.Play();
		}

		if (this.fire)
		{
			collideAct();
		}

		this.fire = false;
		var _pos = this.transform.position;
		_pos.y = this.lowerLimit - (this.upperLimit - this.lowerLimit) * 5;
		this.transform.position = _pos;
	}

	public virtual void OnCollisionExit(UnityEngine.Collision collision)
	{
		// Exits from anything except the player clear collide and platformEff. This check compares
		// the collision's own object, while Enter compares its parent.
		if (collision.gameObject != this.player)
		{
			this.collide = false;
			this.platformEff = 0;
		}
	}
}
