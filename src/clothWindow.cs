/*
 * Runs a costume screen in which head and body costume cards sit in two horizontal strips that
 * scroll together, and tapping a card dresses a character model through Costume_Control. A drag
 * zone and on-screen buttons pan, zoom and rotate that model. Start loads the ability text for the
 * current language and the tutorial state, then calls reset, which builds the owned lists, clones
 * the cards, optionally checks purchases on Android and picks the starting outfit. Each frame
 * Update calls touchCheck, which raycasts the pointer into heldObject, drives drag, pinch and
 * button behaviour while an object is held, and calls btmAction on a tap; when nothing is held,
 * fixCsPosAct eases the strips onto a card slot. headBuyedList and bodyBuyedList, where "1" marks
 * an owned costume, are shared by all of these paths.
 */
using UnityEngine;

[System.SerializableAttribute]
public class clothWindow : MonoBehaviour{
	public GameObject sound;
	public GameObject nameString;
	public TextAsset abilityTxtEn;
	public TextAsset abilityTxtZh;
	public TextAsset abilityTxtJa;
	/// <summary>
	/// One line of ability text per character, indexed by charNum; it stays unset when the language
	/// is not en, zh or ja.
	/// </summary>
	private string[] abilityTxt;
	
	/// <summary>
	/// When set, Awake divides zoomStep by 3 once.
	/// </summary>
	public bool smallScreen;
	
	/// <summary>
	/// When set, reset marks every entry in both owned lists as "1" and refreshes the cards.
	/// </summary>
	public bool unlockAllCloth;
	
	/// <summary>
	/// reset calls netCheckBuyedList only on Android and only when this is set; checkPurchaseFail
	/// additionally enables the mismatch report in payFailWin.
	/// </summary>
	public bool netCheckPurchase;
	public bool checkPurchaseFail;
	
	public Camera cameraObj;
	public Camera veiwCameraObj;
	public GameObject playerCameraObj;
	public GameObject playerObj;
	
	public GameObject CostumeScript;
	public GameObject fileScript;
	public GameObject costumeHeadG;
	public GameObject costumeHeadBaseObj;
	public GameObject costumeBodyG;
	public GameObject costumeBodyBaseObj;
	public GameObject supermanCloth;	
	/// <summary>
	/// The array length sets how many head cards exist. Slot 0 is the base object itself, and
	/// showCostume fills the other slots with clones; fixCsPosAct's scroll limit also comes from
	/// this length.
	/// </summary>
	public GameObject[] costumeHeadObj;
	public GameObject[] costumeBodyObj;

	/// <summary>
	/// Local z for each head card, indexed like costumeHeadObj, so it needs at least as many
	/// entries.
	/// </summary>
	public int[] headPosFix;
	public GameObject MaskL;
	public GameObject MaskR;
	
	public GameObject payFailWin;
	public UILabel payFailLb;
	public GameObject payFailExit;
	
	public GameObject yes;
	public GameObject no;
	public GameObject warningWin;
	public GameObject skillWin;
	public GameObject CostumePlaneG;
	public GameObject zoomIn;
	public GameObject zoomOut;
	public GameObject rotLeft;
	public GameObject rotRight;
	public GameObject dragZone;
	
	public GameObject headBtm;
	public GameObject bodyBtm;
	public GameObject coinBtm;
	public GameObject arrowLeft;
	public GameObject arrowRight;
	public GameObject skillBtm;
	public GameObject noSkillIcon;
	public GameObject skillWinExit;
	
	public GameObject exit;
	
	/// <summary>
	/// x is the lower limit and y the upper limit on playerCameraObj's x scale for the zoom
	/// buttons; pinch zoom does not check it.
	/// </summary>
	public Vector2 scaleRange;
	
	public UILabel nameLabel;
	public UILabel introLabel;
	
	/// <summary>
	/// Store product id per costume index; an empty string skips the store check for that index.
	/// Needs at least as many entries as costumeHeadObj.
	/// </summary>
	public string[] productName;
	
	public float zoomStep;
	public float rotStep;
	
	public Vector2 dragRangeX;
	public Vector2 dragRangeY;
	
	/// <summary>
	/// Ray origin on the first held frame; once the pointer moves more than clickSen world units
	/// away, the press counts as a drag rather than a tap.
	/// </summary>
	public Vector3 moveCheck;
	private bool pushCheck;
	public float clickSen;
	private bool moved;
	
	/// <summary>
	/// offSet is captured as -ray.origin - cameraPos, so that setting the position to -ray.origin -
	/// offSet keeps the model under the pointer while panning; csOffSet is the strip x minus the
	/// pointer x at the press.
	/// </summary>
	private Vector3 offSet;
	private Vector3 csOffSet;	
	private Transform heldObject;
	
	/// <summary>
	/// The worn costume numbers; the old values hold the previous choice, which a second tap on the
	/// worn card restores.
	/// </summary>
	private int headCostumeNum;	
	private int bodyCostumeNum;	
	private int oldHeadCostumeNum;	
	private int oldBodyCostumeNum;	

	/// <summary>
	/// Character index for the name and ability text, used when the skill window opens.
	/// </summary>
	private int charNum;
	
	private Vector3 costumeHeadObjStartPos;
	private Vector3 costumeBodyObjStartPos;
	
	private bool purchFail;
	/// <summary>
	/// Indices whose store result disagrees with the saved owned list, filled by netCheckBuyedList.
	/// </summary>
	private UnityScript.Lang.Array purchFailId;
	
	/// <summary>
	/// Loop counter shared as a field by netCheckBuyedList and reset.
	/// </summary>
	private int i;
	
	/// <summary>
	/// Entries are the strings "1" (owned) or "0", indexed by costume number; reset loads them from
	/// the saved files.
	/// </summary>
	public UnityScript.Lang.Array headBuyedList;
	public UnityScript.Lang.Array bodyBuyedList;
	
	private bool clickCosPlane;
	
	/// <summary>
	/// The tutorial runs head hint, then body hint, then drag hint; the first real drag ends it and
	/// writes "ClothTutorialReaded".
	/// </summary>
	private bool showTutorial;
	public GameObject headTutG;
	public GameObject bodyTutG;
	public GameObject dragTutG;
	
	private float startTime;
	private float timeCount;
	public float changeTime; 
	
	/// <summary>
	/// World-space corners of cameraObj's viewport at the near plane, used to turn pixel and
	/// pointer distances into world units for rotation and zoom.
	/// </summary>
	private Vector3 viewportLD;
	private Vector3 viewportRU;
	private float viewportHeigh;
	private float viewportWeigh;
	
	/// <summary>
	/// rotOffset is the model rotation when the last gesture ended, and drag rotation is added to
	/// it; touch1 and touch2 hold the two-finger start spread; zoomNow latches a pinch so it stays
	/// a zoom until release.
	/// </summary>
	private Vector3 rotOffset;
	private Vector3 touch1;
	private Vector3 touch2;
	private bool zoomNow;
	
	private AudioSource btmPushed;
	private AudioSource btmNoBuyPushed;
	
	/// <summary>
	/// Factor applied to the held object's x and y scale as press feedback; scaleTemp keeps the
	/// original so it can be restored on release.
	/// </summary>
	public Vector2 scaleSize;
	private Vector3 scaleTemp;
	private Vector3 oldPos;
	private Vector3 csOldPos;
	
	/// <summary>
	/// True when releasing the held object should call btmAction.
	/// </summary>
	private bool pushWork;
	
	/// <summary>
	/// csStartPos is the pointer at the press, compared on release to pick the snap direction;
	/// movePos is the strip's target x; moveUnit is one card width in world units, set in
	/// showCostume.
	/// </summary>
	private Vector3 csStartPos;
	private float movePos;
	private float moveUnit;
	
	private int headNum;
	private int bodyNum;
	
	private GameObject sceneStage;
	
	public virtual void Awake(){
		// Awake runs before Start, so every zoom path sees the reduced step.
		if(smallScreen) zoomStep /= 3;
		
		// Cached before showCostume adds clones, which are laid out leftward from these positions.
		costumeHeadObjStartPos = costumeHeadBaseObj.transform.localPosition;
		costumeBodyObjStartPos = costumeBodyBaseObj.transform.localPosition;
	}
	public virtual void Start(){
		payFailWin.active = false;
		purchFailId = new UnityScript.Lang.Array();

		// Sets gravity for all physics in the scene, not only for this window's objects.
		Physics.gravity = new Vector3(0, -40, 0);
		
		// Each supported language picks its text asset and letter spacing; any other code leaves
		// abilityTxt unset.
		string GameLang = LocaleLanguage.getLanguage();
		if(GameLang == "en"){
			// "\n"[0] is the newline character, so each line of the asset becomes one entry,
			// indexed by character number.
			abilityTxt = abilityTxtEn.text.Split("\n"[0]);
			introLabel.spacingX = 0;
		}
		if(GameLang == "zh"){
			abilityTxt = abilityTxtZh.text.Split("\n"[0]);
			introLabel.spacingX = 8;
		}
		if(GameLang == "ja"){
			abilityTxt = abilityTxtJa.text.Split("\n"[0]);
			introLabel.spacingX = 4;
		}
		
		viewportLD = cameraObj.ViewportToWorldPoint(new Vector3(0, 0, cameraObj.nearClipPlane));
		viewportRU = cameraObj.ViewportToWorldPoint(new Vector3(1, 1, cameraObj.nearClipPlane));
		// Width is taken as left x minus right x; touchCheck divides drag distance by it, so a
		// drag across the full viewport turns the model 720 degrees.
		viewportHeigh = viewportRU.y - viewportLD.y;
		viewportWeigh = viewportLD.x - viewportRU.x;
		// The sound object needs at least two AudioSources; the first is played when an owned card
		// or a button is pressed.
		Component[] t_comp = sound.GetComponents(typeof(AudioSource));
		btmPushed = (AudioSource)t_comp[0];
		btmNoBuyPushed = (AudioSource)t_comp[1];
		
		// The tutorial is shown unless the file exists and holds 1.
		if(ReadWriteFile.checkFileExist("ClothTutorialReaded")){
			if(ReadWriteFile.readFileToInt("ClothTutorialReaded") != 1) showTutorial = true;
			else showTutorial = false;
		}else showTutorial = true;
		
		// Only the head hint starts visible; btmAction moves the tutorial on to the body hint and
		// then the drag hint.
		if(showTutorial){
			headTutG.active = true;
			bodyTutG.active = false;
			dragTutG.active = false;
		}else{
			headTutG.active = false;
			bodyTutG.active = false;
			dragTutG.active = false;
		}
		
		// Runs after purchFailId is created, because netCheckBuyedList inside reset adds to it.
		reset();
	}
	/// <summary>
	/// Reads the name from the StringArray on nameString and the ability text from abilityTxt, both
	/// indexed by character number.
	/// </summary>
	public virtual void changeIntroLabel(int _charNum){
		nameLabel.text = ((StringArray)nameString.GetComponent(typeof(StringArray))).word[_charNum];
		introLabel.text = abilityTxt[_charNum];
	}
	
	public virtual void Update(){
		//some action for mouse~
		touchCheck();

		// Escape opens the quit confirmation, whose yes and no buttons are handled in btmAction.
		if(Input.GetKeyDown(KeyCode.Escape)) warningWin.active = true;
	}
	/// <summary>
	/// Called every frame that nothing is held. It moves the head strip x toward a target by Lerp
	/// at 10*deltaTime, clamped between 0 and (Length-3)*moveUnit; for example, 8 cards with
	/// moveUnit 2 give 10. When clamped, movePos is set to the bound, so the next release snaps
	/// from there.
	/// </summary>
	public virtual void fixCsPosAct(){
		if(costumeHeadG.transform.position.x <= 0){
			Vector3 t_pos = costumeHeadG.transform.position;
			t_pos.x = Mathf.Lerp(costumeHeadG.transform.position.x, 0, 10*Time.deltaTime);
			costumeHeadG.transform.position = t_pos;
			movePos = 0;
		}else if(costumeHeadG.transform.position.x >= (costumeHeadObj.Length-3)*moveUnit){
			Vector3 t_pos = costumeHeadG.transform.position;
			t_pos.x = Mathf.Lerp(costumeHeadG.transform.position.x, (costumeHeadObj.Length-3)*moveUnit, 10*Time.deltaTime);
			costumeHeadG.transform.position = t_pos;
			movePos = (costumeHeadObj.Length-3)*moveUnit;
		}else{
			print(""+movePos/moveUnit);
			Vector3 t_pos = costumeHeadG.transform.position;
			t_pos.x = Mathf.Lerp(costumeHeadG.transform.position.x, movePos, 10*Time.deltaTime);
			costumeHeadG.transform.position = t_pos;
		}
		// The body strip copies the head strip's x, so both scroll as one.
		Vector3 t_bodyPos = costumeBodyG.transform.position;
		t_bodyPos.x = costumeHeadG.transform.position.x;
		costumeBodyG.transform.position = t_bodyPos;
	}
	
	/// <summary>
	/// Runs once per frame in this order: press capture (mouse, then touch), press feedback and tap
	/// dispatch, release handling and snap target, held-object behaviour, drag threshold, and
	/// finally fixCsPosAct when nothing is held.
	/// </summary>
	public virtual void touchCheck(){
		RaycastHit hit;
		Ray ray = cameraObj.ScreenPointToRay (Input.mousePosition);
		
		Ray ray2 = veiwCameraObj.ScreenPointToRay (Input.mousePosition);
		
		
		// Mouse presses count only with zero touches, leaving fingers to the touch branch below.
		if(Input.GetMouseButtonDown(0)){
			if(Input.touchCount == 0) if(!heldObject){
				oldPos = playerCameraObj.transform.position;
				csOldPos = costumeHeadG.transform.position;
				if(Physics.Raycast (ray, out hit, Mathf.Infinity)) {
					
					heldObject = hit.transform;						
					// Caches the pointer-to-camera and pointer-to-strip offsets that the pan and
					// strip drag keep constant.
					offSet = -ray.origin - oldPos;
						
					csStartPos = ray.origin;
					csOffSet = csOldPos - ray.origin;
					
					scaleTemp = heldObject.localScale;
					
					// Cards are recognised by sharing the base objects' tags; an owned card plays
					// the press sound, an unowned one stays silent, and any other hit object plays
					// it.
					if(heldObject.tag == costumeHeadBaseObj.tag){
						headNum = ((ClothControl)heldObject.gameObject.GetComponent(typeof(ClothControl))).costumeHeadNum;
						if(costumeBuyCheck(headNum, 0)) btmPushed.Play();						
					}else if(heldObject.tag == costumeBodyBaseObj.tag){
						bodyNum = ((ClothControl)heldObject.gameObject.GetComponent(typeof(ClothControl))).costumeBodyNum;
						if(costumeBuyCheck(bodyNum, 1)) btmPushed.Play();
					}else btmPushed.Play();
				}
				
			}
		}
		// Unlike the mouse branch, this runs on every frame with a finger down, so a finger can
		// pick up an object whenever heldObject is empty.
		if(Input.touchCount > 0){
			oldPos = playerCameraObj.transform.position;
			csOldPos = costumeHeadG.transform.position;
			//類比touch邏輯跟onMouseDown相同
			if(!heldObject) 
			if(Physics.Raycast (ray, out hit, Mathf.Infinity)) {					
				heldObject = hit.transform;						
				offSet = -ray.origin - oldPos;
					
				csStartPos = ray.origin;
				csOffSet = csOldPos - ray.origin;
				
				scaleTemp = heldObject.localScale;
				
				if(heldObject.tag == costumeHeadBaseObj.tag){
					headNum = ((ClothControl)heldObject.gameObject.GetComponent(typeof(ClothControl))).costumeHeadNum;
					if(costumeBuyCheck(headNum, 0)) btmPushed.Play();						
				}else if(heldObject.tag == costumeBodyBaseObj.tag){
					bodyNum = ((ClothControl)heldObject.gameObject.GetComponent(typeof(ClothControl))).costumeBodyNum;
					if(costumeBuyCheck(bodyNum, 1)) btmPushed.Play();
				}else btmPushed.Play();
			}
			//解決下個手指碰到其他物件出發放大縮小事件
			if(Input.touchCount > 1)
			if(heldObject && heldObject.gameObject == dragZone)
			if(Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(1).phase == TouchPhase.Ended) heldObject = null;
		}
		
		//合併之前版本的滑動邏輯，解決在移動場景後
		//如果有觸發其他按鈕時可能會發生的放大縮小失效		
		if(heldObject){
			// Scale is recomputed from scaleTemp each frame, so it does not compound. Cards
			// respond only when owned. pushCheck is set later in the same frame, so on the first
			// held frame pushWork stays false.
			if(heldObject.gameObject != dragZone)
			if(heldObject.tag == costumeHeadBaseObj.tag){
				headNum = ((ClothControl)heldObject.gameObject.GetComponent(typeof(ClothControl))).costumeHeadNum;
				if(costumeBuyCheck(headNum, 0)){								
					Vector3 t_scale = heldObject.localScale;
					t_scale.x = scaleTemp.x * scaleSize.x;
					t_scale.y = scaleTemp.y * scaleSize.y;
					heldObject.localScale = t_scale;
					if (!moved && pushCheck) pushWork = true;
					else pushWork = false;
				}
			}else if(heldObject.tag == costumeBodyBaseObj.tag){
				bodyNum = ((ClothControl)heldObject.gameObject.GetComponent(typeof(ClothControl))).costumeBodyNum;
				if(costumeBuyCheck(bodyNum, 1)){
					Vector3 t_scale = heldObject.localScale;
					t_scale.x = scaleTemp.x * scaleSize.x;
					t_scale.y = scaleTemp.y * scaleSize.y;
					heldObject.localScale = t_scale;
					if (!moved && pushCheck) pushWork = true;
					else pushWork = false;
				}
			}else{
				Vector3 t_scale = heldObject.localScale;
				t_scale.x = scaleTemp.x * scaleSize.x;
				t_scale.y = scaleTemp.y * scaleSize.y;
				heldObject.localScale = t_scale;
				pushWork = true;
			}
			
			if(pushWork)
			if(Input.touchCount <= 1)
			if(
				heldObject.gameObject != zoomIn && 
				heldObject.gameObject != zoomOut && 
				heldObject.gameObject != dragZone && 
				heldObject.gameObject != rotLeft && 
				heldObject.gameObject != rotRight && 
				heldObject.gameObject != arrowRight && 
				heldObject.gameObject != arrowLeft
			)
			if(Input.touchCount > 0){
				// A tap fires on finger end or mouse-up, and only for objects outside the
				// continuous controls listed above.
				if(Input.GetTouch(0).phase == TouchPhase.Ended) btmAction(heldObject);
			}else if(Input.GetMouseButtonUp(0)) btmAction(heldObject);
			
		}
		
		//偵測手指離開 
		//如果有滑動過把距離紀錄
		if(Input.GetMouseButtonUp(0)){
			if(heldObject != null){
				// An undragged tap on the drag zone resets camera scale and position, model
				// rotation and SuperManCloth.
				if(heldObject.gameObject == dragZone && !moved && pushCheck){
					playerCameraObj.transform.localScale = new Vector3(1,1,1);
					playerObj.transform.localEulerAngles = new Vector3(0,0,0);
					playerCameraObj.transform.position = new Vector3(0,0,0);
					((SuperManCloth)supermanCloth.GetComponent(typeof(SuperManCloth))).reset();
				}
				// Undoes the press feedback scale.
				heldObject.localScale = scaleTemp;
				
				if(heldObject.tag == costumeHeadBaseObj.tag || heldObject.tag == costumeBodyBaseObj.tag){
					// A release at least 0.1 world units from the press snaps in the drag
					// direction; otherwise it snaps to the nearest slot. With moveUnit 2 and strip
					// x 3.4: a rightward drag gives ceil(1.7)*2 = 4, a leftward one gives floor*2
					// = 2, and a short one gives round*2 = 4.
					if(Mathf.Abs(ray.origin.x - csStartPos.x) >= 0.1f){
						if(ray.origin.x - csStartPos.x >= 0) movePos = moveUnit * Mathf.CeilToInt(costumeHeadG.transform.position.x/moveUnit);
						else movePos = moveUnit * Mathf.FloorToInt(costumeHeadG.transform.position.x/moveUnit);
					}else movePos = moveUnit * Mathf.Round(costumeHeadG.transform.position.x/moveUnit);
				}
			}
			// Clears all per-press state so the next press starts fresh.
			heldObject = null;						
			
			pushCheck = false;
			zoomNow = false;
			moved = false;
			pushWork = false;
			
			timeCount = 0;
			
			// Stores the rotation so the next drag rotates on top of it.
			rotOffset = playerObj.transform.localEulerAngles;
		}
		
		//依手指游標習途中進行行為

		if(heldObject){
			// Dragging a card moves both strips with the pointer, but not while the head or body
			// hint is showing.
			if(heldObject.tag == costumeHeadBaseObj.tag || heldObject.tag == costumeBodyBaseObj.tag){
				if(!headTutG.active && !bodyTutG.active){
					Vector3 t_pos = costumeHeadG.transform.position;
					t_pos.x = ray.origin.x + csOffSet.x;
					costumeHeadG.transform.position = t_pos;
					Vector3 t_bodyPos = costumeBodyG.transform.position;
					t_bodyPos.x = costumeHeadG.transform.position.x;
					costumeBodyG.transform.position = t_bodyPos;
				}
			}else{//人物縮放旋轉平移
				var obj = heldObject.gameObject;
				// When both fingers rest, it records the start spread and drops heldObject; the
				// touch branch picks the object again on the next frame.
				if(obj == dragZone){	
					
					if(Input.touchCount == 2)
					if(Input.GetTouch(0).phase == TouchPhase.Stationary)
					if(Input.GetTouch(1).phase == TouchPhase.Stationary){
						touch1 = Input.GetTouch(0).position;
						touch2 = Input.GetTouch(1).position;
						zoomNow = false;
						
						heldObject = null;
						rotOffset = playerObj.transform.localEulerAngles;
					}
					
					if(Input.touchCount == 2)
					if(Input.GetTouch(0).phase == TouchPhase.Moved)
					if(Input.GetTouch(1).phase == TouchPhase.Moved){
						// Compares the finger spread now with the spread one frame earlier;
						// changeValue is positive while the fingers move apart.
						var touchSpread = Input.GetTouch(0).position - Input.GetTouch(1).position;
						var lastTouchSpread = (Input.GetTouch(0).position - Input.GetTouch(0).deltaPosition) - (Input.GetTouch(1).position - Input.GetTouch(1).deltaPosition);
						var changeValue = touchSpread.magnitude - lastTouchSpread.magnitude;
						
						var startTouchSpread = touch2 - touch1;
						
						
						// A spread within 5% of screen height of the start spread (54 px on a 1080
						// px screen) rotates; a larger change latches zoomNow and zooms instead.
						if(Mathf.Abs(startTouchSpread.magnitude - touchSpread.magnitude) < Screen.height * 0.05f && !zoomNow){
							
							// offSet.x equals -pressX - pressCamX, so this is the pointer travel
							// since the press plus any change in camera x.
							var changeValueX = ray.origin.x + offSet.x + oldPos.x;
							print("Rot:"+changeValueX);
							Vector3 t_rot = playerObj.transform.localEulerAngles;
							t_rot.y = (changeValueX) * 720 / viewportWeigh + rotOffset.y;
							playerObj.transform.localEulerAngles = t_rot;
						}else{
							zoomNow = true;
							// Converts the pixel change to world units through
							// viewportHeigh*2/Screen.height and subtracts it, so spreading the
							// fingers lowers the scale.
							playerCameraObj.transform.localScale -= zoomStep*changeValue*Vector3.one*viewportHeigh*2/Screen.height;
						}
					}
					
					// One finger or a held mouse button pans the model with the pointer.
					if(Input.touchCount == 1 || (Input.GetMouseButton(0) && Input.touchCount == 0)){
						playerCameraObj.transform.position = new Vector3(-ray.origin.x - offSet.x, -ray.origin.y - offSet.y, 0);
					}
				} else if(obj == zoomIn){//zoomIn
					// The zoom buttons change the scale continuously while held, by zoomStep per
					// second, and stop at the scaleRange bounds checked before each step.
					if(playerCameraObj.transform.localScale.x > scaleRange.x){
						Vector3 t_scale = playerCameraObj.transform.localScale;
						t_scale.x = t_scale.x - zoomStep*Time.deltaTime;
						t_scale.y = t_scale.y - zoomStep*Time.deltaTime;
						t_scale.z = t_scale.z - zoomStep*Time.deltaTime;
						playerCameraObj.transform.localScale = t_scale;
					}
				} else if(obj == zoomOut){//zoomOut
					if(playerCameraObj.transform.localScale.x < scaleRange.y){
						Vector3 t_scale = playerCameraObj.transform.localScale;
						t_scale.x = t_scale.x + zoomStep*Time.deltaTime;
						t_scale.y = t_scale.y + zoomStep*Time.deltaTime;
						t_scale.z = t_scale.z + zoomStep*Time.deltaTime;
						playerCameraObj.transform.localScale = t_scale;
					}
				} else if(obj == rotLeft){//rotLeft
					// The rotate buttons turn the model by rotStep degrees per second while held.
					Vector3 t_rot = playerObj.transform.localEulerAngles;
					t_rot.y = t_rot.y + rotStep*Time.deltaTime;
					playerObj.transform.localEulerAngles = t_rot;
				} else if(obj == rotRight){//rotRight
					Vector3 t_rot = playerObj.transform.localEulerAngles;
					t_rot.y = t_rot.y - rotStep*Time.deltaTime;
					playerObj.transform.localEulerAngles = t_rot;
				}
		
			}	
		}
		
		//確定按下去以後，在設置一個偵測，超過一定距離才當做移動
		if(heldObject != null){
			
			// Only the drag zone and the cards can become a drag; buttons never set moved.
			if(heldObject.gameObject == dragZone || heldObject.tag == costumeHeadBaseObj.tag || heldObject.tag == costumeBodyBaseObj.tag)
			{
				if(!pushCheck)
				{
					// Records the pointer on the first held frame of the press.
					moveCheck = ray.origin;
					pushCheck = true;
				}
				// Beyond clickSen the press is a drag, which cancels the tap; a drag while the
				// drag hint shows ends the tutorial and saves that.
				if((moveCheck - ray.origin).magnitude > clickSen){
					if(showTutorial)
					if(dragTutG.active){
						dragTutG.active = false;
						showTutorial = false;
						ReadWriteFile.writeFileInt(1, "ClothTutorialReaded");
					}				
					
					moved = true;
					pushWork = false;
				}
			}
			
		}else fixCsPosAct();
	}
	/// <summary>
	/// Performs the same held-button actions as touchCheck, choosing them from heldObject, so
	/// heldObject must be set before this is called.
	/// </summary>
	public virtual void btmActionNoUp(Transform _object){
		
		Ray ray = cameraObj.ScreenPointToRay (Input.mousePosition);
		var obj = heldObject.gameObject;
		
		if(obj == zoomIn){//zoomIn
			if(playerCameraObj.transform.localScale.x > scaleRange.x){
				Vector3 t_scale = playerCameraObj.transform.localScale;
				t_scale.x = t_scale.x - zoomStep*Time.deltaTime;
				t_scale.y = t_scale.y - zoomStep*Time.deltaTime;
				t_scale.z = t_scale.z - zoomStep*Time.deltaTime;
				playerCameraObj.transform.localScale = t_scale;
			}
		} else if(obj == zoomOut){//zoomOut
			if(playerCameraObj.transform.localScale.x < scaleRange.y){
				Vector3 t_scale = playerCameraObj.transform.localScale;
				t_scale.x = t_scale.x + zoomStep*Time.deltaTime;
				t_scale.y = t_scale.y + zoomStep*Time.deltaTime;
				t_scale.z = t_scale.z + zoomStep*Time.deltaTime;
				playerCameraObj.transform.localScale = t_scale;
			}
		} else if(obj == dragZone){

			if(Input.touchCount == 1 || (Input.GetMouseButton(0) && Input.touchCount == 0)){
				playerCameraObj.transform.position = new Vector3(-ray.origin.x - offSet.x, -ray.origin.y - offSet.y, 0);
			}
		}else if(obj == rotLeft){//rotLeft
			Vector3 t_rot = playerObj.transform.localEulerAngles;
			t_rot.y = t_rot.y + rotStep*Time.deltaTime;
			playerObj.transform.localEulerAngles = t_rot;
		}else if(obj == rotRight){//rotRight
			Vector3 t_rot = playerObj.transform.localEulerAngles;
			t_rot.y = t_rot.y - rotStep*Time.deltaTime;
			playerObj.transform.localEulerAngles = t_rot;
		}
		
	}
	//check where push
	public virtual void btmAction(Transform _object){
		
		// The action is chosen from heldObject.
		Ray ray = cameraObj.ScreenPointToRay (Input.mousePosition);
		var obj = heldObject.gameObject;
		
		// Closing the payment notice also saves the worn outfit.
		if(obj == payFailExit){
			payFailWin.active = false;
			save();
		}else if(obj == yes){
			Application.Quit();
		}else if(obj == no){
			warningWin.active = false;
		}else if(obj == skillBtm){
			// The skill button is active only when head and body match, so charNum then holds that
			// matching index.
			changeIntroLabel(charNum);
			skillWin.active = true;
		}else if(obj == skillWinExit){
			skillWin.active = false;
		}else if(obj == exit){			
			// Saves, then loads scene 3 after setting the sceneState object's load number to its
			// previous scene; without that object it loads scene 0.
			save();
			GameObject sceneStateObj = GameObject.Find("sceneState");
			if(sceneStateObj != null){
				var prevScene = ((sceneState)sceneStateObj.GetComponent(typeof(sceneState))).getPrevScene();
				((sceneState)sceneStateObj.GetComponent(typeof(sceneState))).setLoadNum(prevScene);
				Application.LoadLevel(3);
			}else Application.LoadLevel(0);
		
		}else if(obj != MaskL && obj != MaskR){
			
			// Any other object except the masks is treated as a card: the head tag selects a head,
			// anything else a body. A head tap moves from the head hint to the body hint, and a
			// body tap during the body hint moves to the drag hint.
			if(heldObject.tag == costumeHeadBaseObj.tag) {
				clickCosutume(0);
				if(showTutorial) if(!dragTutG.active){
					headTutG.active = false;
					bodyTutG.active = true;
				}
			}else {
				clickCosutume(1);
				if(showTutorial) if(bodyTutG.active){
					bodyTutG.active = false;
					dragTutG.active = true;
				}
			}

		}
	}
	/// <summary>
	/// Tapping a different card wears it and remembers the old one; tapping the worn card swaps
	/// back. For example, with 2 worn and 0 old, tapping 5 gives 5 and 2, and tapping 5 again gives
	/// 2 and 5.
	/// </summary>
	public virtual void clickCosutume(int _type){
		
		if(_type == 0) {
			headNum = ((ClothControl)heldObject.gameObject.GetComponent(typeof(ClothControl))).costumeHeadNum;
			if(headCostumeNum != headNum){
				oldHeadCostumeNum = headCostumeNum;
				headCostumeNum = headNum;
			}else {
				headCostumeNum = oldHeadCostumeNum;
				oldHeadCostumeNum = headNum;
			}
			((Costume_Control)CostumeScript.GetComponent(typeof(Costume_Control))).costumeChange(headCostumeNum, bodyCostumeNum);
		}
		
		if(_type == 1) {
			bodyNum = ((ClothControl)heldObject.gameObject.GetComponent(typeof(ClothControl))).costumeBodyNum;
			if(bodyCostumeNum != bodyNum){
				oldBodyCostumeNum = bodyCostumeNum;
				bodyCostumeNum = bodyNum;
			}else {
				bodyCostumeNum = oldBodyCostumeNum;
				oldBodyCostumeNum = bodyNum;
			}
			((Costume_Control)CostumeScript.GetComponent(typeof(Costume_Control))).costumeChange(headCostumeNum, bodyCostumeNum);
		}
		
		// Skills are available only when head and body costume numbers match.
		if(headCostumeNum == bodyCostumeNum) {
			charNum = headCostumeNum;
			skillBtm.active = true;
			noSkillIcon.active = false;
		}else{
			skillBtm.active = false;
			noSkillIcon.active = true;
		}
	}
	public virtual void showCostume(){
		// Slot 0 reuses the base object and is always drawn as owned.
		costumeHeadObj[0] = costumeHeadBaseObj;
		((ClothControl)costumeHeadObj[0].GetComponent(typeof(ClothControl))).changeCostume(0 , 0, true);
		costumeHeadObj[0].transform.name = "costumeHead" + 0;
		
		Vector3 t_firstPos = costumeHeadObj[0].transform.localPosition;
		t_firstPos.z = headPosFix[0];
		costumeHeadObj[0].transform.localPosition = t_firstPos;
		
		costumeBodyObj[0] = costumeBodyBaseObj;
		((ClothControl)costumeBodyObj[0].GetComponent(typeof(ClothControl))).changeCostume(0 , 1, true);
		costumeBodyObj[0].transform.name = "costumeBody" + 0;
		
		for(var i = 1; i < costumeHeadObj.Length; i++){
			// Clones share the base card's parent, so their local positions are in the same space.
			costumeHeadObj[i] = (GameObject)Instantiate(costumeHeadBaseObj, costumeHeadBaseObj.transform.position, costumeHeadBaseObj.transform.rotation);
			costumeHeadObj[i].transform.parent = costumeHeadBaseObj.transform.parent;
			
			Vector3 t_headPos = costumeHeadObj[i].transform.localPosition;
			// Card i sits i card widths left of the base; for example, with width 1.5, card 3 is
			// 4.5 left of the start.
			t_headPos.x = costumeHeadObjStartPos.x - costumeHeadObj[i].transform.lossyScale.x*1*i;
			costumeHeadObj[i].transform.localPosition = t_headPos;
			costumeHeadObj[i].transform.localScale = costumeHeadBaseObj.transform.localScale;
			((ClothControl)costumeHeadObj[i].GetComponent(typeof(ClothControl))).changeCostume(i, 0, costumeBuyCheck(i, 0));
				
			costumeHeadObj[i].transform.name = "costumeHead" + i;
			
			t_headPos = costumeHeadObj[i].transform.localPosition;
			// Only head cards get a per-index z from headPosFix.
			t_headPos.z = headPosFix[i];
			costumeHeadObj[i].transform.localPosition = t_headPos;

		}
		for(var j = 1; j < costumeBodyObj.Length; j++){
			costumeBodyObj[j] = (GameObject)Instantiate(costumeBodyBaseObj, costumeBodyBaseObj.transform.position, costumeBodyBaseObj.transform.rotation);
			costumeBodyObj[j].transform.parent = costumeBodyBaseObj.transform.parent;
			
			Vector3 t_bodyPos = costumeBodyObj[j].transform.localPosition;
			t_bodyPos.x = costumeBodyObjStartPos.x - costumeBodyObj[j].transform.lossyScale.x*1*j;
			costumeBodyObj[j].transform.localPosition = t_bodyPos;
			costumeBodyObj[j].transform.localScale = costumeBodyBaseObj.transform.localScale;
			((ClothControl)costumeBodyObj[j].GetComponent(typeof(ClothControl))).changeCostume(j, 1, costumeBuyCheck(j, 1));
				
			costumeBodyObj[j].transform.name = "costumeBody" + j;
		}
		
		// One snap slot equals one head card's world width.
		moveUnit = costumeHeadObj[0].transform.lossyScale.x;
	}
	public virtual void save(){
		// Writes the worn head and body numbers to their files.
		ReadWriteFile.writeFileInt(headCostumeNum, "nowHeadCostumeType");
		ReadWriteFile.writeFileInt(bodyCostumeNum, "nowBodyCostumeType");
	}
	/// <summary>
	/// Type 0 checks heads and 1 checks bodies; any other type returns false.
	/// </summary>
	public virtual bool costumeBuyCheck(int num, int _type){
		if(_type == 0){
			if("1".Equals(headBuyedList[num])) return true;
			else return false;
		}
		if(_type == 1){
			if("1".Equals(bodyBuyedList[num])) return true;
			else return false;
		}
		return false;
	}
	public virtual void getDefCostume(){
			// Starts from Costume_Control's defaults and falls back to costume 0 for anything not
			// owned.
			headCostumeNum = ((Costume_Control)CostumeScript.GetComponent(typeof(Costume_Control))).defaultHeadCostumeType;
			bodyCostumeNum = ((Costume_Control)CostumeScript.GetComponent(typeof(Costume_Control))).defaultBodyCostumeType;
			
			if(!"1".Equals(headBuyedList[headCostumeNum])) headCostumeNum = 0;
			if(!"1".Equals(bodyBuyedList[bodyCostumeNum])) bodyCostumeNum = 0;
			
			// Setting old equal to current means a re-tap of the worn card keeps it on.
			oldHeadCostumeNum = headCostumeNum;
			oldBodyCostumeNum = bodyCostumeNum;
			
			((Costume_Control)CostumeScript.GetComponent(typeof(Costume_Control))).costumeChange(headCostumeNum, bodyCostumeNum);
		
			if(headCostumeNum == bodyCostumeNum) {
				skillBtm.active = true;
				noSkillIcon.active = false;
			}else{
				skillBtm.active = false;
				noSkillIcon.active = true;
			}			
			
		// Set even when head and body differ; the skill button stays hidden then.
		charNum = headCostumeNum;
	}
	/// <summary>
	/// Asks the store about each product and marks both lists as owned when it confirms one. With
	/// checkPurchaseFail, it then reports indices saved as owned that the store does not confirm,
	/// and sets both lists back to the store result. It finishes by redrawing those cards.
	/// </summary>
	public virtual void netCheckBuyedList(){
		
		var t_headBuyedList = new UnityScript.Lang.Array();
		// Snapshot of the saved head list, taken before the store results are written into the
		// live lists.
		for(i = 0; i < costumeHeadObj.Length; i ++) t_headBuyedList[i] = headBuyedList[i];
		
		if(CheckNetwork.check()){			
			for(i = 0; i < costumeHeadObj.Length; i++) if(productName[i] != ""){
				try{
					if(IABAndriodControl.checkHasProductNew((string)productName[i])){
						headBuyedList[i] = "1";
						bodyBuyedList[i] = "1";
						t_headBuyedList[i] = "1";
					}else t_headBuyedList[i] = "0";
				}catch(System.Exception){
					if(Application.platform == RuntimePlatform.Android) AndroidMes.print("Can not connect to the Network.");
					else print("Not Andriod");
				} 
			}
			
			if(checkPurchaseFail){
				string sTr = null;
				// A mismatch can only mean the saved list says "1" while the store said no,
				// because a confirmed product sets both values to "1".
				for(i = 0; i < costumeHeadObj.Length; i++) if(productName[i] != "") if(!object.Equals(headBuyedList[i], t_headBuyedList[i])){
					purchFailId.Add(i);
					purchFail = true;
				}
				// Joins the names with commas; for ids 3 and 5 it gives "name3,name5", and
				// concatenation treats the starting null as empty.
				for(i = 0; i < purchFailId.Count; i++){
					sTr += ((StringArray)nameString.GetComponent(typeof(StringArray))).word[((int)purchFailId[i])];
					if(i != purchFailId.Count-1) sTr += ",";
				}
				
				if(purchFail){
					payFailWin.active = true;
					var GameLang = LocaleLanguage.getLanguage();
					if(GameLang == "en"){
						payFailLb.text = "[ff0000]Payment of " + sTr + " is failed!"+"\n"+"[-]"+"Please check your email.";
					}
					if(GameLang == "zh"){
						payFailLb.text = "[ff0000]"+ sTr + "的付款失敗。"+"\n"+"[-]"+"請確認你的電子郵件。";
					}
					if(GameLang == "ja"){
						payFailLb.text = "[ff0000]" + sTr + "の支払いが失敗しました !"+"\n"+"[-]"+"電子メールをご確認ください。";
					}
					
					AndroidMes.print("Payment of " + sTr + " is failed!");
					
					// Both lists take the head snapshot's values.
					for(i = 0; i < costumeHeadObj.Length; i++){
						headBuyedList[i] = t_headBuyedList[i];
						bodyBuyedList[i] = t_headBuyedList[i];
					}
				}
			}
		}
		
		// Refreshes only cards that have a product id.
		for(i = 0; i < costumeHeadObj.Length; i++) if(productName[i] != ""){
			((ClothControl)costumeHeadObj[i].GetComponent(typeof(ClothControl))).changeCostume(i, 0, costumeBuyCheck(i, 0));
			((ClothControl)costumeBodyObj[i].GetComponent(typeof(ClothControl))).changeCostume(i, 1, costumeBuyCheck(i, 1));
		}
		
	}
	public virtual void reset(){
		// Loads the saved lists. A missing file builds a fresh list with indices 0 and 1 owned,
		// and a short list is padded with "0"; indices 0 and 1 are always forced to owned.
		headBuyedList = ReadWriteFile.readFileArrary("HeadBuyedList");
		bodyBuyedList = ReadWriteFile.readFileArrary("BodyBuyedList");
		
		if(headBuyedList == null){
			headBuyedList = new UnityScript.Lang.Array();
			headBuyedList.Add("1");
			headBuyedList.Add("1");
			for(i = 2; i < costumeHeadObj.Length; i ++) headBuyedList.Add("0");	
		}else{
			if(headBuyedList.length < costumeHeadObj.Length){
				print("HeadBuyedList array not enough " + headBuyedList.length);
				for(i = headBuyedList.length; i < costumeHeadObj.Length; i ++) headBuyedList[i] = "0";
			}
			headBuyedList[0] = "1";
			headBuyedList[1] = "1";
		}
			
		if(bodyBuyedList == null){
			bodyBuyedList = new UnityScript.Lang.Array();
			bodyBuyedList.Add("1");
			bodyBuyedList.Add("1");
			for(i = 2; i < costumeBodyObj.Length; i ++) bodyBuyedList.Add("0");
		} else {
			if(bodyBuyedList.length < costumeBodyObj.Length){
				print("BodyBuyedList array not enough " + bodyBuyedList.length);
				for(i = bodyBuyedList.length; i < costumeBodyObj.Length; i ++) bodyBuyedList[i] = "0";
			}
			bodyBuyedList[0] = "1";
			bodyBuyedList[1] = "1";
		}

		// Must follow the list setup, because showCostume reads ownership through costumeBuyCheck.
		showCostume();
		
		//get buyed list from googleplayer
		if(Application.platform == RuntimePlatform.Android) if(netCheckPurchase)netCheckBuyedList();
		
		//unlock all!!
		if(unlockAllCloth){
			// Loops up to bodyBuyedList's length and indexes both card arrays with it.
			for(var sta = 0; sta < bodyBuyedList.length; sta++){
				headBuyedList[sta] = "1";
				bodyBuyedList[sta] = "1";
				((ClothControl)costumeHeadObj[sta].GetComponent(typeof(ClothControl))).changeCostume(sta , 0, costumeBuyCheck(sta, 0));
				((ClothControl)costumeBodyObj[sta].GetComponent(typeof(ClothControl))).changeCostume(sta , 1, costumeBuyCheck(sta, 1));
			}
		}
		
		// Runs last, so the default outfit is checked against the final ownership.
		getDefCostume();
		
		clickCosPlane = false;
		skillWin.active = false;
		warningWin.active = false;
	}
}
