using UnityEngine;

[System.Serializable]
public class GodHand : MonoBehaviour {

	public Camera cameraObj;
	public Camera GuiCameraObj;

	public GameObject handCollide;
	public Vector3 handCollideSartPos;

	public GameObject[]						platform;
	public GameObject 						player;
	public GameObject 						hand;
	public GameObject 						fireParticle;
	public GameObject						collideHead;
	
	public float handWeight;
	public float handStopHeigh;
	public float moveSpeed;
	public float sliderSpped;
	public float killSpeed;
	public float killHeigh;

	public Vector3 							startPos;
	public float rotSpeed;
	public Vector2 rotRange;
	public float rotSen;

	private Vector2							damp;
	private Vector3							viewportLD;
	private Vector3							viewportRU;
	private float							viewportHeigh;
	private float							upperLimit;
	private float							lowerLimit;
	private float							rightLimit;
	private float							leftLimit;
	private float							randomGoal;

	private float idleTimer;
	private float idleCounter;
	private float idleRandomTimer;

	private float 							moveDir;
	public bool fall;
	public bool shake;
	private bool fallPrep;
	public int fallPassble;

	public float callRandTime;
	private float randTime;
	private int rand;
	private GameObject collidePlatform;

	private bool collide;

	/// <summary>
	/// The x limits are inset by half of handWeight so the hand's centre keeps the whole hand on
	/// screen.
	/// </summary>
	public virtual void Start (){
		viewportLD = GuiCameraObj.ViewportToWorldPoint(new Vector3(0,0,GuiCameraObj.nearClipPlane));
		viewportRU = GuiCameraObj.ViewportToWorldPoint(new Vector3(1,1,GuiCameraObj.nearClipPlane));
		viewportHeigh = viewportRU.y - viewportLD.y;
		
		upperLimit = viewportRU.y;
		lowerLimit = viewportLD.y;
		rightLimit = viewportRU.x - handWeight/2;
		leftLimit = viewportLD.x + handWeight/2;

		// Only stage 0 keeps a hand; any other stage of CameraDown destroys it at once.
		if(((CameraDown)cameraObj.GetComponent(typeof(CameraDown))).stage != 0){
			Destroy(transform.gameObject);
		}
		
		// hand wave Stand-By
		idleTimer = 0;
		idleCounter = 0;
		idleRandomTimer = Random.Range(3.0f, 6.0f);

		// Idle clips sit on layers -1 and 0, below the layer-10 slam, shake and back clips, so
		// those play over idle motion.
		hand.animation["idle1"].layer = -1;
		hand.animation["idle2"].layer = 0;
		hand.animation["idleBase"].layer = 0;

		// hard hand Down-Up Animation set
		hand.animation["GU"].layer = 10;
		hand.animation["GU"].wrapMode = WrapMode.Once;

		// hand shake Rock!
		hand.animation["ShakeHand2"].layer = 10;
		hand.animation["ShakeHand2"].wrapMode = WrapMode.Once;

		// hand shake
		hand.animation["ShakeHand"].layer = 10;
		hand.animation["ShakeHand"].wrapMode = WrapMode.Once;

		// hand back
		hand.animation["Back"].layer = 10;
		hand.animation["Back"].wrapMode = WrapMode.Once;

		// hand collide start position
		handCollideSartPos = handCollide.transform.localPosition;
		// hand model start position
		startPos = transform.localPosition;

		screenSize();
		randomGoal = Random.Range(leftLimit, rightLimit);

		//platform obj return at CameraDown script on cameaObj!
		platform = new GameObject[((CameraDown)cameraObj.GetComponent(typeof(CameraDown))).platform.Length];
		for(int i = 0; i < platform.Length; i++)
			platform[i] = ((CameraDown)cameraObj.GetComponent(typeof(CameraDown))).platform[i];
		
		// reset must run after startPos and handCollideSartPos are captured, because it moves the
		// hand back to them.
		reset();
	}

	public virtual void Update (){
		// With fallPassble at 0 the hand stays frozen: it neither moves, idles nor rotates.
		if(fallPassble != 0){

			if(shake){ //start!! StartHand Shake by CameraDown.cs
				shakeHande();
			}

			// The platform under the player is only recorded while the hand is not touching the
			// player, so a contact cannot overwrite it.
			if(!collide){ // First chance at collide platform
				foreach(GameObject c in platform){//platform Array is return player collide platform!
					if(c == ((CharacterControl)player.GetComponent(typeof(CharacterControl))).colObjParent)
						collidePlatform = ((CharacterControl)player.GetComponent(typeof(CharacterControl))).colObjParent;
				}
			}
			// hand no shake status
			if(!fallPrep && !hand.animation.IsPlaying("ShakeHand2")){
				// idle1 comes back once an alternate idle clip has played out.
				if(!hand.animation.IsPlaying("idleBase") && !hand.animation.IsPlaying("idle2"))
					hand.animation.CrossFade("idle1", 0.2f, PlayMode.StopAll);
				idleTimer += Time.deltaTime;
				if(idleTimer >= idleRandomTimer){ // idle1 arm animation after idleRandTime
					idleCounter = Random.Range(0, 3);
					switch((int)idleCounter){
					case 0:
						hand.animation.CrossFade("idleBase", 0.2f, PlayMode.StopAll);
						break;
					
					case 1:
						hand.animation.CrossFade("idle2", 0.2f, PlayMode.StopAll);
						break;
						
					case 2:
						hand.animation.CrossFade("idle1", 0.2f, PlayMode.StopAll);
						break;
					}
					idleTimer = 0;
					idleRandomTimer = Random.Range(3.0f, 6.0f);
				}
			}
			// The vertical limits are refreshed every fifth frame, not every frame.
			if(Time.frameCount%5 == 0)
				screenSize();
			if(!fall){ // before the hand collide on gameObject

				// Eases toward a height handStopHeigh of the screen below the top; for example a
				// height of 10 and 0.2 puts the target 2 below upperLimit.
				float y = Mathf.Lerp(transform.position.y, upperLimit - viewportHeigh*handStopHeigh, moveSpeed * Time.deltaTime);
				transform.position = new Vector3(transform.position.x, y, transform.position.z);	//hand top side move

				// Within 0.5 of the goal counts as arrived, and only then can a slam be prepared
				// or a new goal picked.
				if(Mathf.Abs(transform.position.x - randomGoal) >= 0.5f){ //x move
					float x = Mathf.SmoothDamp(transform.position.x, randomGoal, ref damp.x, sliderSpped);
					transform.position = new Vector3(x, transform.position.y, transform.position.z);
				}else if(fallPrep){
					transform.localRotation = Quaternion.Slerp(transform.localRotation, Quaternion.Euler(0, 0, 0), Time.deltaTime * rotSpeed * 5);
					// The drop waits until the shake clip ends and the hand has turned nearly
					// level.
					if(!hand.animation.IsPlaying("ShakeHand2"))// Shake animation length
						if(Mathf.Abs(Mathf.DeltaAngle(0, transform.localEulerAngles.y)) < rotSen * 9){
							((ParticleOff)fireParticle.GetComponent(typeof(ParticleOff))).reset();
							fall = true;
						}
				}else{ // hand randam move!
					randomGoal = Random.Range(leftLimit, rightLimit);

					// rand is redrawn at most once per callRandTime, so one draw can trigger
					// several slams in that window.
					if(Time.time - randTime > callRandTime){
						randTime = Time.time;               //rand number - max number is 100!  (faith = 100 ~ 0)
						rand = Random.Range(0, 100);        //ex) fallPassble = 80;   true() rand:~79 , false() rand:81~
					}                                       // because faith is random, result of true() is not 100%

					// With fallPassble 80, draws 0 to 79 slam, about an 80% chance per draw.
					if(rand < fallPassble){ // Fall ChangCe!
						hand.animation.CrossFade("GU", 0.2f, PlayMode.StopAll); // hand Down!!
						fallPrep = true;
					}
				}
			}else{ // hand collide on gameObject
				handDown();
			}

			// Goals right of the hand give a positive moveDir; rotSen is a dead zone so small gaps
			// leave the hand level.
			moveDir = randomGoal - transform.position.x;
			if(!fall){ //hand and content rotate with randowGoal (left < ->,-> right)
				if(moveDir > rotSen){//revers
					transform.localRotation = Quaternion.Slerp(transform.localRotation, Quaternion.Euler(0, rotRange.x, 0), Time.deltaTime * rotSpeed);
				}else if(moveDir < -rotSen){
					transform.localRotation = Quaternion.Slerp(transform.localRotation, Quaternion.Euler(0, rotRange.y, 0), Time.deltaTime * rotSpeed);
				}else{ // hand no rotate
					transform.localRotation = Quaternion.Slerp(transform.localRotation, Quaternion.Euler(0, 0, 0), Time.deltaTime * rotSpeed);
				}
			}else{ //hand Down! content rotate
				if(moveDir > rotSen){//revers
					transform.localRotation = Quaternion.Slerp(transform.localRotation, Quaternion.Euler(0, -20, 0), Time.deltaTime * rotSpeed * 2);
				}else if(moveDir < -rotSen){
					transform.localRotation = Quaternion.Slerp(transform.localRotation, Quaternion.Euler(0, 20, 0), Time.deltaTime * rotSpeed * 2);
				}else{ // hand no rotate
					transform.localRotation = Quaternion.Slerp(transform.localRotation, Quaternion.Euler(0, 0, 0), Time.deltaTime * rotSpeed);
				}
			}
		}
	}

	public virtual void handDown(){
		// Descent eases toward, and ends within 1 of, the height killHeigh of the screen above
		// the bottom.
		if(Mathf.Abs(lowerLimit + viewportHeigh * killHeigh - transform.position.y) >= 1){ // hand position is lowLimit + killHeigh
			float y = Mathf.SmoothDamp(transform.position.y, lowerLimit + viewportHeigh * killHeigh, ref damp.y, killSpeed);
			transform.position = new Vector3(transform.position.x, y, transform.position.z);
		}else{ // hand hard Down finish
			fall = false;
			fallPrep = false;
			
			handCollide.transform.localPosition = handCollideSartPos;
			handCollide.active = true;

			// Setting rand above fallPassble keeps the next check from slamming again until a new
			// draw.
			rand = fallPassble + 1; //end fallPassble
		}
		
		randomGoal = Random.Range(leftLimit, rightLimit);
	}

	/// <summary>
	/// The limits come from the player's viewport corners, overriding the ones set from the GUI
	/// camera in Start.
	/// </summary>
	public virtual void screenSize(){ //this camera 0 < x < 1 , 0 < y < 1
		upperLimit = ((CharacterControl)player.GetComponent(typeof(CharacterControl))).viewportRU.y;
		lowerLimit = ((CharacterControl)player.GetComponent(typeof(CharacterControl))).viewportLD.y;
	}

	public virtual void shakeHande(){
			hand.animation.CrossFade("ShakeHand2", 0.2f, PlayMode.StopAll);
	}

	public virtual void reset(){ // SetUp!! Back at start Position!
		fall = false;
		fallPrep = false;
		// Same as after a slam: no fall until the next random draw.
		rand = fallPassble + 1;

		screenSize();
		transform.localPosition = new Vector3(transform.localPosition.x, startPos.y, transform.localPosition.z);

		handCollide.transform.localPosition = new Vector3(handCollide.transform.localPosition.x, handCollideSartPos.y, handCollide.transform.localPosition.z);
		
		handCollide.active = true;
	}

	public virtual void OnCollisionEnter(Collision collision){
		GameObject parentObj = null;
		// Colliders with no parent leave parentObj null, which is then handled as neither player
		// nor platform.
		try{
			parentObj = collision.collider.transform.parent.gameObject;
		}catch(System.Exception){}
		if(parentObj == player){ // When Player Collide on hand!
			collideHead.active = false;
			collide = true;
			fall = false;
			fallPrep = false;
			handCollide.transform.localPosition = handCollideSartPos;
			handCollide.active = true;
			foreach(ContactPoint contact in collision.contacts){ //only hand head ground call! 
				// An upward normal of 0.9 or more means the player was struck from above and gets
				// handAttack; side contacts only shake the hand.
				if(contact.normal.y >= 0.9f){ // Player Head active FALSE!!
					((CharacterControl)player.GetComponent(typeof(CharacterControl))).handAttack();
					try{ // PlatformControl is not null when Hand collide Platform And Player collide ground!
						// Platform Hard Broken Call!
						((PlatformControl)collidePlatform.GetComponent(typeof(PlatformControl))).broken();
					}catch(System.Exception){}
				}else{
					shakeHande();
				}
			}
		}
		// Platform Broken Call!
		try{
			((PlatformControl)parentObj.GetComponent(typeof(PlatformControl))).broken();
			if(collidePlatform == parentObj) //chance Player Attack bool
				((CharacterControl)player.GetComponent(typeof(CharacterControl))).playerState.broken = true;
		}catch(System.Exception){}
	}

	public virtual void OnCollisionExit(Collision collisionInfo){
		collide = false;
	}
}
