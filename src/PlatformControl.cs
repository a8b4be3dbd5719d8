using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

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

	private float platformWidth;

	public float PlatformWidthMin;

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

	public float disChange;

	[HideInInspector]
	public float disCount;

	public int platformNum;

	private float startPos;

	public int platformType;

	public int platformTypeMax;

	private GameObject platformScript;

	private float xMove;

	public float platformMoveSpeed;

	private bool rightMove;

	public bool collided;

	private float jumpDeformer;

	private float oldPos;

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

	private int platformRotDirc;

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

	private UnityScript.Lang.Array delObj;

	private int bloodCount;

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

	[HideInInspector]
	public float collideTimeDelay;

	[HideInInspector]
	public int defaultType;

	public ParticleSystem coinParticle;

	public float coinParDefGravity;

	public float coinParRate;

	public float coinParDefSpeed;

	private bool buffBallReplaced;

	[HideInInspector]
	public bool steped;

	private float distanceResize;

	public int fixXdisMax;

	public PlatformControl()
	{
		offset = 0.1f;
	}

	public virtual void Start()
	{
		distanceResize = ((CameraDown)cameraObj.GetComponent(typeof(CameraDown))).distanceResize;
		coinParDefSpeed = coinParticle.startSpeed;
		coinParDefGravity = coinParticle.gravityModifier;
		coinParRate = coinParticle.emissionRate;
		// The system keeps playing with zero emission, so landing only has to set a rate. The
		// defaults are saved first so they can be rescaled from.
		coinParticle.emissionRate = 0f;
		coinParticle.Play();
		stage = ((CameraDown)cameraObj.GetComponent(typeof(CameraDown))).stage;
		platformRotRotL.renderer.material.mainTexture = ((TextureSize)texturePlatformRotRot.GetComponent(typeof(TextureSize))).texture[stage];
		platformRotRotR.renderer.material.mainTexture = ((TextureSize)texturePlatformRotRot.GetComponent(typeof(TextureSize))).texture[stage];
		platformRotUpper.renderer.material.mainTexture = ((TextureSize)texturePlatformRotUpper.GetComponent(typeof(TextureSize))).texture[stage];
		platformRotLower.renderer.material.mainTexture = ((TextureSize)texturePlatformRotLower.GetComponent(typeof(TextureSize))).texture[stage];
		platformRotSpeed = platformDefRotSpeed;
		delObj = new UnityScript.Lang.Array();
		Component[] components = sound.GetComponents(typeof(AudioSource));
		// Relies on the AudioSource order on the sound object: six sources in this order.
		pfSound.therapy = (AudioSource)components[0];
		pfSound.broken = (AudioSource)components[1];
		pfSound.poison = (AudioSource)components[2];
		pfSound.thorn = (AudioSource)components[3];
		pfSound.jump = (AudioSource)components[4];
		pfSound.dead = (AudioSource)components[5];
		// Scales in place, so Start must run only once.
		playerHeigh *= player.transform.localScale.y;
		platformScript = GameObject.Find("PlatformScript");
		platformMoveSpeed = 1.5f;
		((BoxCollider)platform.GetComponent(typeof(BoxCollider))).enabled = false;
		viewportLD = GuiCameraObj.ViewportToWorldPoint(new Vector3(0f, 0f, GuiCameraObj.nearClipPlane));
		viewportRU = GuiCameraObj.ViewportToWorldPoint(new Vector3(1f, 1f, GuiCameraObj.nearClipPlane));
		viewportHeigh = viewportRU.y - viewportLD.y;
		viewportWeigh = viewportRU.x - viewportLD.x;
		upperLimit = viewportRU.y;
		lowerLimit = viewportLD.y;
		rightLimit = viewportRU.x - platformWidth / 2;
		leftLimit = viewportLD.x + platformWidth / 2;
	}

	public virtual void Update()
	{
		if (((CameraDown)cameraObj.GetComponent(typeof(CameraDown))).pause)
		{
			return;
		}
		screenSize();
		// The collider stays off after a recycle until the platform rises to within half its
		// height of the bottom edge, and never comes back while broken.
		if (!brokened && !(platform.transform.position.y < lowerLimit - platform.transform.localScale.y / 2f) && !((BoxCollider)platform.GetComponent(typeof(BoxCollider))).enabled)
		{
			((BoxCollider)platform.GetComponent(typeof(BoxCollider))).enabled = true;
		}
		platformRepalce();
		// While the superman state is on, no landing effects apply.
		if (((CharacterControl)player.GetComponent(typeof(CharacterControl))).playerState.superman)
		{
			return;
		}
		// Type effects run only once the platform is within five of its heights of the bottom
		// edge.
		if (!(platform.transform.position.y < lowerLimit - 5f * platform.transform.localScale.y))
		{
			platformAnim(platformType);
		}
	}

	public virtual void screenSize()
	{
		upperLimit = ((CharacterControl)player.GetComponent(typeof(CharacterControl))).viewportRU.y;
		lowerLimit = ((CharacterControl)player.GetComponent(typeof(CharacterControl))).viewportLD.y;
	}

	public virtual void platformRepalce()
	{
		if (((CharacterControl)player.GetComponent(typeof(CharacterControl))).isGrounded && collided)
		{
			// Being carried into the top 4 units while standing breaks the platform under the
			// player.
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
			broken();
		}
		// Recycling happens only after the platform is more than 10% of the view height above the
		// top edge.
		if (!(transform.position.y > upperLimit + viewportHeigh * 0.1f))
		{
			return;
		}
		float num = default(float);
		buffBallReplaced = false;
		randPlatform();
		// The gap grows by 20% of playerHeigh for each further 70 units of fallDistance, and is
		// capped at platformMaxDis. For example, fallDistance 140 gives 1.4 × playerHeigh.
		num = playerHeigh * (1f + 0.2f * Mathf.Ceil((float)(((CameraDown)cameraObj.GetComponent(typeof(CameraDown))).fallDistance / 70)));
		if (!(platformMaxDis >= num))
		{
			num = platformMaxDis;
		}
		// Adds this collider's centre offset and subtracts the previous one's. This measures the
		// gap between collider centres rather than between transforms, so differently offset
		// textures keep the same spacing.
		num += platform.transform.localScale.y * ((BoxCollider)platform.GetComponent(typeof(BoxCollider))).center.y;
		num -= ((PlatformControl)platformBef.GetComponent(typeof(PlatformControl))).platform.transform.localScale.y * ((BoxCollider)((PlatformControl)platformBef.GetComponent(typeof(PlatformControl))).platform.GetComponent(typeof(BoxCollider))).center.y;
		// Platforms are chained downward: each is placed below platformBef, which must already
		// have been positioned.
		float num2 = platformBef.transform.position.y - num;
		Vector3 vector = transform.position;
		float y;
		vector.y = y = num2;
		Vector3 vector2;
		transform.position = vector2 = vector;
		float num3 = UnityEngine.Random.Range(leftLimit, rightLimit);
		Vector3 vector3 = transform.position;
		float x;
		vector3.x = x = num3;
		Vector3 vector4;
		transform.position = vector4 = vector3;
		// Early in the run, fixPlatformX pushes this platform sideways from the previous one so
		// consecutive platforms do not stack.
		if (nowScore() < fixXdisMax)
		{
			fixPlatformX();
		}
		// Destroys the particles spawned since the last recycle. The list is replaced rather than
		// cleared.
		if (delObj.length > 0)
		{
			IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(delObj);
			while (enumerator.MoveNext())
			{
				object current = enumerator.Current;
				if (!(current is GameObject))
				{
					current = RuntimeServices.Coerce(current, typeof(GameObject));
				}
				GameObject gObj = (GameObject)current;
				Destroy(gObj);
				UnityRuntimeServices.Update(enumerator, gObj);
			}
			delObj = new UnityScript.Lang.Array();
		}
		((BoxCollider)platform.GetComponent(typeof(BoxCollider))).enabled = false;
	}

	public virtual int nowScore()
	{
		return ((CharacterControl)player.GetComponent(typeof(CharacterControl))).playerFallDis;
	}

	public virtual void fixPlatformX()
	{
		// Shift factor from 1 down to 0 as the score nears fixXdisMax. For example, with
		// fixXdisMax 100 and score 25 the factor is 0.75, so the shift is 0.75..1.75 platform
		// widths. It is only called with score below fixXdisMax, so the factor stays positive.
		float num = 1f * (float)(fixXdisMax - nowScore()) / (float)fixXdisMax;
		// Already at least one width away from the previous platform horizontally, so no shift is
		// needed.
		if (Mathf.Abs(transform.position.x - platformBef.transform.position.x) >= platformWidth)
		{
			return;
		}
		// The shift goes toward the side away from the previous platform: left when it sits right
		// of 0, right otherwise. The result is not clamped to leftLimit/rightLimit.
		if (!(platformBef.transform.position.x <= 0f))
		{
			float num2 = platformBef.transform.position.x - platformWidth * UnityEngine.Random.Range(num, num + 1f);
			Vector3 vector = transform.position;
			float x;
			vector.x = x = num2;
			Vector3 vector2;
			transform.position = vector2 = vector;
		}
		else
		{
			float num3 = platformBef.transform.position.x + platformWidth * UnityEngine.Random.Range(num, num + 1f);
			Vector3 vector3 = transform.position;
			float x2;
			vector3.x = x2 = num3;
			Vector3 vector4;
			transform.position = vector4 = vector3;
		}
	}

	public virtual void platformAnim(int type)
	{
		if (((CharacterControl)player.GetComponent(typeof(CharacterControl))).isGrounded && collided)
		{
			steped = true;
		}
		int num = type;
		if (num == 1)
		{
			if (((CharacterControl)player.GetComponent(typeof(CharacterControl))).playerState.dead)
			{
				return;
			}
			if (((CharacterControl)player.GetComponent(typeof(CharacterControl))).isGrounded && collided)
			{
				((CharacterControl)player.GetComponent(typeof(CharacterControl))).chaosDisable();
				((CharacterControl)player.GetComponent(typeof(CharacterControl))).poisonBuffDisable();
				if (((Costume_Control)CostumeScript.GetComponent(typeof(Costume_Control))).defaultHeadCostumeType != 23 || ((Costume_Control)CostumeScript.GetComponent(typeof(Costume_Control))).defaultBodyCostumeType != 23)
				{
					((CharacterControl)player.GetComponent(typeof(CharacterControl))).therapy();
					if (!platformEff.renderer.enabled)
					{
						((PlatformEff)platformEff.GetComponent(typeof(PlatformEff))).show(type);
					}
				}
				if (stage != 1)
				{
					return;
				}
				if (((Costume_Control)CostumeScript.GetComponent(typeof(Costume_Control))).defaultHeadCostumeType != 23 || ((Costume_Control)CostumeScript.GetComponent(typeof(Costume_Control))).defaultBodyCostumeType != 23)
				{
					if (((Costume_Control)CostumeScript.GetComponent(typeof(Costume_Control))).defaultHeadCostumeType == 10 && ((Costume_Control)CostumeScript.GetComponent(typeof(Costume_Control))).defaultBodyCostumeType == 10)
					{
						float num2 = platformEff.renderer.material.mainTextureOffset.y - 2f * Time.deltaTime;
						Vector2 vector = platformEff.renderer.material.mainTextureOffset;
						float y;
						vector.y = y = num2;
						Vector2 vector2;
						platformEff.renderer.material.mainTextureOffset = vector2 = vector;
					}
					else
					{
						float num3 = platformEff.renderer.material.mainTextureOffset.y - 1f * Time.deltaTime;
						Vector2 vector3 = platformEff.renderer.material.mainTextureOffset;
						float y2;
						vector3.y = y2 = num3;
						Vector2 vector4;
						platformEff.renderer.material.mainTextureOffset = vector4 = vector3;
					}
				}
				if (((CharacterControl)player.GetComponent(typeof(CharacterControl))).playerState.inWater)
				{
					return;
				}
				GameObject gameObject = null;
				bloodParticle.renderer.material.mainTexture = ((TextureSize)bloodParticleTextureObj[0].GetComponent(typeof(TextureSize))).texture[0];
				for (int i = 0; i < bloodParticle.transform.GetChildCount(); i++)
				{
					bloodParticle.transform.GetChild(i).renderer.material.mainTexture = ((TextureSize)bloodParticleTextureObj[i + 1].GetComponent(typeof(TextureSize))).texture[0];
				}
				gameObject = (GameObject)Instantiate(bloodParticle, transform.position, bloodParticle.transform.rotation);
				// Spawned particles are tracked in delObj so they are destroyed on the next
				// recycle or reset.
				delObj.Add(gameObject);
				gameObject.transform.parent = bloodParticle.transform.parent;
				int num4 = -1;
				Vector3 vector5 = gameObject.transform.localPosition;
				float z;
				// Local z of -1 keeps the particles in front of the platform.
				vector5.z = z = num4;
				Vector3 vector6;
				gameObject.transform.localPosition = vector6 = vector5;
				float y3 = playerLeg.transform.position.y;
				Vector3 vector7 = gameObject.transform.position;
				float y4;
				vector7.y = y4 = y3;
				Vector3 vector8;
				gameObject.transform.position = vector8 = vector7;
				float x = playerLeg.transform.position.x;
				Vector3 vector9 = gameObject.transform.position;
				float x2;
				vector9.x = x2 = x;
				Vector3 vector10;
				gameObject.transform.position = vector10 = vector9;
				((ParticleSystem)gameObject.GetComponent(typeof(ParticleSystem))).startSpeed = UnityEngine.Random.Range((float)(10 - playerSpeed), (float)(15 - playerSpeed));
				gameObject.active = true;
				((CharacterControl)player.GetComponent(typeof(CharacterControl))).inWater();
			}
			else
			{
				if (stage == 1)
				{
					// Records the player's vertical speed while not landed. On landing, the
					// particle start speed uses 10..15 minus this value.
					playerSpeed = player.rigidbody.velocity.y / 6f;
				}
				((PlatformEff)platformEff.GetComponent(typeof(PlatformEff))).hide();
			}
		}
		else if (num == 2)
		{
			if (collided)
			{
				// bloodCount caps how many particles this platform spawns. It only resets in
				// reset().
				if (stage == 1 && bloodCount < bloodParticleMax && !((CharacterControl)player.GetComponent(typeof(CharacterControl))).playerState.inWater)
				{
					bloodParticle.renderer.material.mainTexture = ((TextureSize)bloodParticleTextureObj[0].GetComponent(typeof(TextureSize))).texture[0];
					for (int j = 0; j < bloodParticle.transform.GetChildCount(); j++)
					{
						bloodParticle.transform.GetChild(j).renderer.material.mainTexture = ((TextureSize)bloodParticleTextureObj[j + 1].GetComponent(typeof(TextureSize))).texture[0];
					}
					GameObject gameObject2 = (GameObject)Instantiate(bloodParticle, transform.position, bloodParticle.transform.rotation);
					delObj.Add(gameObject2);
					gameObject2.transform.parent = bloodParticle.transform.parent;
					int num5 = -1;
					Vector3 vector11 = gameObject2.transform.localPosition;
					float z2;
					vector11.z = z2 = num5;
					Vector3 vector12;
					gameObject2.transform.localPosition = vector12 = vector11;
					float y5 = playerLeg.transform.position.y;
					Vector3 vector13 = gameObject2.transform.position;
					float y6;
					vector13.y = y6 = y5;
					Vector3 vector14;
					gameObject2.transform.position = vector14 = vector13;
					float x3 = playerLeg.transform.position.x;
					Vector3 vector15 = gameObject2.transform.position;
					float x4;
					vector15.x = x4 = x3;
					Vector3 vector16;
					gameObject2.transform.position = vector16 = vector15;
					bloodCount++;
					gameObject2.active = true;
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
		else if (num == 3)
		{
			if (((CharacterControl)player.GetComponent(typeof(CharacterControl))).isGrounded && collided)
			{
				float num6 = ((CharacterControl)player.GetComponent(typeof(CharacterControl))).getCoinTime;
				num6 /= Time.timeScale;
				coinParticle.emissionRate = coinParRate;
				// Rescales the coin burst by the collect time t: lifetime 1/t, speed × t, gravity
				// × t². This keeps the arc's shape while speeding it up. For example, t = 2 gives
				// lifetime 0.5, double speed and four times the gravity. Dividing by timeScale
				// keeps this in real time.
				coinParticle.startLifetime = 1f / num6;
				coinParticle.startSpeed = coinParDefSpeed * num6;
				coinParticle.gravityModifier = coinParDefGravity * num6 * num6;
				// maxParticles caps the burst to the number of coins awarded.
				coinParticle.maxParticles = ((CharacterControl)player.GetComponent(typeof(CharacterControl))).addCoin;
				((CharacterControl)player.GetComponent(typeof(CharacterControl))).getCoin();
			}
			else
			{
				coinParticle.emissionRate = 0f;
			}
		}
		else if (num == 4)
		{
			if (collided)
			{
				// Type 4 breaks as soon as anything collides and counts toward platformBrokCount.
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
		else if (num == 5)
		{
			if (((CharacterControl)player.GetComponent(typeof(CharacterControl))).isGrounded && collided)
			{
				float num7 = 1f * ((TextureSize)textureObj.GetComponent(typeof(TextureSize))).textureSize[type + stage * platformTypeMax].y / textReSize.y / 2f;
				Vector3 vector17 = platform.transform.localScale;
				float y7;
				vector17.y = y7 = num7;
				Vector3 vector18;
				platform.transform.localScale = vector18 = vector17;
				((CharacterControl)player.GetComponent(typeof(CharacterControl))).jump();
				// Clearing collided makes the bounce fire once per landing; the squash to half
				// height also happens only once.
				collided = false;
			}
			else
			{
				// Eases the height back to full texture height over about 0.05 s after the squash.
				float num8 = Mathf.SmoothDamp(platform.transform.localScale.y, 1f * ((TextureSize)textureObj.GetComponent(typeof(TextureSize))).textureSize[type + stage * platformTypeMax].y / textReSize.y, ref jumpDeformer, 0.05f);
				Vector3 vector19 = platform.transform.localScale;
				float y8;
				vector19.y = y8 = num8;
				Vector3 vector20;
				platform.transform.localScale = vector20 = vector19;
			}
			// A scale of exactly 1 means no texture height was applied yet, so it is snapped to
			// the texture height.
			if (!(platform.transform.localScale.y != 1f))
			{
				float num9 = 1f * ((TextureSize)textureObj.GetComponent(typeof(TextureSize))).textureSize[type + stage * platformTypeMax].y / textReSize.y;
				Vector3 vector21 = platform.transform.localScale;
				float y9;
				vector21.y = y9 = num9;
				Vector3 vector22;
				platform.transform.localScale = vector22 = vector21;
			}
		}
		else if (num == 6)
		{
			move();
		}
		else if (num == 7)
		{
			// Ignores the first 0.05 s after contact.
			if (!(Time.time - collideTimeDelay <= 0.05f))
			{
				if (stage == 2)
				{
					((PlatformEff)platformEff.GetComponent(typeof(PlatformEff))).show(type);
					// Random.Range(0, 100) gives 0..99. The lightning frame is chosen when the
					// draw is at or below lightningRatio, so it works as a percent.
					if (!(UnityEngine.Random.Range(0, 100) <= lightningRatio))
					{
						int num10 = 0;
						Vector2 vector23 = platformEff.renderer.material.mainTextureOffset;
						float y10;
						vector23.y = y10 = num10;
						Vector2 vector24;
						platformEff.renderer.material.mainTextureOffset = vector24 = vector23;
					}
					else
					{
						int num11 = 2;
						Vector2 vector25 = platformEff.renderer.material.mainTextureOffset;
						float y11;
						vector25.y = y11 = num11;
						Vector2 vector26;
						platformEff.renderer.material.mainTextureOffset = vector26 = vector25;
					}
				}
				if (((CharacterControl)player.GetComponent(typeof(CharacterControl))).isGrounded && collided)
				{
					((CharacterControl)player.GetComponent(typeof(CharacterControl))).poison();
					((PlatformLiquid)platformLiquid.GetComponent(typeof(PlatformLiquid))).show(type);
				}
			}
		}
		else if (num == 8)
		{
			if (((CharacterControl)player.GetComponent(typeof(CharacterControl))).isGrounded && collided)
			{
				((PlatformLiquid)platformLiquid.GetComponent(typeof(PlatformLiquid))).show(type);
				((CharacterControl)player.GetComponent(typeof(CharacterControl))).slowSpeed = slowSpeed;
			}
		}
		else
		{
			if (num != 9)
			{
				if (num == 10)
				{
					rotation();
				}
				return;
			}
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
								GameObject gameObject3 = null;
								if (((CharacterControl)player.GetComponent(typeof(CharacterControl))).playerState.cover)
								{
									((CharacterControl)player.GetComponent(typeof(CharacterControl))).playerState.coverNow = true;
								}
								else if (!((CharacterControl)player.GetComponent(typeof(CharacterControl))).playerState.thorn)
								{
									bloodParticle.renderer.material.mainTexture = ((TextureSize)bloodParticleTextureObj[0].GetComponent(typeof(TextureSize))).texture[1];
									for (int k = 0; k < bloodParticle.transform.GetChildCount(); k++)
									{
										bloodParticle.transform.GetChild(k).renderer.material.mainTexture = ((TextureSize)bloodParticleTextureObj[k + 1].GetComponent(typeof(TextureSize))).texture[1];
									}
									gameObject3 = (GameObject)Instantiate(bloodParticle, transform.position, bloodParticle.transform.rotation);
									delObj.Add(gameObject3);
									gameObject3.transform.parent = bloodParticle.transform.parent;
									int num12 = -1;
									Vector3 vector27 = gameObject3.transform.localPosition;
									float z3;
									vector27.z = z3 = num12;
									Vector3 vector28;
									gameObject3.transform.localPosition = vector28 = vector27;
									float y12 = playerLeg.transform.position.y;
									Vector3 vector29 = gameObject3.transform.position;
									float y13;
									vector29.y = y13 = y12;
									Vector3 vector30;
									gameObject3.transform.position = vector30 = vector29;
									float x5 = playerLeg.transform.position.x;
									Vector3 vector31 = gameObject3.transform.position;
									float x6;
									vector31.x = x6 = x5;
									Vector3 vector32;
									gameObject3.transform.position = vector32 = vector31;
									((ParticleSystem)gameObject3.GetComponent(typeof(ParticleSystem))).startSpeed = UnityEngine.Random.Range((float)(10 - playerSpeed), (float)(15 - playerSpeed));
									gameObject3.active = true;
								}
								((CharacterControl)player.GetComponent(typeof(CharacterControl))).thorn();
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
					GameObject gameObject4 = (GameObject)Instantiate(bloodParticle, transform.position, bloodParticle.transform.rotation);
					delObj.Add(gameObject4);
					gameObject4.transform.parent = bloodParticle.transform.parent;
					int num13 = -1;
					Vector3 vector33 = gameObject4.transform.localPosition;
					float z4;
					vector33.z = z4 = num13;
					Vector3 vector34;
					gameObject4.transform.localPosition = vector34 = vector33;
					float y14 = playerLeg.transform.position.y;
					Vector3 vector35 = gameObject4.transform.position;
					float y15;
					vector35.y = y15 = y14;
					Vector3 vector36;
					gameObject4.transform.position = vector36 = vector35;
					float x7 = playerLeg.transform.position.x;
					Vector3 vector37 = gameObject4.transform.position;
					float x8;
					vector37.x = x8 = x7;
					Vector3 vector38;
					gameObject4.transform.position = vector38 = vector37;
					gameObject4.active = true;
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

	public virtual void rotation()
	{
		_speed = 0f;
		// platformRotDirc is 0 or 1 (from Random.Range(0, 2)); 1 reverses the direction.
		if (platformRotDirc != 0)
		{
			_speed = -1f * platformRotSpeed * Time.deltaTime;
		}
		else
		{
			_speed = platformRotSpeed * Time.deltaTime;
		}
		float num = platformRotUpper.renderer.material.mainTextureOffset.x + _speed;
		Vector2 vector = platformRotUpper.renderer.material.mainTextureOffset;
		float x;
		vector.x = x = num;
		Vector2 vector2;
		platformRotUpper.renderer.material.mainTextureOffset = vector2 = vector;
		// The lower belt scrolls opposite to the upper belt, like a loop.
		float num2 = platformRotLower.renderer.material.mainTextureOffset.x + -1f * _speed;
		Vector2 vector3 = platformRotLower.renderer.material.mainTextureOffset;
		float x2;
		vector3.x = x2 = num2;
		Vector2 vector4;
		platformRotLower.renderer.material.mainTextureOffset = vector4 = vector3;
		// The belt offset is in texture units. Multiplying by platformWidth turns it into world
		// distance moved per frame, which is passed to the player as drift.
		_speed *= platformWidth;
		if (((CharacterControl)player.GetComponent(typeof(CharacterControl))).isGrounded && collided)
		{
			((CharacterControl)player.GetComponent(typeof(CharacterControl))).platformEff = -1f * _speed;
		}
		else if (!((CharacterControl)player.GetComponent(typeof(CharacterControl))).isGrounded)
		{
			((CharacterControl)player.GetComponent(typeof(CharacterControl))).platformEff = 0f;
		}
		// Rolls the left wheel by the belt distance. 114.59156 is 2 × 180/π, treating localScale.y
		// as the wheel diameter: angle in radians = distance / (diameter/2).
		float num3 = platformRotRotL.transform.eulerAngles.z + 114.59156f * _speed / platformRotRotL.transform.localScale.y;
		Vector3 vector5 = platformRotRotL.transform.eulerAngles;
		float z;
		vector5.z = z = num3;
		Vector3 vector6;
		platformRotRotL.transform.eulerAngles = vector6 = vector5;
		// The right wheel copies the left wheel's angle with a fixed 30° offset instead of
		// integrating its own.
		float num4 = platformRotRotL.transform.localEulerAngles.z + 30f;
		Vector3 vector7 = platformRotRotR.transform.localEulerAngles;
		float z2;
		vector7.z = z2 = num4;
		Vector3 vector8;
		platformRotRotR.transform.localEulerAngles = vector8 = vector7;
	}

	public virtual void move()
	{
		// Reverses at the limits with an inset of offset, so the platform does not jitter at the
		// edge.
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
			float num = transform.position.x + platformMoveSpeed * platform.transform.localScale.x * Time.deltaTime;
			Vector3 vector = transform.position;
			float x;
			vector.x = x = num;
			Vector3 vector2;
			transform.position = vector2 = vector;
		}
		else
		{
			float num2 = transform.position.x - platformMoveSpeed * platform.transform.localScale.x * Time.deltaTime;
			Vector3 vector3 = transform.position;
			float x2;
			vector3.x = x2 = num2;
			Vector3 vector4;
			transform.position = vector4 = vector3;
		}
		// Distance moved this frame. A landed player is given it as drift so they ride along.
		moveDis = transform.position.x - oldPos;
		if (((CharacterControl)player.GetComponent(typeof(CharacterControl))).isGrounded && collided)
		{
			((CharacterControl)player.GetComponent(typeof(CharacterControl))).platformEff = moveDis;
		}
		// oldPos is zeroed on retype, so the first frame's moveDis equals the full x position.
		oldPos = transform.position.x;
	}

	public virtual void broken()
	{
		pfSound.broken.Play();
		platform.renderer.enabled = false;
		((BoxCollider)platform.GetComponent(typeof(BoxCollider))).enabled = false;
		brokened = true;
		// The rotating type's parts are separate objects and must be hidden along with the main
		// renderer.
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
		if (bombParticle)
		{
			((PlatformBroken)platformBombBroken.GetComponent(typeof(PlatformBroken))).show(platformType);
		}
		else
		{
			((PlatformBroken)platformBroken.GetComponent(typeof(PlatformBroken))).show(platformType);
		}
		((CharacterControl)player.GetComponent(typeof(CharacterControl))).platformEff = 0f;
		// Clears the contact and the player's drift so nothing from this platform carries over.
		collided = false;
		buffBall.active = false;
	}

	public virtual int randPlatformAct()
	{
		int type = default(int);
		// Random.Range with int arguments excludes the upper bound, so this draws
		// 0..platformTypeMax. The top value is folded onto platformTypeMax - 1, which makes the
		// last type twice as likely. For example, with platformTypeMax 11, the draws 10 and 11
		// both give type 10, a 2-in-12 chance.
		type = UnityEngine.Random.Range(0, platformTypeMax + 1);
		bombParticle = false;
		if (type >= platformTypeMax)
		{
			type = platformTypeMax - 1;
		}
		// Depth bands on fallDistance: shallow bands swap some types for easier ones, and deeper
		// bands swap easy types for harder ones. At fallDistance 700 or more, the raw draw is
		// kept.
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
			if (type == 7)
			{
				type = 2;
			}
		}
		else if (600 > ((CameraDown)cameraObj.GetComponent(typeof(CameraDown))).fallDistance)
		{
			if (type == 0)
			{
				type = 9;
			}
			// Random.Range(0, 10) gives 0..9, so "> 5" converts about 4 in 10 of these type 1
			// draws.
			if (type == 1 && UnityEngine.Random.Range(0, 10) > 5)
			{
				type = 7;
			}
		}
		else if (700 > ((CameraDown)cameraObj.GetComponent(typeof(CameraDown))).fallDistance)
		{
			int num = UnityEngine.Random.Range(0, 10);
			if (type == 0)
			{
				type = 9;
			}
			// In this band, one shared draw decides all three swaps: num > 1 is 8 in 10, and num >
			// 2 is 7 in 10.
			if (type == 1 && num > 1)
			{
				type = 7;
			}
			if (type == 2 && num > 2)
			{
				type = 6;
			}
			if (type == 3 && num > 2)
			{
				type = 6;
			}
		}
		return type;
	}

	public virtual void randPlatform()
	{
		int num = default(int);
		num = randPlatformAct();
		defaultType = num;
		// Rerolls only once on a repeat of the previous platform's type, so two equal neighbours
		// remain possible.
		if (((PlatformControl)platformBef.GetComponent(typeof(PlatformControl))).defaultType == defaultType)
		{
			num = randPlatformAct();
			defaultType = num;
		}
		changeplatformType(num);
		// The coin buff overrides the look after the normal setup. defaultType still holds the
		// rolled type, so platformFlash(false) can restore it.
		if (((CharacterControl)player.GetComponent(typeof(CharacterControl))).playerState.coinBuff)
		{
			num = 3;
			changeplatformType(num);
		}
	}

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

	public virtual void changeplatformType(int _type)
	{
		// Resets per-platform state. This runs on every retype, including flashes.
		oldPos = 0f;
		collided = false;
		brokened = false;
		steped = false;
		startPos = transform.position.y;
		int num = 0;
		Vector3 vector = PlatformBrokenG.transform.localEulerAngles;
		float z;
		vector.z = z = num;
		Vector3 vector2;
		PlatformBrokenG.transform.localEulerAngles = vector2 = vector;
		((PlatformLiquid)platformLiquid.GetComponent(typeof(PlatformLiquid))).hide();
		((PlatformBroken)platformBroken.GetComponent(typeof(PlatformBroken))).hide();
		((PlatformBroken)platformBombBroken.GetComponent(typeof(PlatformBroken))).hide();
		((PlatformEff)platformEff.GetComponent(typeof(PlatformEff))).hide();
		((PlatformEff)platformEff.GetComponent(typeof(PlatformEff))).clearHealthParticle();
		platform.renderer.enabled = true;
		((PlatformBack)platformBack.GetComponent(typeof(PlatformBack))).hide();
		platformType = _type;
		// Width shrinks linearly with disCount. For example, disCount 3 with platformReduce 20
		// gives 0.9. Once the formula would drop below PlatformWidthMin, platformScale keeps its
		// last value.
		if (!(1f - (disCount - 1) / platformReduce < PlatformWidthMin))
		{
			platformScale = 1f - (disCount - 1) / platformReduce;
		}
		// The rotating type spins faster as it gets narrower, so surface speed keeps pace with the
		// smaller size.
		platformRotSpeed = platformDefRotSpeed / platformScale;
		minPlatformWidth = PlatformWidthMin * ((TextureSize)textureObj.GetComponent(typeof(TextureSize))).textureSize[platformType + stage * platformTypeMax].x / textReSize.x;
		float x = 1f * ((TextureSize)textureObj.GetComponent(typeof(TextureSize))).textureSize[platformType + stage * platformTypeMax].x / textReSize.x;
		Vector3 vector3 = platform.transform.localScale;
		float x2;
		vector3.x = x2 = x;
		Vector3 vector4;
		platform.transform.localScale = vector4 = vector3;
		if (platformType == 3 && stage == 0)
		{
			float num2 = ((TextureSize)textureObj.GetComponent(typeof(TextureSize))).textureOffset[platformType + stage * platformTypeMax];
			Vector3 vector5 = coinParticle.transform.localPosition;
			float y;
			vector5.y = y = num2;
			Vector3 vector6;
			coinParticle.transform.localPosition = vector6 = vector5;
		}
		if (platformType == 10)
		{
			// Picks the spin direction once per retype.
			platformRotDirc = UnityEngine.Random.Range(0, 2);
			platform.renderer.enabled = false;
			platformRotUpper.active = true;
			platformRotLower.active = true;
			platformRotRotL.active = true;
			platformRotRotR.active = true;
			float x3 = 1f * ((TextureSize)texturePlatformRotRot.GetComponent(typeof(TextureSize))).textureSize[stage].x / textReSize.x;
			Vector3 vector7 = platformRotRotL.transform.localScale;
			float x4;
			vector7.x = x4 = x3;
			Vector3 vector8;
			platformRotRotL.transform.localScale = vector8 = vector7;
			float y2 = 1f * ((TextureSize)texturePlatformRotRot.GetComponent(typeof(TextureSize))).textureSize[stage].y / textReSize.y;
			Vector3 vector9 = platformRotRotL.transform.localScale;
			float y3;
			vector9.y = y3 = y2;
			Vector3 vector10;
			platformRotRotL.transform.localScale = vector10 = vector9;
			float x5 = 1f * ((TextureSize)texturePlatformRotRot.GetComponent(typeof(TextureSize))).textureSize[stage].x / textReSize.x;
			Vector3 vector11 = platformRotRotR.transform.localScale;
			float x6;
			vector11.x = x6 = x5;
			Vector3 vector12;
			platformRotRotR.transform.localScale = vector12 = vector11;
			float y4 = 1f * ((TextureSize)texturePlatformRotRot.GetComponent(typeof(TextureSize))).textureSize[stage].y / textReSize.y;
			Vector3 vector13 = platformRotRotR.transform.localScale;
			float y5;
			vector13.y = y5 = y4;
			Vector3 vector14;
			platformRotRotR.transform.localScale = vector14 = vector13;
			float x7 = 1f * ((TextureSize)texturePlatformRotUpper.GetComponent(typeof(TextureSize))).textureSize[stage].x / textReSize.x;
			Vector3 vector15 = platformRotUpper.transform.localScale;
			float x8;
			vector15.x = x8 = x7;
			Vector3 vector16;
			platformRotUpper.transform.localScale = vector16 = vector15;
			float y6 = 1f * ((TextureSize)texturePlatformRotUpper.GetComponent(typeof(TextureSize))).textureSize[stage].y / textReSize.y;
			Vector3 vector17 = platformRotUpper.transform.localScale;
			float y7;
			vector17.y = y7 = y6;
			Vector3 vector18;
			platformRotUpper.transform.localScale = vector18 = vector17;
			float x9 = 1f * ((TextureSize)texturePlatformRotLower.GetComponent(typeof(TextureSize))).textureSize[stage].x / textReSize.x;
			Vector3 vector19 = platformRotLower.transform.localScale;
			float x10;
			vector19.x = x10 = x9;
			Vector3 vector20;
			platformRotLower.transform.localScale = vector20 = vector19;
			float y8 = 1f * ((TextureSize)texturePlatformRotLower.GetComponent(typeof(TextureSize))).textureSize[stage].y / textReSize.y;
			Vector3 vector21 = platformRotLower.transform.localScale;
			float y9;
			vector21.y = y9 = y8;
			Vector3 vector22;
			platformRotLower.transform.localScale = vector22 = vector21;
			if (!(platform.transform.localScale.x <= minPlatformWidth))
			{
				float x11 = platformRotUpper.transform.localScale.x * platformScale;
				Vector3 vector23 = platformRotUpper.transform.localScale;
				float x12;
				vector23.x = x12 = x11;
				Vector3 vector24;
				platformRotUpper.transform.localScale = vector24 = vector23;
				float x13 = platformRotLower.transform.localScale.x * platformScale;
				Vector3 vector25 = platformRotLower.transform.localScale;
				float x14;
				vector25.x = x14 = x13;
				Vector3 vector26;
				platformRotLower.transform.localScale = vector26 = vector25;
			}
			// The rotating platform's width is one end wheel plus the belt. The hidden main
			// platform is stretched to match so collider and limits follow.
			platformWidth = platformRotRotL.transform.localScale.x + platformRotUpper.transform.localScale.x;
			float x15 = platformWidth;
			Vector3 vector27 = platform.transform.localScale;
			float x16;
			vector27.x = x16 = x15;
			Vector3 vector28;
			platform.transform.localScale = vector28 = vector27;
			// The limits keep the whole platform on screen, so they must be recomputed whenever
			// platformWidth changes.
			rightLimit = viewportRU.x - platformWidth / 2;
			leftLimit = viewportLD.x + platformWidth / 2;
			// The wheels sit at the belt ends, half the belt width either side of centre.
			float x17 = -0.5f * platformRotUpper.transform.localScale.x;
			Vector3 vector29 = platformRotRotL.transform.localPosition;
			float x18;
			vector29.x = x18 = x17;
			Vector3 vector30;
			platformRotRotL.transform.localPosition = vector30 = vector29;
			float x19 = 0.5f * platformRotUpper.transform.localScale.x;
			Vector3 vector31 = platformRotRotR.transform.localPosition;
			float x20;
			vector31.x = x20 = x19;
			Vector3 vector32;
			platformRotRotR.transform.localPosition = vector32 = vector31;
			float num3 = 0.5f * platformRotUpper.transform.localScale.y + ((TextureSize)texturePlatformRotUpper.GetComponent(typeof(TextureSize))).textureOffset[stage];
			Vector3 vector33 = platformRotUpper.transform.localPosition;
			float y10;
			vector33.y = y10 = num3;
			Vector3 vector34;
			platformRotUpper.transform.localPosition = vector34 = vector33;
			float num4 = -0.5f * platformRotUpper.transform.localScale.y + ((TextureSize)texturePlatformRotLower.GetComponent(typeof(TextureSize))).textureOffset[stage];
			Vector3 vector35 = platformRotLower.transform.localPosition;
			float y11;
			vector35.y = y11 = num4;
			Vector3 vector36;
			platformRotLower.transform.localPosition = vector36 = vector35;
		}
		else
		{
			platform.renderer.enabled = true;
			platformRotUpper.active = false;
			platformRotLower.active = false;
			platformRotRotL.active = false;
			platformRotRotR.active = false;
			// Scaling applies only while the raw texture width is above minPlatformWidth.
			if (!(platform.transform.localScale.x <= minPlatformWidth))
			{
				float x21 = platform.transform.localScale.x * platformScale;
				Vector3 vector37 = platform.transform.localScale;
				float x22;
				vector37.x = x22 = x21;
				Vector3 vector38;
				platform.transform.localScale = vector38 = vector37;
			}
			platformWidth = platform.transform.localScale.x;
			rightLimit = viewportRU.x - platformWidth / 2;
			leftLimit = viewportLD.x + platformWidth / 2;
		}
		// disCount advances only after fallDistance passes disChange × disCount, and only while
		// the platform is still wider than the minimum. This ties narrowing to depth rather than
		// to the number of recycles.
		if (!(disChange * disCount >= ((CameraDown)cameraObj.GetComponent(typeof(CameraDown))).fallDistance) && !(platform.transform.localScale.x <= minPlatformWidth))
		{
			disCount++;
		}
		// Height, texture, collider height and collider centre all index the same [type + stage *
		// platformTypeMax] slot, so every stage needs platformTypeMax entries in each table.
		float num5 = 1f * ((TextureSize)textureObj.GetComponent(typeof(TextureSize))).textureSize[platformType + stage * platformTypeMax].y / textReSize.y;
		Vector3 vector39 = platform.transform.localScale;
		float y12;
		vector39.y = y12 = num5;
		Vector3 vector40;
		platform.transform.localScale = vector40 = vector39;
		platform.renderer.material.mainTexture = ((TextureSize)textureObj.GetComponent(typeof(TextureSize))).texture[platformType + stage * platformTypeMax];
		float num6 = ((PlatformColideHeight)textureObj.GetComponent(typeof(PlatformColideHeight))).platformColideHeigh[platformType + stage * platformTypeMax];
		Vector3 vector41 = ((BoxCollider)platform.GetComponent(typeof(BoxCollider))).size;
		float y13;
		vector41.y = y13 = num6;
		Vector3 vector42;
		((BoxCollider)platform.GetComponent(typeof(BoxCollider))).size = vector42 = vector41;
		float num7 = ((TextureSize)textureObj.GetComponent(typeof(TextureSize))).textureOffset[platformType + stage * platformTypeMax];
		Vector3 vector43 = ((BoxCollider)platform.GetComponent(typeof(BoxCollider))).center;
		float y14;
		vector43.y = y14 = num7;
		Vector3 vector44;
		((BoxCollider)platform.GetComponent(typeof(BoxCollider))).center = vector44 = vector43;
		((PlatformBack)platformBack.GetComponent(typeof(PlatformBack))).show(platformType);
		// changeplatformType can run twice in one recycle (coin buff). The flag keeps the buff
		// ball from being replaced twice; platformRepalce and reset clear it first.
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

	public virtual void reset()
	{
		viewportLD = GuiCameraObj.ViewportToWorldPoint(new Vector3(0f, 0f, GuiCameraObj.nearClipPlane));
		viewportRU = GuiCameraObj.ViewportToWorldPoint(new Vector3(1f, 1f, GuiCameraObj.nearClipPlane));
		upperLimit = viewportRU.y;
		lowerLimit = viewportLD.y;
		rightLimit = viewportRU.x - platformWidth / 2;
		leftLimit = viewportLD.x + platformWidth / 2;
		if (!RuntimeServices.EqualityOperator(delObj, null) && delObj.length > 0)
		{
			IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(delObj);
			while (enumerator.MoveNext())
			{
				object current = enumerator.Current;
				if (!(current is GameObject))
				{
					current = RuntimeServices.Coerce(current, typeof(GameObject));
				}
				GameObject gObj = (GameObject)current;
				Destroy(gObj);
				UnityRuntimeServices.Update(enumerator, gObj);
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
		// A fresh run restarts width shrinking and the blood count.
		disCount = 1;
		randPlatform();
		// The initial stack is spaced one playerHeigh apart by platformNum, below a fixed -3
		// offset, with this collider's centre offset subtracted.
		float num = -3f - playerHeigh * (float)platformNum - platform.transform.localScale.y * ((BoxCollider)platform.GetComponent(typeof(BoxCollider))).center.y;
		Vector3 vector = transform.position;
		float y;
		vector.y = y = num;
		Vector3 vector2;
		transform.position = vector2 = vector;
		// The first platform goes under the player, clamped to the limits. The others are random
		// and then spread by fixPlatformX.
		if (platformNum == 0)
		{
			if (!(player.transform.position.x >= leftLimit))
			{
				float num2 = leftLimit;
				Vector3 vector3 = transform.position;
				float x;
				vector3.x = x = num2;
				Vector3 vector4;
				transform.position = vector4 = vector3;
			}
			else if (!(player.transform.position.x <= rightLimit))
			{
				float num3 = rightLimit;
				Vector3 vector5 = transform.position;
				float x2;
				vector5.x = x2 = num3;
				Vector3 vector6;
				transform.position = vector6 = vector5;
			}
			else
			{
				float x3 = player.transform.position.x;
				Vector3 vector7 = transform.position;
				float x4;
				vector7.x = x4 = x3;
				Vector3 vector8;
				transform.position = vector8 = vector7;
			}
		}
		else
		{
			float num4 = UnityEngine.Random.Range(leftLimit, rightLimit);
			Vector3 vector9 = transform.position;
			float x5;
			vector9.x = x5 = num4;
			Vector3 vector10;
			transform.position = vector10 = vector9;
			fixPlatformX();
		}
	}

	public virtual void Main()
	{
	}
}
