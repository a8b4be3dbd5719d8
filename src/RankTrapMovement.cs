/*
 * Drives one rising trap. It spawns below the visible area, slides left and right while spinning
 * its bomb model, and breaks when it climbs near the top of the view or something collides with
 * it. Start caches the platform list, the horizontal limits and two break sounds. create places
 * the trap and starts it moving. Each frame, Update moves it, refreshes the vertical limits from
 * the player's CharacterControl, grows its trigger range with the player's fall distance and
 * animates the alpha of the range sprite. The trigger callbacks record which platforms, and
 * whether the player, are inside the range; breakTrap uses those flags to call rankAttack and to
 * break each platform inside.
 */
using UnityEngine;

[System.Serializable]
public class RankTrapMovement : MonoBehaviour {

	public Camera GuiCameraObj;														//gui camera obj
	public GameObject player;														//遊戲player
	
	/// <summary>
	/// Set by the trigger callbacks. While it is true, Update ping-pongs the range alpha and
	/// breakTrap calls the player's rankAttack.
	/// </summary>
	private bool				playerInRange			= false;					//player若進入碰撞區執行一次
	
	[HideInInspector]
	public float				upperLimit;												//可平台生成區上限(計算於screenSize())
	[HideInInspector]
	public float				lowerLimit;												//可平台生成區下限(計算於screenSize())
	[HideInInspector]
	public float				rightLimit;												//可平台生成區右限(計算於screenSize()
	[HideInInspector]
	public float				leftLimit;												//可平台生成區左限(計算於screenSize())
	/// <summary>
	/// The x value insets the horizontal limits by half its size in Start, and by a full width
	/// again in create and move. The y value sets how far below the top edge the trap breaks (half
	/// of y) and how far above it the trap is destroyed (ten times y).
	/// </summary>
	public	Vector2				size						= new Vector2 (48, 100);	//可平台生成區上下左右的間距
	
	private	bool				rightMove				= false;					//物件向右移動
	public	float				moveSpeed				= 10.0f;					//物件移動速度
	public	float				rotSpeed				= 10.0f;					//物件旋轉速度		
	public	bool				startMove				= false;					//開始移動
	public GameObject			sound;													//音效源
		   /// <summary>
		   /// Filled in Start with the second AudioSource and the last one on sound, so sound needs
		   /// at least two sources.
		   /// </summary>
		   AudioSource[]		trapBreakSound;											//炸彈被player打掉時音效
		
	public GameObject 			rangeObj;												//顯示機關範圍
		
	public int 					id;														//主角ID
		   bool 				getPic					= false;						//使否讀圖
		   
		   GameObject[]			platform;												//平台陣列			
		   /// <summary>
		   /// Indexed by each platform's platformNum, so those numbers must lie within the bounds
		   /// of the platform array.
		   /// </summary>
		   bool[]				platformInRange;										//判斷平台是否在碰撞器內，預設值為0(false)

	public float				defRange				= 1;							//機關範圍大小
	public float				maxRange				= 4;							//機關最大範圍
	
	public Vector2 				alphaRange				= new Vector2(0.2f, 1.0f);		//顏色變換範圍
	public float				alphaSpeed				= 1.1f;							//顏色變化速度
	[HideInInspector]
	public bool					alpha					= false;						//顏色到底
		   /// <summary>
		   /// Only x is used, as the SmoothDamp velocity that swapValue, fadeIn and fadeOut all
		   /// share.
		   /// </summary>
		   Vector2 				alphaTemp				= new Vector2(0,0);				//SmoothDamp使用
	
	[HideInInspector]
	public float				alphaColor				= 0;							//機關範圍顏色
	
		   /// <summary>
		   /// True from Start and again after the player leaves the range. While it is true, Update
		   /// fades the range sprite down.
		   /// </summary>
		   bool					callFadeOut				= false;						//執行CallFadeOutt
	//---------------------------讀取主角資訊----------------------------
	
	public GameObject userObj;															//玩家面貌物件
		
	//---------------------------機關物件----------------------------
	
	public GameObject cameraObj;														//場景攝影機
	public GameObject trapControlObj;													//場景物件
	public GameObject bombObj;															//爆炸物件
	public GameObject rankObj;															//數字物件
	public GameObject breakParticle;													//爆炸特效
	public GameObject smokeParticle;													//煙霧特效
	public GameObject collide;															//機關碰撞器
	public GameObject collideRange;														//機關範圍碰撞器
	Vector3 viewportLD;																	//MainCamera畫面觀察左下角
	Vector3 viewportRU;																	//MainCamera畫面觀察右上角
	float viewportHeigh;																//MainCamera畫面觀察高度
	float viewportWeigh;																//MainCamera畫面觀察寬度
	
	
	public void  Start () {
		
		platform				= cameraObj.GetComponent<CameraDown>().platform;					//取出場景上的平台物件
		platformInRange			= new bool [platform.Length];									//新增平台是否在範圍內的陣列
		
		// The corners are taken only once, here, so the horizontal limits below follow the GUI
		// camera's view at start. Only the vertical limits are refreshed later, by screenSize.
		viewportLD				= GuiCameraObj.ViewportToWorldPoint(new Vector3(0,0,GuiCameraObj.nearClipPlane));		//取得MainCamera畫面觀察左下角
		viewportRU				= GuiCameraObj.ViewportToWorldPoint(new Vector3(1,1,GuiCameraObj.nearClipPlane));		//取得MainCamera畫面觀察右上角
		viewportHeigh			= viewportRU.y - viewportLD.y;										//取得MainCamera畫面觀察高度
		viewportWeigh			= viewportRU.x - viewportLD.x;										//取得MainCamera畫面觀察寬度
		
		upperLimit				= viewportRU.y;
		lowerLimit				= viewportLD.y;
		// Inset by half of size.x. With the default 48, each limit sits 24 units inside its edge.
		rightLimit				= viewportRU.x	- size.x/2;
		leftLimit				= viewportLD.x 	+ size.x/2;
		
		trapBreakSound			= new AudioSource[2];
		
		var tempAudio			= sound.GetComponents<AudioSource>();
		
		trapBreakSound[0]		= tempAudio[1];
		// Index 1 and the last index give the same source when exactly two sources exist.
		trapBreakSound[1]		= tempAudio[sound.GetComponents<AudioSource>().Length-1];
		
		setRange(defRange);
		
		callFadeOut				= true;
	}
	
	public int nowScore () {
		
		return	player.GetComponent<CharacterControl>().playerFallDis;
	}																													//顯示現在分數
	
	public void setRange (float _range) {
		
		//取得CapsuleCollider的Component
		collideRange.GetComponent<CapsuleCollider>().radius	= _range;		//將_range指定到CapsuleCollider中的radius
		
		//改變機關範圍大小
		Vector3 rangeScale				= rangeObj.transform.localScale;
		rangeScale.x					= _range;							//將_range指定到rangeObjs中的localScale.X
		rangeScale.y					= _range;							//將_range指定到rangeObjs中的localScale.Y
		rangeObj.transform.localScale	= rangeScale;
	}																													//設定機關範圍大小
	
	public void create (float _moveSpeed) {
		
		active							= true;
		// The vertical limits are refreshed first, so the spawn height uses the current view.
		screenSize ();
		
		startMove						= true;
		Vector3 tempPos					= transform.localPosition;
		// Placing the centre one range radius below the bottom edge keeps the whole range circle
		// out of view at spawn.
		tempPos.y						= lowerLimit									
										- collideRange.GetComponent<CapsuleCollider>().radius;	//出現位置為場景下方(加上範圍半徑)
		transform.localPosition			= tempPos;
		tempPos							= transform.localPosition;
		// The spawn x is kept a further size.x inside the limits, the same band that move bounces
		// within. With the default 48, that is 72 units in from each edge as measured at Start.
		tempPos.x						= Random.Range(leftLimit	+ size.x			
														, rightLimit	- size.x );		//出現位置隨機
		transform.localPosition			= tempPos;
		moveSpeed						= _moveSpeed;										//指定目前移動速度
		
		// Multiplies whatever rotSpeed already holds. For example, the default 10 with a move
		// speed of 5 gives 50 degrees per second.
		rotSpeed						*= moveSpeed;											//指定旋轉速度
	}																													//生成機關
	
	public void setTexture (Texture2D _texture
							,int _id) {
		
		id = _id;
		
		// Without a texture, Update polls the control object's playerPic for this id until one
		// appears.
		if(_texture!=null)	userObj.renderer.material.mainTexture	= _texture;					//指定player圖片
		else				getPic									= true;						//沒圖就設getPic=true
	}																													//指定player身分圖片

	public void setRank	(string _rank) {
		
		int input;
		
		//將輸入字串轉成數字
		int.TryParse(_rank, out input);
		
		rankObj.GetComponent<NumDisplay>().updataNum(input);
	}																													//顯示數字及相關設定
	
	/// <summary>
	/// Bounces between leftLimit + size.x and rightLimit - size.x. Past either bound the direction
	/// flips, and the bomb model spins around y in the matching direction.
	/// </summary>
	public void move () {
		
		//向左邊移動
		if(transform.position.x > rightLimit - size.x)			rightMove				= false;
		
		//向右邊移動
		if(transform.position.x < leftLimit  + size.x)			rightMove				= true;
		
		//機關移動
		if(rightMove) {
			Vector3 tempPos							= transform.position;
			tempPos.x								+= moveSpeed	* Time.deltaTime;
			transform.position						= tempPos;
			Vector3 tempRot							= bombObj.transform.localEulerAngles;
			tempRot.y								+= rotSpeed		* Time.deltaTime;
			bombObj.transform.localEulerAngles		= tempRot;
		} else {
			Vector3 tempPos							= transform.position;
			tempPos.x								-= moveSpeed	* Time.deltaTime;
			transform.position						= tempPos;
			Vector3 tempRot							= bombObj.transform.localEulerAngles;
			tempRot.y								-= rotSpeed		* Time.deltaTime;
			bombObj.transform.localEulerAngles		= tempRot;
		}
	}																													//物件移動

	public void Update () {
		
		// The vertical limits follow the moving camera each frame, before the position checks
		// below use them.
		screenSize ();							//讀取鏡頭大小
		
		//執行物件移動
		if(startMove)													move();
		
		//當碰撞器出現於畫面上時被碰觸
		if(transform.localPosition.y > upperLimit - (size.y/2))
		if(collide.GetComponent<CapsuleCollider>().enabled)				breakTrap();
		
		//當物件跑出場景畫面後消除
		if(transform.localPosition.y > upperLimit +size.y*10)			destry();
		
		//取得player圖片
		if(getPic) {
			
			// Polled every frame while getPic is set. id must be a valid index into playerPic.
			Texture2D tempPic										= trapControlObj.GetComponent<RankTrapControl>().playerPic[id];
			
			if(tempPic!=null) {
			
				userObj.renderer.material.mainTexture			= tempPic;
				getPic											= false;
			}
			
		}
		
		//範圍顏色變換
		if(playerInRange)		swapValue(alphaRange.x, alphaRange.y);
		// The trigger callbacks always set these two flags opposite to each other, so exactly one
		// of the alpha animations runs each frame.
		if(callFadeOut)			fadeOut(alphaRange.x);
		
		// nowScore() and 600 are both ints, so the range grows in whole steps. A fall distance of
		// 1500 gives 1500/600 = 2 and a range of 3. From 1800 on, the default values reach the cap
		// of maxRange, 4.
		float range												= defRange + nowScore()/600;
		
		//更新機關範圍大小
		if(range < maxRange)		setRange(range);
		else						setRange(maxRange) ;
	}

	public void destry () {
		
		//刪除場景事件
		Destroy(transform.gameObject);
	}
	
	public void screenSize() {
		
		//設定限制範圍，方便看
		//射線檢測 : 解決鏡頭會移動問題
		upperLimit = player.GetComponent<CharacterControl>().viewportRU.y;
		// Only the vertical limits come from the player's CharacterControl viewport corners; the
		// horizontal limits keep their Start values.
		lowerLimit = player.GetComponent<CharacterControl>().viewportLD.y;
	}																												//更新鏡頭範圍及相關資訊
	
	//====================================機關事件====================================
	
	public void breakTrap() {
		
		//刪除碰撞
		collide.GetComponent<CapsuleCollider>().enabled	= false;
		// Disabling the body collider is what stops the height check in Update from calling
		// breakTrap a second time.
		collideRange.GetComponent<CapsuleCollider>().enabled = false;
		
		//取消顯示範圍
		rangeObj.active										= false;
		
		//顯示特效部分
		breakParticle.active								= true;
		smokeParticle.active								= true;
		
		//取消外觀
		bombObj.active										= false;
		
		//停止移動
		startMove											= false;
		
		//取得音效
		trapBreakSound[0].Play();
		trapBreakSound[1].Play();
		
		//施展技能
		if(playerInRange)									player.GetComponent<CharacterControl>().rankAttack();
		
		// Each platform whose flag was set by OnTriggerEnter and not cleared by OnTriggerExit has
		// its broken pieces aimed away from the trap, and is then broken.
		for(int i = 0; i < platform.Length; i++){
			
			if(platformInRange[i] == true){
				
				GameObject tempPlatG								= platform[i].GetComponent<PlatformControl>().PlatformBrokenG;
				
				//平台碎片噴出角度計算
				Vector2 tempVec2	= new Vector2();
				tempVec2.x		=	tempPlatG.transform.position.x-transform.position.x;
				tempVec2.y		=	tempPlatG.transform.position.y-transform.position.y;
				
				if(tempPlatG.transform.position.x>transform.position.x) {
					
					Vector3 tempAngles								= tempPlatG.transform.localEulerAngles;
					// The angle to straight down (0,-1) is between 0 and 180 degrees, and the sign
					// follows the side. Pieces level with the trap on the right give (1,0) and z =
					// 90; on the left, z = -90.
					tempAngles.z									= Angle(tempVec2,new Vector2(0,-1));
					tempPlatG.transform.localEulerAngles			= tempAngles;
					
				}else{
					
					Vector3 tempAngles								= tempPlatG.transform.localEulerAngles;
					tempAngles.z									= -Angle(tempVec2,new Vector2(0,-1));
					tempPlatG.transform.localEulerAngles			= tempAngles;
				}
				
				//呼叫平台消失事件
				platform[i].GetComponent<PlatformControl>().broken();
			}
			
		}
	}																													//機關被爆破
	
	/// <summary>
	/// Clamps the dot product to [-1, 1] so rounding in the normalized vectors cannot push Acos
	/// outside its domain. The result is unsigned, from 0 to 180 degrees.
	/// </summary>
	public float Angle (Vector3 from, Vector3 to) {
		
		return	Mathf.Acos(Mathf.Clamp(Vector3.Dot(from.normalized, to.normalized), -1.0f, 1.0f)) * Mathf.Rad2Deg;
	}																													//Vector3內積計算
	
	/// <summary>
	/// Same as the Vector3 overload. The Vector2 arguments in breakTrap select this one.
	/// </summary>
	public float Angle (Vector2 from, Vector2 to) {
		
		return	Mathf.Acos(Mathf.Clamp(Vector2.Dot(from.normalized, to.normalized), -1.0f, 1.0f)) * Mathf.Rad2Deg;
	}																													//Vector2內積計算
	
	//====================================範圍顏色變換====================================
		public void swapValue (float min, float max) {
		
		// The targets overshoot the bounds (max*1.05 and min-0.1) because SmoothDamp only
		// approaches its target; without the overshoot, alpha would never cross a bound and flip
		// direction. With the default 0.2 to 1.0, the targets are 1.05 and 0.1.
		if(alphaColor > max)		alpha													= false;
		if(alphaColor < min)		alpha													= true;
		
		if(alpha)					alphaColor	= Mathf.SmoothDamp(alphaColor, max*1.05f, ref alphaTemp.x,alphaSpeed);
		else						alphaColor	= Mathf.SmoothDamp(alphaColor, min-0.1f, ref alphaTemp.x,alphaSpeed);
		
		Color tempColor																		= rangeObj.GetComponent<SpriteRenderer>().color;
		tempColor.a																			= alphaColor;
		rangeObj.GetComponent<SpriteRenderer>().color										= tempColor;
	}																												//顏色變換
	
	public void fadeIn (float max) {
		
		// Unlike swapValue, this does not turn back at max; it keeps easing toward max*1.05.
		alphaColor	= Mathf.SmoothDamp(alphaColor, max*1.05f, ref alphaTemp.x,alphaSpeed);
		
		Color tempColor																		= rangeObj.GetComponent<SpriteRenderer>().color;
		tempColor.a																			= alphaColor;
		rangeObj.GetComponent<SpriteRenderer>().color										= tempColor;
	}																												//Fade in
	
	public void fadeOut (float min) {
		
		// Called every frame while callFadeOut holds, easing alpha toward min-0.1, which is 0.1
		// with the default range.
		alphaColor	= Mathf.SmoothDamp(alphaColor, min-0.1f, ref alphaTemp.x,alphaSpeed);
		
		Color tempColor																		= rangeObj.GetComponent<SpriteRenderer>().color;
		tempColor.a																			= alphaColor;
		rangeObj.GetComponent<SpriteRenderer>().color										= tempColor;
	}																												//Fade out
	
	//====================================触發點====================================
	
	public void OnTriggerEnter (Collider other) {
		
		//偵測機關碰到得平台
		try{
				// The platform is found through the parent of the entering collider. If there is
				// no parent, no PlatformControl or a platformNum outside the array, the exception
				// is swallowed and the player check below still runs.
				GameObject tempPlat				=	other.transform.parent.gameObject;
				
				platformInRange[tempPlat.GetComponent<PlatformControl>().platformNum]	=	true;
		}
		catch(System.Exception){}
		
		//偵測玩家碰到機關
		try{
			GameObject tempPlayer										=	other.transform.parent.gameObject;
			
			if(tempPlayer == player) {
				
				// Alpha restarts from 0 and rising, so on each entry the ping-pong in swapValue
				// begins from fully transparent.
				callFadeOut									= false;
				alphaColor									= 0;
				alpha										= true;
				
				playerInRange								= true;
			}
		}
		catch(System.Exception){}
	}
	
	public void OnTriggerExit (Collider other) {
		
		//偵測機關離開平台
		try{
				GameObject tempPlat				=	other.transform.parent.gameObject;
				
				// Clears the flag so that breakTrap no longer affects a platform that has left the
				// range.
				platformInRange[tempPlat.GetComponent<PlatformControl>().platformNum]	=	false;
		}
		catch(System.Exception){}
		
		//偵測玩家離開機關
		try{
			GameObject tempPlayer										=	other.transform.parent.gameObject;
			
			if(tempPlayer == player) {
				
				// Fade-out is turned back on only when the player leaves.
				callFadeOut									= true;
				playerInRange								= false;
			
				print("CollideEnter:"+tempPlayer.name);
			}
		}
		catch(System.Exception){}
		
	}
	
	//====================================碰撞器====================================
	
	public void OnCollisionEnter (Collision collision) {
		// Any collision with the trap's non-trigger collider breaks it at once, regardless of the
		// height check in Update.
		breakTrap();
	}
	
	public void OnCollisionExit (Collision collision) {

	}
}
