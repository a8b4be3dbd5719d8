/*
 * Drives an enemy boat with several guns. Start reads the GUI camera's viewport edges to bound the
 * boat's motion and caches each gun's starting pose; it destroys the boat and its balls unless the
 * camera's CameraDown stage is 2. While firePassble is non-zero and the player is alive, Update
 * eases the boat down to its stop height and wanders it sideways. It also sways each gun and
 * animates recoil, smoke and muzzle light after a shot, and rolls a percentage chance to fire any
 * gun whose BoatBall is not in flight. The arrays gun, ball, smokeParticle and fireLight share
 * indices, so each needs at least gun.Length entries.
 */
using System;
using UnityEngine;

[Serializable]
public class Boat : MonoBehaviour
{
	public Camera cameraObj;
	public Camera GuiCameraObj;
	public GameObject sound;
	public GameObject[] gun;
	public GameObject player;
	public GameObject[] ball;
	private Vector3 viewportLD;
	private Vector3 viewportRU;
	private float viewportHeigh;
	private float upperLimit;
	private float lowerLimit;
	private float rightLimit;
	private float leftLimit;
	public float boatStopHeigh;
	public float moveSpeed;
	public Light[] fireLight;
	public ParticleSystem[] smokeParticle;
	public float fireBackDis;
	private Vector3[] gunStartPos;
	private float defLightIns;
	public float lightChangeSpeed;
	public float boatWidth;
	public float callRandTime;
	private float[] fireStartTime;
	public int firePassble;
	private float[] fireRandTime;
	private int[] fireRand;
	private AudioSource fireSound;
	private Vector3[] offest;
	private Vector3 boatStartPos;
	private Vector3[] randRot;
	public float gunReturnSpeed;
	public float rotSpeed;
	public Vector2 rotRangeX;
	public Vector2 rotRangeY;
	public Vector2 rotRangeZ;
	private Vector2 damp;
	private float randomGoal;
	public float sliderSpped;

	public virtual void Awake()
	{
	}

	public virtual void Start()
	{
		// When the stage check fails, each ball paired with a gun is destroyed along with the
		// boat.
		if (((CameraDown)this.cameraObj.GetComponent(typeof(CameraDown))).stage != 2)
		{
			for (var i = 0; i < this.gun.Length; i++)
			{
				UnityEngine.Object.Destroy(this.ball[i]);
			}

			UnityEngine.Object.Destroy(this.transform.gameObject);
		}

		// The viewport corners at the near clip plane give world bounds. The x limits are pulled
		// in by half the boat width, so the hull stays on screen: a viewport from -10 to 10 with
		// boatWidth 4 gives a range of -8 to 8.
		this.viewportLD = this.GuiCameraObj.ViewportToWorldPoint(new Vector3(0f, 0f, this.GuiCameraObj.nearClipPlane));
		this.viewportRU = this.GuiCameraObj.ViewportToWorldPoint(new Vector3(1f, 1f, this.GuiCameraObj.nearClipPlane));
		this.viewportHeigh = this.viewportRU.y - this.viewportLD.y;
		this.upperLimit = this.viewportRU.y;
		this.lowerLimit = this.viewportLD.y;
		this.rightLimit = this.viewportRU.x - this.boatWidth / 2;
		this.leftLimit = this.viewportLD.x + this.boatWidth / 2;
		this.randomGoal = UnityEngine.Random.Range(this.leftLimit, this.rightLimit);
		this.defLightIns = this.fireLight[0].intensity;
		this.boatStartPos = this.transform.localPosition;
		var _sounds = this.sound.GetComponents(typeof(AudioSource));
		// The fire sound is taken from a fixed index in the sound object's AudioSource list, so
		// that object needs at least 22 AudioSources in a fixed order.
		this.fireSound = (AudioSource)_sounds[21];
		this.gunStartPos = new Vector3[this.gun.Length];
		this.fireStartTime = new float[this.gun.Length];
		this.fireRandTime = new float[this.gun.Length];
		this.fireRand = new int[this.gun.Length];
		this.offest = new Vector3[this.gun.Length];
		this.randRot = new Vector3[this.gun.Length];
		for (var i = 0; i < this.gun.Length; i++)
		{
			// offest keeps each gun's starting angles, and rotation adds random offsets to these
			// rather than to the current angle. The initial roll lets a gun fire on its first
			// eligible frame.
			this.offest[i] = this.gun[i].transform.localEulerAngles;
			this.fireRand[i] = UnityEngine.Random.Range(0, 100);
			this.smokeParticle[i].active = false;
			this.fireLight[i].active = false;
			this.gunStartPos[i] = this.gun[i].transform.localPosition;
		}
	}

	public virtual void Update()
	{
		// A firePassble of 0 freezes the whole boat, not just firing: there is no descent, sway or
		// drift.
		if (this.firePassble != 0 && !((CharacterControl)this.player.GetComponent(typeof(CharacterControl))).playerState.dead)
		{
			// The vertical limits are refreshed from the player's viewport every fifth frame.
			if (UnityEngine.Time.frameCount % 5 == 0)
			{
				screenSize();
			}

			// The boat lerps toward boatStopHeigh of the viewport height below the top, but stops
			// moving once it passes 90% of that drop. For example, with top 10, height 20 and
			// boatStopHeigh 0.25, the target is y 5 and motion ends at y 5.5.
			if (!(this.transform.position.y <= this.upperLimit - this.viewportHeigh * this.boatStopHeigh * 0.9F))
			{
				var _pos = this.transform.position;
				_pos.y = UnityEngine.Mathf.Lerp(this.transform.position.y, this.upperLimit - this.viewportHeigh * this.boatStopHeigh, this.moveSpeed * UnityEngine.Time.deltaTime);
				this.transform.position = _pos;
			}

			for (var i = 0; i < this.gun.Length; i++)
			{
				rotation(i);
				// Active smoke marks a gun's firing phase. Recoil eases back toward the start z,
				// smoke turns off after twice its start lifetime, and the light fades by
				// lightChangeSpeed per second until it reaches zero. The gun cannot fire again
				// until its smoke turns off.
				if (this.smokeParticle[i].active)
				{
					var _pos = this.gun[i].transform.localPosition;
					_pos.z = UnityEngine.Mathf.Lerp(this.gun[i].transform.localPosition.z, this.gunStartPos[i].z, UnityEngine.Time.deltaTime * this.gunReturnSpeed);
					this.gun[i].transform.localPosition = _pos;
					if (!(UnityEngine.Time.time - this.fireStartTime[i] < this.smokeParticle[i].startLifetime * 2))
					{
						this.smokeParticle[i].active = false;
					}

					this.fireLight[i].active = true;
					this.fireLight[i].intensity = this.fireLight[i].intensity - UnityEngine.Time.deltaTime * this.lightChangeSpeed;
					if (!(this.fireLight[i].intensity > 0))
					{
						this.fireLight[i].active = false;
					}
				}
				else if (!((BoatBall)this.ball[i].GetComponent(typeof(BoatBall))).fire)
				{
					// A gun re-rolls 0–99 every callRandTime seconds and fires when the roll is
					// below firePassble, so firePassble acts as a percentage. A low roll persists
					// until the next re-roll, so the gun can fire repeatedly within that window
					// whenever its ball has landed.
					if (!(UnityEngine.Time.time - this.fireRandTime[i] <= this.callRandTime))
					{
						this.fireRandTime[i] = UnityEngine.Time.time;
						this.fireRand[i] = UnityEngine.Random.Range(0, 100);
					}

					if (this.fireRand[i] < this.firePassble)
					{
						fire(i);
					}
				}
			}

			// The boat smooth-damps toward randomGoal, using sliderSpped as the smoothing time;
			// within 0.5 units it picks a new random goal between the limits.
			if (!(UnityEngine.Mathf.Abs(this.transform.position.x - this.randomGoal) < 0.5F))
			{
				var _pos = this.transform.position;
				_pos.x = UnityEngine.Mathf.SmoothDamp(this.transform.position.x, this.randomGoal, ref this.damp.x, this.sliderSpped);
				this.transform.position = _pos;
			}
			else
			{
				this.randomGoal = UnityEngine.Random.Range(this.leftLimit, this.rightLimit);
			}
		}
	}

	public virtual void fire(int id)
	{
		// The gun kicks back by fireBackDis along local z, and Update eases it back. replace
		// repositions the ball before fire is set, and the set flag stops Update from choosing
		// this gun again until the ball clears it.
		var _pos = this.gun[id].transform.localPosition;
		_pos.z = this.gun[id].transform.localPosition.z + this.fireBackDis;
		this.gun[id].transform.localPosition = _pos;
		this.smokeParticle[id].active = true;
		this.fireStartTime[id] = UnityEngine.Time.time;
		this.fireSound.Play();
		lightReset(id);
		((BoatBall)this.ball[id].GetComponent(typeof(BoatBall))).replace();
		((BoatBall)this.ball[id].GetComponent(typeof(BoatBall))).fire = true;
	}

	/// <summary>
	/// Leaves the light off at full intensity; Update's smoke branch switches it on and fades it.
	/// </summary>
	public virtual void lightReset(int id)
	{
		this.fireLight[id].active = false;
		this.fireLight[id].intensity = this.defLightIns;
	}

	public virtual void rotation(int id)
	{
		// A new random target is drawn once the gun's x angle plus its start x angle reaches 90%
		// of the target's x. Each frame the gun slerps toward its start angles plus the target at
		// rotSpeed times the frame time.
		if (!(this.randRot[id].x * 0.9F > this.gun[id].transform.localEulerAngles.x + this.offest[id].x))
		{
			this.randRot[id] = new Vector3(UnityEngine.Random.Range(this.rotRangeX.x, this.rotRangeX.y), UnityEngine.Random.Range(this.rotRangeY.x, this.rotRangeY.y), UnityEngine.Random.Range(this.rotRangeZ.x, this.rotRangeZ.y));
		}

		this.gun[id].transform.localRotation = UnityEngine.Quaternion.Slerp(this.gun[id].transform.localRotation, UnityEngine.Quaternion.Euler(this.offest[id].x + this.randRot[id].x, this.offest[id].y + this.randRot[id].y, this.offest[id].z + this.randRot[id].z), UnityEngine.Time.deltaTime * this.rotSpeed);
	}

	public virtual void screenSize()
	{
		// Only the vertical limits change here; the left and right limits keep their values from
		// Start.
		this.upperLimit = ((CharacterControl)this.player.GetComponent(typeof(CharacterControl))).viewportRU.y;
		this.lowerLimit = ((CharacterControl)this.player.GetComponent(typeof(CharacterControl))).viewportLD.y;
	}

	public virtual void reset()
	{
		// Only y returns to the start position; x stays wherever the boat has drifted.
		var _pos = this.transform.localPosition;
		_pos.y = this.boatStartPos.y;
		this.transform.localPosition = _pos;
		for (var i = 0; i < this.gun.Length; i++)
		{
			this.gun[i].transform.localPosition = this.gunStartPos[i];
			((BoatBall)this.ball[i].GetComponent(typeof(BoatBall))).reset();
			this.smokeParticle[i].active = false;
			lightReset(i);
		}
	}
}
