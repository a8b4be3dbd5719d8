/*
 * Runs one recyclable platform: it picks a platform type, sizes and textures it, applies that
 * type's effect to the player while the player stands on it, and breaks it when it nears the top
 * of the view. Once the platform rises past the top edge, platformRepalce re-rolls its type and
 * moves it one gap below the platform referenced by platformBef. This chains the instances into an
 * endless stack. Update reads the pause flag, limits and player state from the CameraDown and
 * CharacterControl components each frame, and changeplatformType is the single place that rebuilds
 * size, collider, textures and the horizontal limits. reset rebuilds the initial stack layout from
 * platformNum.
 */
using System;
using UnityEngine;

[Serializable]
public class PlatformControl : MonoBehaviour
{
	public Camera cameraObj;

	public GameObject CostumeScript;

	public Camera GuiCameraObj;

	public GameObject player;

	public GameObject playerLeg;

	public GameObject textureObj;

	public GameObject buffBall;

	public GameObject[] bloodParticleTextureObj;

	public GameObject texturePlatformRotUpper;

	public GameObject texturePlatformRotLower;

	public GameObject texturePlatformRotRot;

	public GameObject bloodParticle;

	public GameObject platformBef;

	public GameObject sound;

	/// <summary>
	/// World width of the standing surface, set only by changeplatformType; for type 10 it is wheel
	/// width plus belt width. It drives the horizontal limits, the spacing in fixPlatformX and the
	/// conveyor's per-frame push.
	/// </summary>
	private float platformWidth;

	public float PlatformWidthMin;

	/// <summary>
	/// Lower bound on the platform's x scale: PlatformWidthMin times the unshrunk texture width.
	/// Shrinking by platformScale is skipped once the base scale is at or below it.
	/// </summary>
	private float minPlatformWidth;

	private Vector3 viewportLD;

	private Vector3 viewportRU;

	private float viewportHeigh;

	private float viewportWeigh;

	public float playerHeigh;

	[HideInInspector]
	public float upperLimit;

	[HideInInspector]
	public float lowerLimit;

	[HideInInspector]
	public float rightLimit;

	[HideInInspector]
	public float leftLimit;

	private int i;

	/// <summary>
	/// disCount goes up by one at a type change whenever fallDistance exceeds disChange * disCount,
	/// and platformScale is derived from it, so platforms narrow step by step with distance.
	/// </summary>
	public float disChange;

	[HideInInspector]
	public float disCount;

	/// <summary>
	/// Index in the initial stack; reset places this platform platformNum player heights below y =
	/// -3, and index 0 goes under the player.
	/// </summary>
	public int platformNum;

	private float startPos;

	/// <summary>
	/// Ranges over 0 to platformTypeMax - 1 and, combined with stage, indexes the TextureSize and
	/// collider-height tables.
	/// </summary>
	public int platformType;

	public int platformTypeMax;

	private GameObject platformScript;

	private float xMove;

	public float platformMoveSpeed;

	private bool rightMove;

	public bool collided;

	/// <summary>
	/// SmoothDamp velocity for the type 5 bounce recovery; it must persist between frames for the
	/// damping to work.
	/// </summary>
	private float jumpDeformer;

	/// <summary>
	/// Platform x from the previous move() call, used to turn the absolute position into a
	/// per-frame displacement.
	/// </summary>
	private float oldPos;

	/// <summary>
	/// Margin inside leftLimit/rightLimit where move() reverses direction, so the platform turns
	/// before reaching the limit itself.
	/// </summary>
	private float offset;

	public float slowSpeed;

	public GameObject platform;

	public GameObject platformLiquid;

	public GameObject platformBack;

	public GameObject platformEff;

	public GameObject platformBroken;

	public GameObject platformBombBroken;

	public GameObject platformRotUpper;

	public GameObject platformRotLower;

	public GameObject platformRotRotL;

	public GameObject platformRotRotR;

	public float platformDefRotSpeed;

	private float platformRotSpeed;

	/// <summary>
	/// 0 or 1, rolled in changeplatformType for type 10; any nonzero value reverses the conveyor.
	/// </summary>
	private int platformRotDirc;

	/// <summary>
	/// Divisor that converts the pixel sizes stored in the TextureSize tables into local scale
	/// units.
	/// </summary>
	public Vector2 textReSize;

	public bool brokened;

	public Vector2 betPFRange;

	[HideInInspector]
	public bool start;

	[HideInInspector]
	public platformSound pfSound;

	[HideInInspector]
	public bool bombParticle;

	public GameObject PlatformBrokenG;

	/// <summary>
	/// Blood particle clones spawned while this platform is in use; they are destroyed when the
	/// platform is recycled or reset.
	/// </summary>
	private UnityScript.Lang.Array delObj;

	/// <summary>
	/// Counts blood spawns for type 2 and the alternate type 9 branch so they stop at
	/// bloodParticleMax; only reset() sets it back to zero.
	/// </summary>
	private int bloodCount;

	/// <summary>
	/// Player's vertical velocity divided by 6, sampled while the player is not standing here; it
	/// shifts the blood particle start speed on landing.
	/// </summary>
	public float playerSpeed;

	[HideInInspector]
	public float platformScale;

	public float platformReduce;

	public int bloodParticleMax;

	public float lightningRatio;

	public float platformMaxDis;

	public int stage;

	[HideInInspector]
	public float moveDis;

	[HideInInspector]
	public float _speed;

	/// <summary>
	/// Types 7 and 9 react only once more than 0.05 s has passed since this time.
	/// </summary>
	[HideInInspector]
	public float collideTimeDelay;

	/// <summary>
	/// Type rolled by randPlatform before any coin-buff override; platformFlash(false) restores it,
	/// and the next platform's duplicate check compares against it.
	/// </summary>
	[HideInInspector]
	public int defaultType;

	public ParticleSystem coinParticle;

	public float coinParDefGravity;

	public float coinParRate;

	public float coinParDefSpeed;

	/// <summary>
	/// Keeps BuffBall.replace to one call per recycle, because changeplatformType can run twice in
	/// one randPlatform call.
	/// </summary>
	private bool buffBallReplaced;

	[HideInInspector]
	public bool steped;

	private float distanceResize;

	public int fixXdisMax;

	/// <summary>
	/// offset gives move() a 0.1-unit turnaround margin.
	/// </summary>
	public PlatformControl()
	{
		offset = 0.1f;
	}

	/// <summary>
	/// Caches shared components and the coin particle defaults. The platform's collider starts
	/// disabled until Update sees the platform inside the view.
	/// </summary>
	public virtual void Start()
	{
		distanceResize = ((CameraDown)cameraObj.GetComponent(typeof(CameraDown))).distanceResize;
		// The coin particle's inspector speed, gravity and rate are saved first, because type 3
		// overwrites them with values scaled from these defaults.
		coinParDefSpeed = coinParticle.startSpeed;
		coinParDefGravity = coinParticle.gravityModifier;
		coinParRate = coinParticle.emissionRate;
		// The particle system keeps playing at zero rate, so type 3 only has to raise emissionRate
		// to make coins appear.
		coinParticle.emissionRate = 0f;
		coinParticle.Play();
		stage = ((CameraDown)cameraObj.GetComponent(typeof(CameraDown))).stage;
		platformRotRotL.renderer.material.mainTexture = ((TextureSize)texturePlatformRotRot.GetComponent(typeof(TextureSize))).texture[stage];
		platformRotRotR.renderer.material.mainTexture = ((TextureSize)texturePlatformRotRot.GetComponent(typeof(TextureSize))).texture[stage];
		platformRotUpper.renderer.material.mainTexture = ((TextureSize)texturePlatformRotUpper.GetComponent(typeof(TextureSize))).texture[stage];
		platformRotLower.renderer.material.mainTexture = ((TextureSize)texturePlatformRotLower.GetComponent(typeof(TextureSize))).texture[stage];
		platformRotSpeed = platformDefRotSpeed;
		delObj = new UnityScript.Lang.Array();
		// The six AudioSources are mapped by position, so their order on the sound object must be
		// therapy, broken, poison, thorn, jump, dead; fewer than six throws here.
		Component[] components = sound.GetComponents(typeof(AudioSource));
		pfSound.therapy = (AudioSource)components[0];
		pfSound.broken = (AudioSource)components[1];
		pfSound.poison = (AudioSource)components[2];
		pfSound.thorn = (AudioSource)components[3];
		pfSound.jump = (AudioSource)components[4];
		pfSound.dead = (AudioSource)components[5];
		// Converts playerHeigh from a per-unit value to world units by the player's y scale, so
		// stack spacing follows the player's size.
		playerHeigh *= player.transform.localScale.y;
		platformScript = GameObject.Find("PlatformScript");
		// Overrides any inspector value for the type 6 movement speed.
		platformMoveSpeed = 1.5f;
		((BoxCollider)platform.GetComponent(typeof(BoxCollider))).enabled = false;
		// The GUI camera's bottom-left and top-right corners at the near plane give the
		// world-space bounds of the view.
		viewportLD = GuiCameraObj.ViewportToWorldPoint(new Vector3(0f, 0f, GuiCameraObj.nearClipPlane));
		viewportRU = GuiCameraObj.ViewportToWorldPoint(new Vector3(1f, 1f, GuiCameraObj.nearClipPlane));
		viewportHeigh = viewportRU.y - viewportLD.y;
		viewportWeigh = viewportRU.x - viewportLD.x;
		upperLimit = viewportRU.y;
		lowerLimit = viewportLD.y;
		// platformWidth has not been set by changeplatformType at this point unless it already
		// ran, so these limits may span the full view width; changeplatformType recomputes them.
		rightLimit = viewportRU.x - platformWidth / 2;
		leftLimit = viewportLD.x + platformWidth / 2;
	}

	public virtual void Update()
	{
		// When paused, no limits, recycling or effects are updated.
		if (((CameraDown)cameraObj.GetComponent(typeof(CameraDown))).pause)
		{
			return;
		}
		screenSize();
		// A recycled platform's collider is re-enabled only when it is not broken and its centre
		// is no more than half its height below the bottom edge, so it cannot be landed on before
		// it is in view.
		if (!brokened && !(platform.transform.position.y < lowerLimit - platform.transform.localScale.y / 2f) && !((BoxCollider)platform.GetComponent(typeof(BoxCollider))).enabled)
		{
			((BoxCollider)platform.GetComponent(typeof(BoxCollider))).enabled = true;
		}
		platformRepalce();
		// In the superman state the platform still breaks and recycles, but no type effect runs.
		if (((CharacterControl)player.GetComponent(typeof(CharacterControl))).playerState.superman)
		{
			return;
		}
		// Effects are skipped while the platform sits more than five of its heights below the
		// bottom of the view.
		if (!(platform.transform.position.y < lowerLimit - 5f * platform.transform.localScale.y))
		{
			platformAnim(platformType);
		}
	}

	/// <summary>
	/// Takes the vertical limits from the player's viewport values each frame, so they follow the
	/// moving view; the horizontal limits are kept from changeplatformType.
	/// </summary>
	public virtual void screenSize()
	{
		upperLimit = ((CharacterControl)player.GetComponent(typeof(CharacterControl))).viewportRU.y;
		lowerLimit = ((CharacterControl)player.GetComponent(typeof(CharacterControl))).viewportLD.y;
	}

	/// <summary>
	/// Breaks the platform near the top edge and, once it has passed the top, recycles it below
	/// platformBef with a new type and position.
	/// </summary>
	public virtual void platformRepalce()
	{
		if (((CharacterControl)player.GetComponent(typeof(CharacterControl))).isGrounded && collided)
		{
			// While the player stands here, the platform breaks as soon as it is within 4 units of
			// the top edge, and the player's outSnHeigh is called unless in the superman state.
			if (transform.position.y > upperLimit - 4f)
			{
				if (!brokened)
				{
					broken();
				}
				if (!((CharacterControl)player.GetComponent(typeof(CharacterControl))).playerState.superman)
				{
					((CharacterControl)player.GetComponent(typeof(CharacterControl))).outSnHeigh();
				}
			}
		}
		else if (transform.position.y > upperLimit - 0.5f * ((TextureSize)textureObj.GetComponent(typeof(TextureSize))).textureSize[platformType + stage * platformTypeMax].y / textReSize.y && !brokened)
		{
			// With no player standing on it, the platform breaks once its centre is within half of
			// its texture height, converted by textReSize, of the top edge.
			broken();
		}
		// Recycling happens only after the platform has gone 10% of the view height past the top
		// edge.
		if (!(transform.position.y > upperLimit + viewportHeigh * 0.1f))
		{
			return;
		}
		buffBallReplaced = false;
		randPlatform();
		// The gap widens by 20% of a player height per 70 units of fall distance: with
		// fallDistance 140 the factor is 1 + 0.2 * 2 = 1.4. It is then capped at platformMaxDis.
		float gap = playerHeigh * (1f + 0.2f * Mathf.Ceil((float)(((CameraDown)cameraObj.GetComponent(typeof(CameraDown))).fallDistance / 70)));
		if (!(platformMaxDis >= gap))
		{
			gap = platformMaxDis;
		}
		// The collider centres of this platform and platformBef are folded into the gap, so the
		// spacing is measured between collider centres rather than transform origins.
		gap += platform.transform.localScale.y * ((BoxCollider)platform.GetComponent(typeof(BoxCollider))).center.y;
		gap -= ((PlatformControl)platformBef.GetComponent(typeof(PlatformControl))).platform.transform.localScale.y * ((BoxCollider)((PlatformControl)platformBef.GetComponent(typeof(PlatformControl))).platform.GetComponent(typeof(BoxCollider))).center.y;
		Vector3 position = transform.position;
		position.y = platformBef.transform.position.y - gap;
		transform.position = position;
		position = transform.position;
		// Random.Range with floats includes both ends, so the centre can sit exactly on either
		// limit.
		position.x = UnityEngine.Random.Range(leftLimit, rightLimit);
		transform.position = position;
		// While the score is below fixXdisMax, the new platform is pushed sideways away from the
		// previous one.
		if (nowScore() < fixXdisMax)
		{
			fixPlatformX();
		}
		// Blood clones from the previous use of this platform are destroyed here, before the
		// platform comes back into view.
		if (delObj.length > 0)
		{
			foreach (GameObject gObj in delObj)
			{
				Destroy(gObj);
			}
			delObj = new UnityScript.Lang.Array();
		}
		((BoxCollider)platform.GetComponent(typeof(BoxCollider))).enabled = false;
	}

	/// <summary>
	/// Score used for the early-game horizontal spacing rule; it is the player's playerFallDis.
	/// </summary>
	public virtual int nowScore()
	{
		return ((CharacterControl)player.GetComponent(typeof(CharacterControl))).playerFallDis;
	}

	/// <summary>
	/// Moves the platform to the other side of the screen centre from platformBef when the two
	/// overlap horizontally by less than one platformWidth.
	/// </summary>
	public virtual void fixPlatformX()
	{
		// Falls from 1 at score 0 toward 0 at fixXdisMax. For example, fixXdisMax 100 and score 50
		// give 0.5, so the shift is 0.5 to 1.5 platform widths.
		float shiftFactor = 1f * (float)(fixXdisMax - nowScore()) / (float)fixXdisMax;
		// Platforms already a full width apart are left where they are.
		if (Mathf.Abs(transform.position.x - platformBef.transform.position.x) >= platformWidth)
		{
			return;
		}
		// If the previous platform is right of x = 0, this one goes to its left, otherwise to its
		// right.
		if (!(platformBef.transform.position.x <= 0f))
		{
			Vector3 position = transform.position;
			position.x = platformBef.transform.position.x - platformWidth * UnityEngine.Random.Range(shiftFactor, shiftFactor + 1f);
			transform.position = position;
		}
		else
		{
			Vector3 position = transform.position;
			position.x = platformBef.transform.position.x + platformWidth * UnityEngine.Random.Range(shiftFactor, shiftFactor + 1f);
			transform.position = position;
		}
	}

	/// <summary>
	/// Applies the effect of platform type 0 to 10 each frame; collided and the player's isGrounded
	/// together mean the player is standing on this platform.
	/// </summary>
	public virtual void platformAnim(int type)
	{
		// steped stays true until changeplatformType clears it.
		if (((CharacterControl)player.GetComponent(typeof(CharacterControl))).isGrounded && collided)
		{
			steped = true;
		}
		// Type 1 clears the chaos and poison buffs and calls therapy while the player stands here;
		// stage 1 also scrolls the effect texture and spawns blood.
		if (type == 1)
		{
			if (((CharacterControl)player.GetComponent(typeof(CharacterControl))).playerState.dead)
			{
				return;
			}
			if (((CharacterControl)player.GetComponent(typeof(CharacterControl))).isGrounded && collided)
			{
				((CharacterControl)player.GetComponent(typeof(CharacterControl))).chaosDisable();
				((CharacterControl)player.GetComponent(typeof(CharacterControl))).poisonBuffDisable();
				// The therapy call and effect display depend on the costume types stored on the
				// CostumeScript object.
				if (((Costume_Control)CostumeScript.GetComponent(typeof(Costume_Control))).defaultHeadCostumeType != 23 || ((Costume_Control)CostumeScript.GetComponent(typeof(Costume_Control))).defaultBodyCostumeType != 23)
				{
					((CharacterControl)player.GetComponent(typeof(CharacterControl))).therapy();
					if (!platformEff.renderer.enabled)
					{
						((PlatformEff)platformEff.GetComponent(typeof(PlatformEff))).show(type);
					}
				}
				// Everything after this point in the standing case applies only to stage 1.
				if (stage != 1)
				{
					return;
				}
				if (((Costume_Control)CostumeScript.GetComponent(typeof(Costume_Control))).defaultHeadCostumeType != 23 || ((Costume_Control)CostumeScript.GetComponent(typeof(Costume_Control))).defaultBodyCostumeType != 23)
				{
					// With both costume types at 10 the effect texture scrolls at 2 units per
					// second, otherwise at 1.
					if (((Costume_Control)CostumeScript.GetComponent(typeof(Costume_Control))).defaultHeadCostumeType == 10 && ((Costume_Control)CostumeScript.GetComponent(typeof(Costume_Control))).defaultBodyCostumeType == 10)
					{
						Vector2 textureOffset = platformEff.renderer.material.mainTextureOffset;
						textureOffset.y = platformEff.renderer.material.mainTextureOffset.y - 2f * Time.deltaTime;
						platformEff.renderer.material.mainTextureOffset = textureOffset;
					}
					else
					{
						Vector2 textureOffset = platformEff.renderer.material.mainTextureOffset;
						textureOffset.y = platformEff.renderer.material.mainTextureOffset.y - 1f * Time.deltaTime;
						platformEff.renderer.material.mainTextureOffset = textureOffset;
					}
				}
				// Blood is spawned each frame while standing here until playerState.inWater is
				// true.
				if (((CharacterControl)player.GetComponent(typeof(CharacterControl))).playerState.inWater)
				{
					return;
				}
				// The textures are set on the template before Instantiate, so the clone carries
				// texture set 0; each child i uses bloodParticleTextureObj[i + 1], so the array
				// needs one more entry than the child count.
				bloodParticle.renderer.material.mainTexture = ((TextureSize)bloodParticleTextureObj[0].GetComponent(typeof(TextureSize))).texture[0];
				for (int i = 0; i < bloodParticle.transform.GetChildCount(); i++)
				{
					bloodParticle.transform.GetChild(i).renderer.material.mainTexture = ((TextureSize)bloodParticleTextureObj[i + 1].GetComponent(typeof(TextureSize))).texture[0];
				}
				// The clone's start speed is set to 10 - playerSpeed up to 15 - playerSpeed: a
				// landing velocity of -30 gives playerSpeed -5 and a speed of 15 to 20.
				GameObject blood = (GameObject)Instantiate(bloodParticle, transform.position, bloodParticle.transform.rotation);
				delObj.Add(blood);
				// The clone is parented next to the template, moved to z = -1 locally and placed
				// at the player's leg x and y.
				blood.transform.parent = bloodParticle.transform.parent;
				Vector3 localPosition = blood.transform.localPosition;
				localPosition.z = -1f;
				blood.transform.localPosition = localPosition;
				Vector3 position = blood.transform.position;
				position.y = playerLeg.transform.position.y;
				blood.transform.position = position;
				position = blood.transform.position;
				position.x = playerLeg.transform.position.x;
				blood.transform.position = position;
				((ParticleSystem)blood.GetComponent(typeof(ParticleSystem))).startSpeed = UnityEngine.Random.Range(10 - playerSpeed, 15 - playerSpeed);
				blood.active = true;
				((CharacterControl)player.GetComponent(typeof(CharacterControl))).inWater();
			}
			else
			{
				// playerSpeed is sampled only while the player is off this platform, so at landing
				// it holds the velocity from the frame before contact.
				if (stage == 1)
				{
					playerSpeed = player.rigidbody.velocity.y / 6f;
				}
				((PlatformEff)platformEff.GetComponent(typeof(PlatformEff))).hide();
			}
		}
		else if (type == 2)
		{
			// Type 2 spawns blood once per frame of contact in stage 1 while out of water, up to
			// bloodParticleMax spawns in total.
			if (collided)
			{
				if (stage == 1 && bloodCount < bloodParticleMax && !((CharacterControl)player.GetComponent(typeof(CharacterControl))).playerState.inWater)
				{
					bloodParticle.renderer.material.mainTexture = ((TextureSize)bloodParticleTextureObj[0].GetComponent(typeof(TextureSize))).texture[0];
					for (int j = 0; j < bloodParticle.transform.GetChildCount(); j++)
					{
						bloodParticle.transform.GetChild(j).renderer.material.mainTexture = ((TextureSize)bloodParticleTextureObj[j + 1].GetComponent(typeof(TextureSize))).texture[0];
					}
					GameObject blood = (GameObject)Instantiate(bloodParticle, transform.position, bloodParticle.transform.rotation);
					delObj.Add(blood);
					blood.transform.parent = bloodParticle.transform.parent;
					Vector3 localPosition = blood.transform.localPosition;
					localPosition.z = -1f;
					blood.transform.localPosition = localPosition;
					Vector3 position = blood.transform.position;
					position.y = playerLeg.transform.position.y;
					blood.transform.position = position;
					position = blood.transform.position;
					position.x = playerLeg.transform.position.x;
					blood.transform.position = position;
					bloodCount++;
					blood.active = true;
				}
			}
			else
			{
				if (stage == 1)
				{
					playerSpeed = player.rigidbody.velocity.y / 6f;
				}
				((PlatformEff)platformEff.GetComponent(typeof(PlatformEff))).hide();
			}
		}
		else if (type == 3)
		{
			// Type 3 emits coins while the player stands here and calls getCoin.
			if (((CharacterControl)player.GetComponent(typeof(CharacterControl))).isGrounded && collided)
			{
				float collectTime = ((CharacterControl)player.GetComponent(typeof(CharacterControl))).getCoinTime;
				// With collect time t, lifetime is scaled by 1/t, speed by t and gravity by t², so
				// particles follow the same path shape in t times less time. collectTime is
				// divided by timeScale first.
				collectTime /= Time.timeScale;
				coinParticle.emissionRate = coinParRate;
				coinParticle.startLifetime = 1f / collectTime;
				coinParticle.startSpeed = coinParDefSpeed * collectTime;
				coinParticle.gravityModifier = coinParDefGravity * collectTime * collectTime;
				coinParticle.maxParticles = ((CharacterControl)player.GetComponent(typeof(CharacterControl))).addCoin;
				((CharacterControl)player.GetComponent(typeof(CharacterControl))).getCoin();
			}
			else
			{
				// Leaving the platform stops emission without clearing live coins.
				coinParticle.emissionRate = 0f;
			}
		}
		else if (type == 4)
		{
			// Type 4 breaks on contact and adds to the camera's platformBrokCount; contact before
			// the camera's start flag also breaks it.
			if (collided)
			{
				broken();
				((CameraDown)cameraObj.GetComponent(typeof(CameraDown))).platformBrokCount = ((CameraDown)cameraObj.GetComponent(typeof(CameraDown))).platformBrokCount + 1;
				((CharacterControl)player.GetComponent(typeof(CharacterControl))).playerState.broken = true;
			}
			if (!((CameraDown)cameraObj.GetComponent(typeof(CameraDown))).start && collided)
			{
				broken();
				((CharacterControl)player.GetComponent(typeof(CharacterControl))).playerState.broken = true;
			}
		}
		else if (type == 5)
		{
			// Type 5 squashes to half its texture height on landing, calls the player's jump and
			// clears collided so the bounce fires once per contact.
			if (((CharacterControl)player.GetComponent(typeof(CharacterControl))).isGrounded && collided)
			{
				Vector3 localScale = platform.transform.localScale;
				localScale.y = 1f * ((TextureSize)textureObj.GetComponent(typeof(TextureSize))).textureSize[type + stage * platformTypeMax].y / textReSize.y / 2f;
				platform.transform.localScale = localScale;
				((CharacterControl)player.GetComponent(typeof(CharacterControl))).jump();
				collided = false;
			}
			else
			{
				Vector3 localScale = platform.transform.localScale;
				// Otherwise it eases back to full texture height with a 0.05 s SmoothDamp.
				localScale.y = Mathf.SmoothDamp(platform.transform.localScale.y, 1f * ((TextureSize)textureObj.GetComponent(typeof(TextureSize))).textureSize[type + stage * platformTypeMax].y / textReSize.y, ref jumpDeformer, 0.05f);
				platform.transform.localScale = localScale;
			}
			// A y scale of exactly 1 is replaced by the texture-derived full height.
			if (!(platform.transform.localScale.y != 1f))
			{
				Vector3 localScale = platform.transform.localScale;
				localScale.y = 1f * ((TextureSize)textureObj.GetComponent(typeof(TextureSize))).textureSize[type + stage * platformTypeMax].y / textReSize.y;
				platform.transform.localScale = localScale;
			}
		}
		else if (type == 6)
		{
			// Type 6 moves sideways between the limits.
			move();
		}
		else if (type == 7)
		{
			// Type 7 reacts only after more than 0.05 s since collideTimeDelay, then calls poison
			// while the player stands here.
			if (!(Time.time - collideTimeDelay <= 0.05f))
			{
				if (stage == 2)
				{
					((PlatformEff)platformEff.GetComponent(typeof(PlatformEff))).show(type);
					// Random.Range(0, 100) gives 0 to 99, so a lightningRatio of 10 selects the
					// offset-2 frame for 11 of 100 values.
					if (!(UnityEngine.Random.Range(0, 100) <= lightningRatio))
					{
						Vector2 textureOffset = platformEff.renderer.material.mainTextureOffset;
						textureOffset.y = 0f;
						platformEff.renderer.material.mainTextureOffset = textureOffset;
					}
					else
					{
						Vector2 textureOffset = platformEff.renderer.material.mainTextureOffset;
						textureOffset.y = 2f;
						platformEff.renderer.material.mainTextureOffset = textureOffset;
					}
				}
				if (((CharacterControl)player.GetComponent(typeof(CharacterControl))).isGrounded && collided)
				{
					((CharacterControl)player.GetComponent(typeof(CharacterControl))).poison();
					((PlatformLiquid)platformLiquid.GetComponent(typeof(PlatformLiquid))).show(type);
				}
			}
		}
		else if (type == 8)
		{
			// Type 8 passes this platform's slowSpeed to the player while standing.
			if (((CharacterControl)player.GetComponent(typeof(CharacterControl))).isGrounded && collided)
			{
				((PlatformLiquid)platformLiquid.GetComponent(typeof(PlatformLiquid))).show(type);
				((CharacterControl)player.GetComponent(typeof(CharacterControl))).slowSpeed = slowSpeed;
			}
		}
		else
		{
			// Types other than 9 reach here only as 0 or 10; type 10 runs the conveyor and type 0
			// has no effect.
			if (type != 9)
			{
				if (type == 10)
				{
					rotation();
				}
				return;
			}
			// Type 9 chooses its behaviour from the CostumeScript head and body types being 9.
			if (((Costume_Control)CostumeScript.GetComponent(typeof(Costume_Control))).defaultHeadCostumeType != 9 || ((Costume_Control)CostumeScript.GetComponent(typeof(Costume_Control))).defaultBodyCostumeType != 9)
			{
				if (!(Time.time - collideTimeDelay <= 0.05f))
				{
					if (!((CharacterControl)player.GetComponent(typeof(CharacterControl))).playerState.dead)
					{
						if (((CharacterControl)player.GetComponent(typeof(CharacterControl))).isGrounded && collided)
						{
							if (!((CharacterControl)player.GetComponent(typeof(CharacterControl))).playerState.superman)
							{
								// A covering player has coverNow set instead of a blood spawn, but
								// thorn() is still called below.
								if (((CharacterControl)player.GetComponent(typeof(CharacterControl))).playerState.cover)
								{
									((CharacterControl)player.GetComponent(typeof(CharacterControl))).playerState.coverNow = true;
								}
								else if (!((CharacterControl)player.GetComponent(typeof(CharacterControl))).playerState.thorn)
								{
									// Thorn blood uses texture set 1, where other types use set 0.
									bloodParticle.renderer.material.mainTexture = ((TextureSize)bloodParticleTextureObj[0].GetComponent(typeof(TextureSize))).texture[1];
									for (int k = 0; k < bloodParticle.transform.GetChildCount(); k++)
									{
										bloodParticle.transform.GetChild(k).renderer.material.mainTexture = ((TextureSize)bloodParticleTextureObj[k + 1].GetComponent(typeof(TextureSize))).texture[1];
									}
									GameObject blood = (GameObject)Instantiate(bloodParticle, transform.position, bloodParticle.transform.rotation);
									delObj.Add(blood);
									blood.transform.parent = bloodParticle.transform.parent;
									Vector3 localPosition = blood.transform.localPosition;
									localPosition.z = -1f;
									blood.transform.localPosition = localPosition;
									Vector3 position = blood.transform.position;
									position.y = playerLeg.transform.position.y;
									blood.transform.position = position;
									position = blood.transform.position;
									position.x = playerLeg.transform.position.x;
									blood.transform.position = position;
									((ParticleSystem)blood.GetComponent(typeof(ParticleSystem))).startSpeed = UnityEngine.Random.Range(10 - playerSpeed, 15 - playerSpeed);
									blood.active = true;
								}
								((CharacterControl)player.GetComponent(typeof(CharacterControl))).thorn();
								// The liquid effect appears only if the player is not covered.
								if (!((CharacterControl)player.GetComponent(typeof(CharacterControl))).playerState.coverNow)
								{
									((PlatformLiquid)platformLiquid.GetComponent(typeof(PlatformLiquid))).show(type);
								}
							}
						}
						else
						{
							playerSpeed = player.rigidbody.velocity.y / 6f;
						}
					}
				}
			}
			else
			{
				// This type 9 branch never calls thorn(); it spawns capped blood, plays the thorn
				// sound if it is not already playing and shows the liquid.
				if (!collided)
				{
					playerSpeed = player.rigidbody.velocity.y / 6f;
					return;
				}
				if (bloodCount < bloodParticleMax && !((CharacterControl)player.GetComponent(typeof(CharacterControl))).playerState.thorn)
				{
					bloodParticle.renderer.material.mainTexture = ((TextureSize)bloodParticleTextureObj[0].GetComponent(typeof(TextureSize))).texture[1];
					for (int l = 0; l < bloodParticle.transform.GetChildCount(); l++)
					{
						bloodParticle.transform.GetChild(l).renderer.material.mainTexture = ((TextureSize)bloodParticleTextureObj[l + 1].GetComponent(typeof(TextureSize))).texture[1];
					}
					GameObject blood = (GameObject)Instantiate(bloodParticle, transform.position, bloodParticle.transform.rotation);
					delObj.Add(blood);
					blood.transform.parent = bloodParticle.transform.parent;
					Vector3 localPosition = blood.transform.localPosition;
					localPosition.z = -1f;
					blood.transform.localPosition = localPosition;
					Vector3 position = blood.transform.position;
					position.y = playerLeg.transform.position.y;
					blood.transform.position = position;
					position = blood.transform.position;
					position.x = playerLeg.transform.position.x;
					blood.transform.position = position;
					blood.active = true;
					bloodCount++;
				}
				if (!pfSound.thorn.isPlaying)
				{
					pfSound.thorn.Play();
				}
				((PlatformLiquid)platformLiquid.GetComponent(typeof(PlatformLiquid))).show(type);
			}
		}
	}

	/// <summary>
	/// Scrolls the conveyor belt textures, turns the wheels and pushes the standing player along
	/// the belt.
	/// </summary>
	public virtual void rotation()
	{
		_speed = 0f;
		// _speed is texture offset per frame, signed by platformRotDirc.
		if (platformRotDirc != 0)
		{
			_speed = -1f * platformRotSpeed * Time.deltaTime;
		}
		else
		{
			_speed = platformRotSpeed * Time.deltaTime;
		}
		// The upper and lower belt textures scroll in opposite directions, so the belt appears to
		// loop around the wheels.
		Vector2 upperOffset = platformRotUpper.renderer.material.mainTextureOffset;
		upperOffset.x = platformRotUpper.renderer.material.mainTextureOffset.x + _speed;
		platformRotUpper.renderer.material.mainTextureOffset = upperOffset;
		Vector2 lowerOffset = platformRotLower.renderer.material.mainTextureOffset;
		lowerOffset.x = platformRotLower.renderer.material.mainTextureOffset.x + -1f * _speed;
		platformRotLower.renderer.material.mainTextureOffset = lowerOffset;
		// Multiplying by platformWidth turns texture offset into world distance, because the belt
		// texture spans the platform width.
		_speed *= platformWidth;
		if (((CharacterControl)player.GetComponent(typeof(CharacterControl))).isGrounded && collided)
		{
			((CharacterControl)player.GetComponent(typeof(CharacterControl))).platformEff = -1f * _speed;
		}
		else if (!((CharacterControl)player.GetComponent(typeof(CharacterControl))).isGrounded)
		{
			((CharacterControl)player.GetComponent(typeof(CharacterControl))).platformEff = 0f;
		}
		Vector3 leftWheelAngles = platformRotRotL.transform.eulerAngles;
		// 114.59156 is 2·180/π, so the angle in degrees equals the belt distance divided by half
		// the wheel's y scale, taken as the radius.
		leftWheelAngles.z = platformRotRotL.transform.eulerAngles.z + 114.59156f * _speed / platformRotRotL.transform.localScale.y;
		platformRotRotL.transform.eulerAngles = leftWheelAngles;
		Vector3 rightWheelAngles = platformRotRotR.transform.localEulerAngles;
		// The right wheel copies the left wheel's angle plus 30 degrees, so both turn in step.
		rightWheelAngles.z = platformRotRotL.transform.localEulerAngles.z + 30f;
		platformRotRotR.transform.localEulerAngles = rightWheelAngles;
	}

	/// <summary>
	/// Moves the platform back and forth between the limits and passes the per-frame displacement
	/// to a standing player as platformEff.
	/// </summary>
	public virtual void move()
	{
		// Direction flips only inside the offset margin, so a platform recycled outside the limits
		// first moves back toward them.
		if (transform.position.x > rightLimit - offset)
		{
			rightMove = false;
		}
		if (transform.position.x < leftLimit + offset)
		{
			rightMove = true;
		}
		if (rightMove)
		{
			Vector3 position = transform.position;
			// Speed is multiplied by the platform's x scale, so wider platforms move faster in
			// world units.
			position.x = transform.position.x + platformMoveSpeed * platform.transform.localScale.x * Time.deltaTime;
			transform.position = position;
		}
		else
		{
			Vector3 position = transform.position;
			position.x = transform.position.x - platformMoveSpeed * platform.transform.localScale.x * Time.deltaTime;
			transform.position = position;
		}
		// oldPos is reset to 0 in changeplatformType, so the first moveDis after a type change is
		// measured from x = 0.
		moveDis = transform.position.x - oldPos;
		if (((CharacterControl)player.GetComponent(typeof(CharacterControl))).isGrounded && collided)
		{
			((CharacterControl)player.GetComponent(typeof(CharacterControl))).platformEff = moveDis;
		}
		oldPos = transform.position.x;
	}

	/// <summary>
	/// Hides the platform and its decorations, disables its collider, shows the break effect and
	/// clears the player's platform push.
	/// </summary>
	public virtual void broken()
	{
		pfSound.broken.Play();
		platform.renderer.enabled = false;
		((BoxCollider)platform.GetComponent(typeof(BoxCollider))).enabled = false;
		brokened = true;
		// Conveyor parts are separate objects and have to be hidden here as well.
		if (platformType == 10)
		{
			platformRotUpper.active = false;
			platformRotLower.active = false;
			platformRotRotL.active = false;
			platformRotRotR.active = false;
		}
		((PlatformBack)platformBack.GetComponent(typeof(PlatformBack))).hide();
		((PlatformLiquid)platformLiquid.GetComponent(typeof(PlatformLiquid))).hide();
		((PlatformEff)platformEff.GetComponent(typeof(PlatformEff))).hide();
		// bombParticle is cleared in randPlatformAct and not set in this class; when it is true,
		// the bomb break effect is shown instead.
		if (bombParticle)
		{
			((PlatformBroken)platformBombBroken.GetComponent(typeof(PlatformBroken))).show(platformType);
		}
		else
		{
			((PlatformBroken)platformBroken.GetComponent(typeof(PlatformBroken))).show(platformType);
		}
		((CharacterControl)player.GetComponent(typeof(CharacterControl))).platformEff = 0f;
		// Clearing collided stops the type effects from running for a player still overlapping the
		// platform.
		collided = false;
		buffBall.active = false;
	}

	/// <summary>
	/// Rolls a platform type and replaces types that are not allowed at the current fall distance.
	/// </summary>
	public virtual int randPlatformAct()
	{
		// Range(0, max + 1) returns 0 to platformTypeMax, and the top value is clamped to max - 1,
		// which doubles that type's odds: with max 11, type 10 comes up 2 times in 12.
		int type = UnityEngine.Random.Range(0, platformTypeMax + 1);
		bombParticle = false;
		if (type >= platformTypeMax)
		{
			type = platformTypeMax - 1;
		}
		// Below 200 fall distance, types 4, 6 and 10 become 0, 7 becomes 3 and 9 becomes 2.
		if (200 > ((CameraDown)cameraObj.GetComponent(typeof(CameraDown))).fallDistance)
		{
			switch (type)
			{
			case 4:
			case 6:
			case 10:
				type = 0;
				break;
			case 7:
				type = 3;
				break;
			case 9:
				type = 2;
				break;
			}
		}
		else if (350 > ((CameraDown)cameraObj.GetComponent(typeof(CameraDown))).fallDistance)
		{
			switch (type)
			{
			case 6:
				type = 0;
				break;
			case 7:
				type = 3;
				break;
			case 9:
				type = 2;
				break;
			}
		}
		else if (500 > ((CameraDown)cameraObj.GetComponent(typeof(CameraDown))).fallDistance)
		{
			// From 350 to below 500, only type 7 is replaced, by type 2.
			if (type == 7)
			{
				type = 2;
			}
		}
		else if (600 > ((CameraDown)cameraObj.GetComponent(typeof(CameraDown))).fallDistance)
		{
			// From 500 to below 600, type 0 becomes 9, and type 1 becomes 7 when a draw of 0 to 9
			// exceeds 5, which is 4 in 10. At 700 and above, the roll is returned unchanged.
			if (type == 0)
			{
				type = 9;
			}
			if (type == 1 && UnityEngine.Random.Range(0, 10) > 5)
			{
				type = 7;
			}
		}
		else if (700 > ((CameraDown)cameraObj.GetComponent(typeof(CameraDown))).fallDistance)
		{
			int draw = UnityEngine.Random.Range(0, 10);
			if (type == 0)
			{
				type = 9;
			}
			// In this band, one shared draw decides all three swaps: draw > 1 is 8 in 10, and
			// draw > 2 is 7 in 10.
			if (type == 1 && draw > 1)
			{
				type = 7;
			}
			if (type == 2 && draw > 2)
			{
				type = 6;
			}
			if (type == 3 && draw > 2)
			{
				type = 6;
			}
		}
		return type;
	}

	/// <summary>
	/// Picks and applies a new type, re-rolling once if it matches the previous platform's type;
	/// the second roll may still match.
	/// </summary>
	public virtual void randPlatform()
	{
		int type = randPlatformAct();
		defaultType = type;
		if (((PlatformControl)platformBef.GetComponent(typeof(PlatformControl))).defaultType == defaultType)
		{
			type = randPlatformAct();
			defaultType = type;
		}
		changeplatformType(type);
		// The coin buff forces type 3 but leaves defaultType at the rolled type, so
		// platformFlash(false) can restore it.
		if (((CharacterControl)player.GetComponent(typeof(CharacterControl))).playerState.coinBuff)
		{
			type = 3;
			changeplatformType(type);
		}
	}

	/// <summary>
	/// Switches between the coin type (true) and the rolled type (false); each switch fully
	/// rebuilds the platform through changeplatformType.
	/// </summary>
	public virtual void platformFlash(bool _infor)
	{
		if (_infor)
		{
			changeplatformType(3);
		}
		else
		{
			changeplatformType(defaultType);
		}
	}

	/// <summary>
	/// Rebuilds the platform for a type: it clears contact and broken state, hides effects, sets
	/// width and height from the TextureSize tables, resizes the collider and refreshes the limits.
	/// </summary>
	public virtual void changeplatformType(int _type)
	{
		// Contact, broken and stepped flags are cleared, so a retyped platform starts out unused.
		oldPos = 0f;
		collided = false;
		brokened = false;
		steped = false;
		startPos = transform.position.y;
		Vector3 brokenAngles = PlatformBrokenG.transform.localEulerAngles;
		brokenAngles.z = 0f;
		PlatformBrokenG.transform.localEulerAngles = brokenAngles;
		((PlatformLiquid)platformLiquid.GetComponent(typeof(PlatformLiquid))).hide();
		((PlatformBroken)platformBroken.GetComponent(typeof(PlatformBroken))).hide();
		((PlatformBroken)platformBombBroken.GetComponent(typeof(PlatformBroken))).hide();
		((PlatformEff)platformEff.GetComponent(typeof(PlatformEff))).hide();
		((PlatformEff)platformEff.GetComponent(typeof(PlatformEff))).clearHealthParticle();
		platform.renderer.enabled = true;
		((PlatformBack)platformBack.GetComponent(typeof(PlatformBack))).hide();
		platformType = _type;
		// platformScale only changes while 1 - (disCount - 1) / platformReduce stays at or above
		// PlatformWidthMin, so it holds its last allowed value after that. For example, disCount 3
		// and platformReduce 20 give 0.9.
		if (!(1f - (disCount - 1) / platformReduce < PlatformWidthMin))
		{
			platformScale = 1f - (disCount - 1) / platformReduce;
		}
		// Narrower platforms spin the conveyor faster by the same factor.
		platformRotSpeed = platformDefRotSpeed / platformScale;
		minPlatformWidth = PlatformWidthMin * ((TextureSize)textureObj.GetComponent(typeof(TextureSize))).textureSize[platformType + stage * platformTypeMax].x / textReSize.x;
		Vector3 scale = platform.transform.localScale;
		// Tables are indexed by platformType + stage * platformTypeMax, with platformTypeMax
		// entries per stage: stage 1, type 3, max 11 gives index 14.
		scale.x = 1f * ((TextureSize)textureObj.GetComponent(typeof(TextureSize))).textureSize[platformType + stage * platformTypeMax].x / textReSize.x;
		platform.transform.localScale = scale;
		// For the coin type in stage 0, the coin emitter is raised to the texture's offset.
		if (platformType == 3 && stage == 0)
		{
			Vector3 position = coinParticle.transform.localPosition;
			position.y = ((TextureSize)textureObj.GetComponent(typeof(TextureSize))).textureOffset[platformType + stage * platformTypeMax];
			coinParticle.transform.localPosition = position;
		}
		// Type 10 hides the plain platform mesh and builds a conveyor from the upper belt, lower
		// belt and two wheels.
		if (platformType == 10)
		{
			platformRotDirc = UnityEngine.Random.Range(0, 2);
			platform.renderer.enabled = false;
			platformRotUpper.active = true;
			platformRotLower.active = true;
			platformRotRotL.active = true;
			platformRotRotR.active = true;
			scale = platformRotRotL.transform.localScale;
			scale.x = 1f * ((TextureSize)texturePlatformRotRot.GetComponent(typeof(TextureSize))).textureSize[stage].x / textReSize.x;
			platformRotRotL.transform.localScale = scale;
			scale = platformRotRotL.transform.localScale;
			scale.y = 1f * ((TextureSize)texturePlatformRotRot.GetComponent(typeof(TextureSize))).textureSize[stage].y / textReSize.y;
			platformRotRotL.transform.localScale = scale;
			scale = platformRotRotR.transform.localScale;
			scale.x = 1f * ((TextureSize)texturePlatformRotRot.GetComponent(typeof(TextureSize))).textureSize[stage].x / textReSize.x;
			platformRotRotR.transform.localScale = scale;
			scale = platformRotRotR.transform.localScale;
			scale.y = 1f * ((TextureSize)texturePlatformRotRot.GetComponent(typeof(TextureSize))).textureSize[stage].y / textReSize.y;
			platformRotRotR.transform.localScale = scale;
			scale = platformRotUpper.transform.localScale;
			scale.x = 1f * ((TextureSize)texturePlatformRotUpper.GetComponent(typeof(TextureSize))).textureSize[stage].x / textReSize.x;
			platformRotUpper.transform.localScale = scale;
			scale = platformRotUpper.transform.localScale;
			scale.y = 1f * ((TextureSize)texturePlatformRotUpper.GetComponent(typeof(TextureSize))).textureSize[stage].y / textReSize.y;
			platformRotUpper.transform.localScale = scale;
			scale = platformRotLower.transform.localScale;
			scale.x = 1f * ((TextureSize)texturePlatformRotLower.GetComponent(typeof(TextureSize))).textureSize[stage].x / textReSize.x;
			platformRotLower.transform.localScale = scale;
			scale = platformRotLower.transform.localScale;
			scale.y = 1f * ((TextureSize)texturePlatformRotLower.GetComponent(typeof(TextureSize))).textureSize[stage].y / textReSize.y;
			platformRotLower.transform.localScale = scale;
			// The base texture width checked here is not yet shrunk, so the comparison is against
			// the unscaled width.
			if (!(platform.transform.localScale.x <= minPlatformWidth))
			{
				scale = platformRotUpper.transform.localScale;
				scale.x = platformRotUpper.transform.localScale.x * platformScale;
				platformRotUpper.transform.localScale = scale;
				scale = platformRotLower.transform.localScale;
				scale.x = platformRotLower.transform.localScale.x * platformScale;
				platformRotLower.transform.localScale = scale;
			}
			// The collider width covers the belt plus one wheel diameter, because the two half
			// wheels overhang the belt ends.
			platformWidth = platformRotRotL.transform.localScale.x + platformRotUpper.transform.localScale.x;
			scale = platform.transform.localScale;
			scale.x = platformWidth;
			platform.transform.localScale = scale;
			rightLimit = viewportRU.x - platformWidth / 2;
			leftLimit = viewportLD.x + platformWidth / 2;
			// The wheels sit at the belt ends, and the belts sit half a belt height above and
			// below centre plus the stage texture offset.
			Vector3 position = platformRotRotL.transform.localPosition;
			position.x = -0.5f * platformRotUpper.transform.localScale.x;
			platformRotRotL.transform.localPosition = position;
			position = platformRotRotR.transform.localPosition;
			position.x = 0.5f * platformRotUpper.transform.localScale.x;
			platformRotRotR.transform.localPosition = position;
			position = platformRotUpper.transform.localPosition;
			position.y = 0.5f * platformRotUpper.transform.localScale.y + ((TextureSize)texturePlatformRotUpper.GetComponent(typeof(TextureSize))).textureOffset[stage];
			platformRotUpper.transform.localPosition = position;
			position = platformRotLower.transform.localPosition;
			position.y = -0.5f * platformRotUpper.transform.localScale.y + ((TextureSize)texturePlatformRotLower.GetComponent(typeof(TextureSize))).textureOffset[stage];
			platformRotLower.transform.localPosition = position;
		}
		else
		{
			platform.renderer.enabled = true;
			platformRotUpper.active = false;
			platformRotLower.active = false;
			platformRotRotL.active = false;
			platformRotRotR.active = false;
			// The plain platform's width is multiplied by platformScale unless its texture width
			// is already at or below minPlatformWidth.
			if (!(platform.transform.localScale.x <= minPlatformWidth))
			{
				scale = platform.transform.localScale;
				scale.x = platform.transform.localScale.x * platformScale;
				platform.transform.localScale = scale;
			}
			platformWidth = platform.transform.localScale.x;
			rightLimit = viewportRU.x - platformWidth / 2;
			leftLimit = viewportLD.x + platformWidth / 2;
		}
		// disCount advances after the width is set, so the increase only narrows the next
		// platform.
		if (!(disChange * disCount >= ((CameraDown)cameraObj.GetComponent(typeof(CameraDown))).fallDistance) && !(platform.transform.localScale.x <= minPlatformWidth))
		{
			disCount++;
		}
		scale = platform.transform.localScale;
		// The collider height and centre come from per-texture tables, so the landing surface
		// matches the drawn art rather than the full quad.
		scale.y = 1f * ((TextureSize)textureObj.GetComponent(typeof(TextureSize))).textureSize[platformType + stage * platformTypeMax].y / textReSize.y;
		platform.transform.localScale = scale;
		platform.renderer.material.mainTexture = ((TextureSize)textureObj.GetComponent(typeof(TextureSize))).texture[platformType + stage * platformTypeMax];
		Vector3 size = ((BoxCollider)platform.GetComponent(typeof(BoxCollider))).size;
		size.y = ((PlatformColideHeight)textureObj.GetComponent(typeof(PlatformColideHeight))).platformColideHeigh[platformType + stage * platformTypeMax];
		((BoxCollider)platform.GetComponent(typeof(BoxCollider))).size = size;
		Vector3 center = ((BoxCollider)platform.GetComponent(typeof(BoxCollider))).center;
		center.y = ((TextureSize)textureObj.GetComponent(typeof(TextureSize))).textureOffset[platformType + stage * platformTypeMax];
		((BoxCollider)platform.GetComponent(typeof(BoxCollider))).center = center;
		((PlatformBack)platformBack.GetComponent(typeof(PlatformBack))).show(platformType);
		// Type 2 repositions the buff ball once per recycle.
		if (platformType == 2 && !buffBallReplaced)
		{
			((BuffBall)buffBall.GetComponent(typeof(BuffBall))).replace();
			buffBallReplaced = true;
		}
	}

	public virtual int getPlatformType()
	{
		return platformType;
	}

	/// <summary>
	/// Rebuilds this platform for a new run: it clears spawned clones, counters and coins, rolls a
	/// type and places it in the starting stack by platformNum.
	/// </summary>
	public virtual void reset()
	{
		viewportLD = GuiCameraObj.ViewportToWorldPoint(new Vector3(0f, 0f, GuiCameraObj.nearClipPlane));
		viewportRU = GuiCameraObj.ViewportToWorldPoint(new Vector3(1f, 1f, GuiCameraObj.nearClipPlane));
		upperLimit = viewportRU.y;
		lowerLimit = viewportLD.y;
		rightLimit = viewportRU.x - platformWidth / 2;
		leftLimit = viewportLD.x + platformWidth / 2;
		// delObj is null if Start has not run yet.
		if (delObj != null && delObj.length > 0)
		{
			foreach (GameObject gObj in delObj)
			{
				Destroy(gObj);
			}
			delObj = new UnityScript.Lang.Array();
		}
		((BoxCollider)platform.GetComponent(typeof(BoxCollider))).enabled = false;
		buffBall.active = false;
		buffBallReplaced = false;
		coinParticle.emissionRate = 0f;
		coinParticle.Clear();
		rightLimit = viewportRU.x - platformWidth / 2;
		leftLimit = viewportLD.x + platformWidth / 2;
		bloodCount = 0;
		// disCount goes back to 1, so platformScale returns to 1 on the next type change.
		disCount = 1;
		// The type is rolled before the y position is set, because the position uses the new
		// collider centre.
		randPlatform();
		Vector3 position = transform.position;
		// The stack starts at y = -3 and steps down one player height per index, corrected by the
		// collider centre; index 2 sits at -3 - 2 * playerHeigh.
		position.y = -3f - playerHeigh * (float)platformNum - platform.transform.localScale.y * ((BoxCollider)platform.GetComponent(typeof(BoxCollider))).center.y;
		transform.position = position;
		// The first platform goes under the player, clamped to the limits, so the run starts on
		// solid ground.
		if (platformNum == 0)
		{
			if (!(player.transform.position.x >= leftLimit))
			{
				position = transform.position;
				position.x = leftLimit;
				transform.position = position;
			}
			else if (!(player.transform.position.x <= rightLimit))
			{
				position = transform.position;
				position.x = rightLimit;
				transform.position = position;
			}
			else
			{
				position = transform.position;
				position.x = player.transform.position.x;
				transform.position = position;
			}
		}
		else
		{
			position = transform.position;
			position.x = UnityEngine.Random.Range(leftLimit, rightLimit);
			transform.position = position;
			// Other starting platforms take a random x and then the early-game spacing from
			// fixPlatformX.
			fixPlatformX();
		}
	}

	public virtual void Main()
	{
	}
}
