/*
 * Drives a physics-driven falling object that only exists in stage 1. It warns and plays a falling
 * sound while above or inside the view, and on a hit it damages the player or sounds a platform
 * hit. After a hit it drops a particle burst and is parked far below the view. From there Update
 * rolls at intervals to decide when replace drops it again from above. Fall speed is capped each
 * frame. beanAttach limits player damage to one hit per fall, and the clones kept in delObj live
 * until reset destroys them.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class Bean : MonoBehaviour {
	public Camera cameraObj;
	public GameObject collidObj;
	public Camera GuiCameraObj;
	public GameObject sound;
	public Vector3 beanCollideSartPos;
	public GameObject player;
	public Vector2 beanSize;
	private Vector3 viewportLD;private Vector3 viewportRU;
	private float upperLimit;private float lowerLimit;
	private float rightLimit;private float leftLimit;
	public int fallPassble;
	public float callRandTime;
	public float attackVelocity;
	private float randTime;
	private int rand;
	public bool beanAttach;
	private AudioSource hitPlayer,hitPlatform,beanFall;
	[HideInInspector]
	public float platformEff;
	private bool collide;
	public GameObject particleObj;
	public float maxfallSpeed;
	private float fallSpeed;
	private List<GameObject> delObj;

	public void Start () {
		viewportLD = GuiCameraObj.ViewportToWorldPoint(new Vector3(0,0,GuiCameraObj.nearClipPlane));
		viewportRU = GuiCameraObj.ViewportToWorldPoint(new Vector3(1,1,GuiCameraObj.nearClipPlane));
		upperLimit = viewportRU.y;
		lowerLimit = viewportLD.y;
		rightLimit = viewportRU.x - beanSize.x;
		leftLimit = viewportLD.x + beanSize.x;
		GetComponent<Warning>().hide();
		// Destroy takes effect at the end of the frame, so the rest of Start still runs for a bean
		// that is being removed.
		if (cameraObj.GetComponent<CameraDown>().stage != 1){
		    Destroy(transform.gameObject);
		    Destroy(particleObj);
		}
		AudioSource[] _sound = sound.GetComponents<AudioSource>();
		hitPlayer = _sound[18];hitPlatform = _sound[19];beanFall = _sound[20];
		rightLimit = viewportRU.x - beanSize.x;
		leftLimit = viewportLD.x +  beanSize.x;
		delObj = new List<GameObject>();
		// reset parks the bean one view height below the view; Update then starts rolling for a
		// drop.
		reset();
	}

	public void Update () {
		if(transform.position.y < upperLimit)
			GetComponent<Warning>().hide();
		// While resting on something, the bean is shifted sideways by platformEff each frame,
		// which is set from outside. Otherwise the fall speed is sampled for the particle burst.
		if(collide){
			Vector3 pos = transform.position;
			pos.x = transform.position.x + platformEff;
			transform.position = pos;
		}else
			fallSpeed = rigidbody.velocity.y /6;
		// Caps the downward speed at maxfallSpeed plus the camera's fall speed. With 10 and 2,
		// velocity.y is held at -12 or above.
		if(!(rigidbody.velocity.y >= -(maxfallSpeed + cameraObj.GetComponent<CameraDown>().fallSpeed))){
			Vector3 vel = rigidbody.velocity;
			vel.y = -(maxfallSpeed + cameraObj.GetComponent<CameraDown>().fallSpeed);
			rigidbody.velocity = vel;
		}

		if(!player.GetComponent<CharacterControl>().playerState.dead){
			Vector3 zPos = transform.position;
			zPos.z = 0;
			transform.position = zPos;
			if(Time.frameCount % 5 == 0) 	screenSize();
			if(transform.position.y > lowerLimit ){
				// Falling faster than attackVelocity counts as an attack fall: beanAttach is
				// false, so a player hit will register. Anything slower sets beanAttach and fades
				// the falling sound.
				if(rigidbody.velocity.y < attackVelocity){
					// The falling sound only starts once the bean is within one view height above
					// the top edge.
					if(!(transform.position.y > upperLimit + (upperLimit-lowerLimit))){
						if(!beanFall.isPlaying){
							beanFall.volume = sound.GetComponent<AudioVolume>().soundDefVolume[20];
							beanFall.pitch = Random.Range(0.7f,0.9f);
							beanFall.Play();
						}
					}
					// The warning shows while the bean is above the view but under three view
					// heights above it.
					if(transform.position.y >= upperLimit + (upperLimit-lowerLimit)*3)
						GetComponent<Warning>().hide();
					else if(transform.position.y > upperLimit)
						GetComponent<Warning>().show();
					beanAttach = false;
				}else{
					beanAttach = true;
					beanFall.volume = Mathf.Lerp(beanFall.volume,0,Time.deltaTime*Mathf.Abs(rigidbody.velocity.y)/5);
				}
			}else{
				beanFall.volume = Mathf.Lerp(beanFall.volume,0,Time.deltaTime*Mathf.Abs(rigidbody.velocity.y)/5);
			}
			// Once the bean is a view height below the view, a number from 0 to 99 is rolled every
			// callRandTime seconds. It drops again when that number is under fallPassble, so 30
			// gives a 30% chance per roll.
			if(transform.position.y <= lowerLimit - (upperLimit-lowerLimit)){
				if(!(Time.time - randTime <= callRandTime)){
					randTime = Time.time;
					rand = Random.Range(0,100);
				}
				if(rand < fallPassble){
					replace();
				}else{
					Vector3 pos = transform.position;
					// Parking five view heights down keeps it inside the rolling zone, so it can
					// drop again later.
					pos.y = lowerLimit-(upperLimit-lowerLimit)*5;
					transform.position = pos;
				}
			}
		}
	}
	public void screenSize(){
		upperLimit = player.GetComponent<CharacterControl>().viewportRU.y;
		lowerLimit = player.GetComponent<CharacterControl>().viewportLD.y;
	}

	public void reset(){
			Vector3 pos = transform.position;
			pos.y = lowerLimit - (upperLimit - lowerLimit);
			transform.position = pos;
			if(delObj.Count > 0){
				foreach(GameObject g in delObj){
					if(g != null){
						Destroy(g);
					}
				}
				delObj = new List<GameObject>();
			}
	}
	public void replace(){
		Vector3 pos = transform.position;
		pos.x = Random.Range(leftLimit,rightLimit);
		transform.position = pos;
		pos = transform.position;
		pos.y = upperLimit + (upperLimit-lowerLimit);
		transform.position = pos;
		pos = transform.position;
		pos.z = 0;
		transform.position = pos;
		rigidbody.velocity = new Vector3(0,0,0);
		transform.localEulerAngles = new Vector3(Random.Range(0,360),Random.Range(0,360),Random.Range(0,360));
		beanAttach = false;
		GetComponent<Warning>().show();
		// Sets rand above fallPassble so the old roll cannot trigger another replace before a new
		// roll.
		rand = fallPassble + 1;
	}
	public void collideAct(){
		// Moves the template to the contact side and clones it. The clone's particle speed grows
		// as the bean falls faster: velocity -12 gives fallSpeed -2 and a speed from 12 to 17.
		particleObj.transform.position = collider.ClosestPointOnBounds(transform.position) - new Vector3(0,2,0);
		GameObject obj = (GameObject)Instantiate(particleObj,particleObj.transform.position,particleObj.transform.rotation);
		delObj.Add(obj);
		obj.transform.parent = particleObj.transform.parent;
		obj.GetComponent<ParticleSystem>().startSpeed = Random.Range(10-fallSpeed,15-fallSpeed);
		obj.active = true;
	}

	public void OnCollisionEnter(Collision collision)  {
		beanFall.Stop();
		GameObject hitObj = collision.collider.gameObject;
		collide = true;
		GameObject hitParent = null;
		// A collider with no parent throws here, and hitParent stays null.
		try{
			hitParent = collision.collider.transform.parent.gameObject;
		}catch(System.Exception){
		}
		// Only a collider whose parent is the player counts as a player hit. beanAttach is set at
		// once, so further contacts in the same fall skip beanAttack.
		if(hitParent == player && !beanAttach){
			beanAttach = true;
			player.GetComponent<CharacterControl>().beanAttack();
		}
		else	if(!hitPlatform.isPlaying)
			hitPlatform.Play();
		collideAct();
		Vector3 pos = transform.position;
		pos.y = lowerLimit-(upperLimit-lowerLimit)*5;
		transform.position = pos;
	}
	public void OnCollisionExit(Collision collision)  {
		// Leaving anything but the player ends the sideways drift.
		if(collision.gameObject != player){
			collide = false;
			platformEff = 0;
		}
	}
}
