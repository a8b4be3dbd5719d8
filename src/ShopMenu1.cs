/*
 * Runs a costume shop screen. Each frame touchCheck casts a ray from cameraObj under the mouse or
 * touch and keeps whatever it hits as heldObject until release. While something is held, the
 * continuous controls act every frame: pan, pinch-zoom, rotate, the zoom and rotate buttons, and
 * the costume list arrows. Tap buttons act once on release through btmAction. Purchase state is
 * two lists of "1"/"0" string flags indexed by costume slot; reset loads them, and save and buy
 * write them through ReadWriteFile. Coin and price totals are drawn digit by digit by
 * numberDisplay.
 */
using System;
using UnityEngine;

[Serializable]
public class ShopMenu1 : MonoBehaviour
{
	
	
	/// <summary>
	/// Only the first AudioSource on this object is used, as the button click sound.
	/// </summary>
	public GameObject  sound;
	
	/// <summary>
	/// When set, Awake divides zoomStep by 3 before any zooming happens.
	/// </summary>
	public bool  smallScreen = false;
	
	public Camera  cameraObj;
	
	public Camera  veiwCameraObj;

	public GameObject  playerCameraObj;
	
	public GameObject  playerObj;
	
	public GameObject  CostumeScript;
	
	public GameObject  fileScript;
	
	public GameObject  costumeBaseObj;
	
	public GameObject  supermanCloth;
	
	/// <summary>
	/// Slot 0 is costumeBaseObj itself; Awake fills every other slot with a clone laid out in a
	/// row.
	/// </summary>
	public GameObject [] costumeObj = new GameObject[10];
	
	public GameObject  MaskL;
	
	public GameObject  MaskR;
	
	public GameObject  yes;
	
	public GameObject  no;
	
	public GameObject  warningWin;
	
	public GameObject  CostumePlaneG;
	
	public GameObject  zoomIn;
	
	public GameObject  zoomOut;
	
	public GameObject  rotLeft;
	
	public GameObject  rotRight;
	
	public GameObject  dragZone;
	
	public GameObject  headBtm;
	
	public GameObject  bodyBtm;
	
	public GameObject  coinBtm;
	
	public GameObject  arrowLeft;
	
	public GameObject  arrowRight;
	
	public GameObject  buyBtm;
	
	public GameObject  exit;
	
	/// <summary>
	/// x is the lowest and y the highest playerCameraObj scale.x the zoom buttons will step past;
	/// pinch zoom ignores these bounds.
	/// </summary>
	public Vector2 scaleRange = new Vector2(1.5f,2.1f);
	
	/// <summary>
	/// Scale change per second for the zoom buttons, and a multiplier for pinch zoom.
	/// </summary>
	public float zoomStep = 1.05f;
	
	/// <summary>
	/// Degrees per second while a rotate button is held.
	/// </summary>
	public float rotStep = 15f;
	
	public Vector2 dragRangeX = new Vector2(-2f,4f);
	
	public Vector2 dragRangeY = new Vector2(-1.6f,3.4f);
	
	/// <summary>
	/// Ray origin recorded on the first frame dragZone is held; it is compared against later ray
	/// origins to tell a tap from a drag.
	/// </summary>
	public Vector3 moveCheck;
	
	public bool  pushCheck = false;
	
	/// <summary>
	/// World-unit distance the pointer may move from moveCheck and still count as a tap on
	/// dragZone.
	/// </summary>
	public float clickSen = 5f;
	
	private bool  moved = false;
	
	/// <summary>
	/// Set at press so that the camera position during a drag equals oldPos plus the press origin
	/// minus the current ray origin.
	/// </summary>
	private Vector3 offSet;
	
	private Vector3 offSet1;
	
	/// <summary>
	/// The collider transform hit at press; it stays set until release and decides which control
	/// acts each frame.
	/// </summary>
	private Transform  heldObject;
	
	private int  defaultHeadCostumeNum = 0;
	
	private int  defaultBodyCostumeNum = 0;
	
	private int  headCostumeNum = 0;
	
	private int  bodyCostumeNum = 0;
	
	private int  nowHeadCostumeNum = 0;
	
	private int  nowBodyCostumeNum = 0;
	
	private int  oldHeadCostumeNum = 0;
	
	private int  oldBodyCostumeNum = 0;
	
	private Vector3 costumeObjStartPos;
	
	public GameObject allCoinNumberObjG;
	
	public GameObject [] allCoinNumberObj = new GameObject[3];
	
	public GameObject priceNumberObjG;
	
	public GameObject [] priceNumberObj = new GameObject[3];
	
	/// <summary>
	/// Entry i is "1" when head costume slot i is bought; buyTickChange compares by object.Equals,
	/// so only the string "1" counts as bought.
	/// </summary>
	public UnityScript.Lang.Array headBuyedList;
	
	public UnityScript.Lang.Array bodyBuyedList;
	
	private int  costumeType;
	
	private int  allCoin;
	
	private int  allPrice;
	
	private int  headPrice;
	
	private int  bodyPrice;
	
	/// <summary>
	/// Shared loop counter used by the loops in Awake, buyTickChange, numberDisplay and reset, so
	/// none of those loops may call another of them mid-loop.
	/// </summary>
	private int  i = 0;
	
	private bool  clickCosPlane = false;
	
	/// <summary>
	/// Time of the last accepted arrow step; steps closer together than changeTime seconds are
	/// ignored.
	/// </summary>
	private float startTime = 0f;
	
	private float timeCount = 0f;
	
	public float changeTime = 0.1f;
	
	private Vector3 viewportLD;
	
	private Vector3 viewportRU;
	
	private float viewportHeigh = 0f;
	
	private float viewportWeigh = 0f;
	
	/// <summary>
	/// Player rotation at the start of a gesture; the two-finger rotation is added to it rather
	/// than accumulated frame by frame.
	/// </summary>
	private Vector3 rotOffset;
	
	private Vector3 touch1;
	
	private Vector3 touch2;
	
	/// <summary>
	/// Latches once a two-finger gesture turns into a zoom, so it cannot switch back to rotating
	/// until release or a new two-finger start.
	/// </summary>
	private bool  zoomNow = false;
	
	private AudioSource btmPushed;
	
	
	/// <summary>
	/// Fractions of the original x and y scale applied to a pressed button as visual feedback;
	/// scaleTemp holds the original for restoring.
	/// </summary>
	public Vector2 scaleSize = new Vector2(0.15f,0.325f);
	
	/// <summary>
	/// Original scale of heldObject, captured at press and written back on mouse-up.
	/// </summary>
	private Vector3 scaleTemp;
	
	/// <summary>
	/// playerCameraObj position at press, the base from which drag panning is measured.
	/// </summary>
	private Vector3 oldPos;
	
	
#region Methods
	

	
	/// <summary>
	/// Clones the base costume into the remaining slots under the same parent. Each clone is
	/// shifted left by its own scale.x times its slot index: with start x 0 and scale.x 2, slot 3
	/// sits at x -6. Reset relies on these slots to size the default purchase lists.
	/// </summary>
	public void  Awake (){
		if (smallScreen)
			{
				zoomStep /= 3;
			}
		costumeObjStartPos = costumeBaseObj.transform.localPosition;
		costumeObj[0] = costumeBaseObj;
		for(i = 1; i<costumeObj.Length; i++)
		{
			costumeObj[i] = (GameObject)GameObject.Instantiate(costumeBaseObj,costumeBaseObj.transform.position ,costumeBaseObj.transform.rotation);
			costumeObj[i].transform.parent = costumeBaseObj.transform.parent;
			var _localPos = costumeObj[i].transform.localPosition;
			_localPos.x = costumeObjStartPos.x - costumeObj[i].transform.localScale.x*1*i;
			costumeObj[i].transform.localPosition = _localPos;
		}
	}
	
	
	
	
	/// <summary>
	/// Measures the view in world units from the camera's bottom-left and top-right corners at the
	/// near plane, so pixel gestures can be converted to world distances. viewportWeigh is left x
	/// minus right x, and that sign carries into the drag-rotation direction. It then loads saved
	/// state through reset.
	/// </summary>
	public void  Start (){
		Physics.gravity = new Vector3(0,- 40f,0);
		viewportLD = cameraObj.ViewportToWorldPoint(new Vector3(0,0,cameraObj.nearClipPlane));
		viewportRU = cameraObj.ViewportToWorldPoint(new Vector3(1,1,cameraObj.nearClipPlane));
		viewportHeigh = viewportRU.y - viewportLD.y;
		viewportWeigh = viewportLD.x - viewportRU.x;
		Component[] _audios = sound.GetComponents(typeof(AudioSource));
		btmPushed = (AudioSource)_audios[0];
		reset();
	}
	
	
	
	
	/// <summary>
	/// Escape only opens the quit prompt; its yes and no buttons are handled in btmAction.
	/// </summary>
	public void  Update (){
		touchCheck();
		if (Input.GetKeyDown(KeyCode.Escape))
			{
				warningWin.active = true;
			}
	}
	
	
	
	
	/// <summary>
	/// Press, hold and release handling for both mouse and touch. Picking happens only while
	/// nothing is held, so the first object hit keeps control until release. The order matters: the
	/// feedback scaling and the release-time tap actions run before the mouse-up block clears
	/// heldObject. The per-frame continuous actions and the tap-versus-drag check follow.
	/// </summary>
	public virtual void  touchCheck (){
		RaycastHit _hit;
		var _ray = cameraObj.ScreenPointToRay(Input.mousePosition);
		var _dragRay = veiwCameraObj.ScreenPointToRay(Input.mousePosition);
		
		// The mouse path is used only when there are no touches, so a touch frame does not pick
		// twice.
		if ((Input.GetMouseButtonDown(0) && Input.touchCount == 0) && !heldObject)
		{
			oldPos = playerCameraObj.transform.position;
			if (Physics.Raycast(_ray, out _hit, Mathf.Infinity))
			{
				btmPushed.Play();
				heldObject = _hit.transform;
				// Example: oldPos.x 1 and a press at origin x 0.5 give offSet.x -1.5. When the
				// pointer reaches x 0.8, the pan sets position x to -0.8 + 1.5 = 0.7.
				offSet = - _ray.origin - oldPos;
				scaleTemp = heldObject.localScale;
			}
		}
		
		if (Input.touchCount > 0)
			{
				// oldPos is refreshed on every touch frame, not only at press, which moves the
				// base that later drag and rotation math uses.
				oldPos = playerCameraObj.transform.position;
				if (!heldObject)
					{
						if (Physics.Raycast(_ray, out _hit, Mathf.Infinity))
							{
								btmPushed.Play();
								print(_hit.transform);
								heldObject = _hit.transform;
								
								offSet = - _ray.origin - oldPos;
								scaleTemp = heldObject.localScale;
							}
						print(heldObject);
					}
				// While two fingers act on dragZone, lifting either finger ends the hold.
				if (Input.touchCount > 1 && heldObject && (heldObject.gameObject == dragZone))
				{
					if (Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(1).phase == TouchPhase.Ended)
					{
						heldObject = null;
					}
				}
			}
		if (heldObject)
		{
			// Every held object except dragZone shrinks while pressed; the mouse-up block restores
			// scaleTemp.
			if (heldObject.gameObject !=  dragZone)
			{
					Vector3 _localScale = heldObject.localScale;
					_localScale.x = scaleTemp.x*scaleSize.x;
					heldObject.localScale = _localScale;
					
					Vector3 _localScaleY = heldObject.localScale;
					_localScaleY.y = scaleTemp.y*scaleSize.y;
					heldObject.localScale = _localScaleY;	
				
			}
			// Tap buttons fire only on release: the first touch ending, or mouse-up with no
			// touches. The continuous controls are excluded here because they act every frame
			// below.
			if (Input.touchCount <= 1 && (heldObject.gameObject != zoomIn) && (heldObject.gameObject != zoomOut) && (heldObject.gameObject != dragZone) && (heldObject.gameObject != rotLeft) && (heldObject.gameObject != rotRight) && (heldObject.gameObject != arrowRight) && (heldObject.gameObject != arrowLeft))
				{
					if (Input.touchCount > 0)
					{
						if (Input.GetTouch(0).phase ==  TouchPhase.Ended)
						{
							btmAction(heldObject);
						}
					}else if (Input.GetMouseButtonUp(0))
					{
						btmAction(heldObject);
					}
				}
		}
		
		if (Input.GetMouseButtonUp(0))
		{
			// A press on dragZone that never moved beyond clickSen counts as a tap on the view. It
			// resets camera scale, player rotation, camera position and the cloth.
			if (!moved && pushCheck)
			{
				playerCameraObj.transform.localScale = new Vector3(1,1,1);
				playerObj.transform.localEulerAngles = new Vector3(0,0,0);
				playerCameraObj.transform.position = new Vector3(0,0,0);
				(supermanCloth.GetComponent(typeof(SuperManCloth)) as SuperManCloth).reset();
			}	
			if (heldObject != null)
			{
				heldObject.localScale = scaleTemp;	
			}
			heldObject = null;
			pushCheck = false;
			zoomNow = false;
			moved = false;
			timeCount = 0;
			// Stores the current rotation as the base for the next gesture.
			rotOffset = playerObj.transform.localEulerAngles;
		}
		
		if (heldObject)
		{
			var _clickObj = heldObject.gameObject;
			if (_clickObj ==  dragZone)
			{
				// When both fingers land in the same frame, the start points are recorded and the
				// hold is dropped, so the next frame picks again with a fresh offSet.
				if ((Input.touchCount == 2) && Input.GetTouch(0).phase == TouchPhase.Began && Input.GetTouch(1).phase == TouchPhase.Began)
				{
					touch1 = Input.GetTouch(0).position;
					touch2 = Input.GetTouch(1).position;
					zoomNow = false;
					heldObject = null;
					rotOffset = playerObj.transform.localEulerAngles;
				}
				
				if (Input.touchCount == 2 && Input.GetTouch(0).phase == TouchPhase.Moved && Input.GetTouch(1).phase == TouchPhase.Moved)
				{
					var _spread  = Input.GetTouch(0).position - Input.GetTouch(1).position;
					// Finger distance one frame ago, rebuilt by subtracting each touch's
					// deltaPosition; _spreadChange is then the pixels gained this frame.
					var _lastSpread  = Input.GetTouch(0).position - Input.GetTouch(0).deltaPosition - (Input.GetTouch(1).position - Input.GetTouch(1).deltaPosition);
					var _spreadChange = _spread.magnitude - _lastSpread.magnitude;
					
					
					if ((Input.touchCount == 2))
					{
						var _startSpread = touch2-touch1;
						

						// If the finger distance stays within 5% of screen height of its starting
						// value, the gesture rotates; at 1080 pixels high that margin is 54
						// pixels. Once it leaves that margin, zoomNow latches zooming.
						if ((Mathf.Abs(_startSpread.magnitude - _spread.magnitude))<Screen.height*0.05&& !zoomNow)
						{
							var _travelX = _ray.origin.x + offSet.x + oldPos.x;
							print ("Rot:" + _travelX);
							Vector3 _rotA = playerObj.transform.localEulerAngles;
							// Horizontal travel is scaled so that moving one viewport width turns
							// the player 720 degrees, added to rotOffset.
							_rotA.y = (_travelX * 720) / viewportWeigh + rotOffset.y;
							
							playerObj.transform.localEulerAngles = _rotA;
						}else
						{
							zoomNow = true;
							// Converts the pixel change to world units through viewportHeigh over
							// Screen.height; spreading the fingers lowers the camera object's
							// scale.
							playerCameraObj.transform.localScale = playerCameraObj.transform.localScale - (zoomStep*_spreadChange*Vector3.one) * viewportHeigh * 2f / Screen.height ;
						}
						
					}
				}
				// One finger, or a held mouse with no touches, pans by the press-relative offset.
				if ((Input.touchCount == 1) || ((Input.GetMouseButton(0) && Input.touchCount == 0)))
					playerCameraObj.transform.position = new Vector3(-_ray.origin.x - offSet.x,-_ray.origin.y - offSet.y,0);
			}else if(_clickObj  ==  zoomIn)
			{
				// The bound is checked before stepping, so the scale can end up to one frame's
				// step below scaleRange.x.
				if (!(playerCameraObj.transform.localScale.x <= scaleRange.x))
				{
					var _localScaleX = playerCameraObj.transform.localScale;
					_localScaleX.x = playerCameraObj.transform.localScale.x - zoomStep*Time.deltaTime;
					playerCameraObj.transform.localScale = _localScaleX;
					
					var  _localScaleY = playerCameraObj.transform.localScale;
					_localScaleY.y = playerCameraObj.transform.localScale.y - zoomStep*Time.deltaTime;
					playerCameraObj.transform.localScale = _localScaleY;
					
					var _localScaleZ = playerCameraObj.transform.localScale;
					_localScaleZ.z = playerCameraObj.transform.localScale.z - zoomStep*Time.deltaTime;
					playerCameraObj.transform.localScale = _localScaleZ;
				}
			}else if(_clickObj  ==  zoomOut)
			{
				if (!(playerCameraObj.transform.localScale.x >= scaleRange.y))
				{
					var _localScaleX = playerCameraObj.transform.localScale;
					_localScaleX.x = playerCameraObj.transform.localScale.x + zoomStep*Time.deltaTime;
					playerCameraObj.transform.localScale = _localScaleX;
					
					var  _localScaleY = playerCameraObj.transform.localScale;
					_localScaleY.y = playerCameraObj.transform.localScale.y + zoomStep*Time.deltaTime;
					playerCameraObj.transform.localScale = _localScaleY;
					
					var _localScaleZ = playerCameraObj.transform.localScale;
					_localScaleZ.z = playerCameraObj.transform.localScale.z + zoomStep*Time.deltaTime;
					playerCameraObj.transform.localScale = _localScaleZ;
					
				}
			}else if(_clickObj  ==  rotLeft)
			{
				var _rotA = playerObj.transform.localEulerAngles;
				_rotA.y = playerObj.transform.localEulerAngles.y + rotStep*Time.deltaTime;
				playerObj.transform.localEulerAngles = _rotA;
			}else if(_clickObj  ==  rotRight)
			{
				var _rotA = playerObj.transform.localEulerAngles;
				_rotA.y = playerObj.transform.localEulerAngles.y - rotStep*Time.deltaTime;
				playerObj.transform.localEulerAngles = _rotA;
			}else if(_clickObj  ==  arrowRight)
			{
				// Scrolling stops once the plane's x reaches one slot width times three less than
				// the slot count; with 10 slots of width 2 that is x 14. A touch steps every
				// changeTime while held, a mouse only on the press frame.
				if (!(CostumePlaneG.transform.localPosition.x >= costumeObj[0].transform.localScale.x*(costumeObj.Length-3))  )
				{
					
					if (!(Time.time - startTime <= changeTime))
					{
						startTime = Time.time;
						print("PushR");
						if (Input.touchCount>0)
						{
							
							var _costLocPos = CostumePlaneG.transform.localPosition;
							_costLocPos.x = CostumePlaneG.transform.localPosition.x + costumeObj[0].transform.localScale.x;
							CostumePlaneG.transform.localPosition = _costLocPos;
						}
						if (Input.GetMouseButtonDown(0)){
							var _costLocPos = CostumePlaneG.transform.localPosition;
							_costLocPos.x = CostumePlaneG.transform.localPosition.x + costumeObj[0].transform.localScale.x;
							CostumePlaneG.transform.localPosition = _costLocPos;
						}
					}
					
				}
				
			}else if(_clickObj  ==  arrowLeft)
			{
				// The left arrow stops at x 0, the position of the first slot.
				if (!(CostumePlaneG.transform.localPosition.x <= 0))
				{
					if (!(Time.time - startTime <= changeTime))
					{
						startTime = Time.time;
						
						if (Input.touchCount>0)
						{
							print ("PushL:t");
							var _costLocPos = CostumePlaneG.transform.localPosition;
							_costLocPos.x = CostumePlaneG.transform.localPosition.x - costumeObj[0].transform.localScale.x;
							CostumePlaneG.transform.localPosition = _costLocPos;
						}
						if (Input.GetMouseButtonDown(0)){
							print ("PushL:m");
							var _costLocPos = CostumePlaneG.transform.localPosition;
							_costLocPos.x = CostumePlaneG.transform.localPosition.x - costumeObj[0].transform.localScale.x;
							CostumePlaneG.transform.localPosition = _costLocPos;
						}
					}
				}
			}
		}
		
		if ((heldObject != null))
		{
			// Tracks whether a dragZone press became a drag; moved suppresses the view reset on
			// release.
			if ((heldObject.gameObject == dragZone))
			{
				if (!pushCheck)
				{
					moveCheck = _ray.origin;
					pushCheck = true;
				}
				if (!((moveCheck - _ray.origin).magnitude <= clickSen))
				{
					moved = true;
				}
			}
		}
	}
	
	
	
	
	/// <summary>
	/// Repeats the continuous branches of touchCheck for the held object. In the arrow branches the
	/// second shift runs regardless of input, so with a touch present an accepted step moves the
	/// plane twice.
	/// </summary>
	public virtual void  btmActionNoUp (Transform _object){
		var _ray = cameraObj.ScreenPointToRay(Input.mousePosition);
		// Acts on the heldObject field, not the _object argument.
		var _clickObj = heldObject.gameObject;
				if (_clickObj  ==  zoomIn)
				{
					if (!(playerCameraObj.transform.localScale.x <= scaleRange.x))
					{
						var _localScaleX = playerCameraObj.transform.localScale;
						_localScaleX.x = playerCameraObj.transform.localScale.x - zoomStep*Time.deltaTime;
						playerCameraObj.transform.localScale = _localScaleX;
						
						var  _localScaleY = playerCameraObj.transform.localScale;
						_localScaleY.y = playerCameraObj.transform.localScale.y - zoomStep*Time.deltaTime;
						playerCameraObj.transform.localScale = _localScaleY;
						
						var _localScaleZ = playerCameraObj.transform.localScale;
						_localScaleZ.z = playerCameraObj.transform.localScale.z - zoomStep*Time.deltaTime;
						playerCameraObj.transform.localScale = _localScaleZ;
					}
				}else if(_clickObj  ==  zoomOut)
				{
					if (!(playerCameraObj.transform.localScale.x >= scaleRange.y))
					{
						var _localScaleX = playerCameraObj.transform.localScale;
						_localScaleX.x = playerCameraObj.transform.localScale.x + zoomStep*Time.deltaTime;
						playerCameraObj.transform.localScale = _localScaleX;
						
						var  _localScaleY = playerCameraObj.transform.localScale;
						_localScaleY.y = playerCameraObj.transform.localScale.y + zoomStep*Time.deltaTime;
						playerCameraObj.transform.localScale = _localScaleY;
						
						var _localScaleZ = playerCameraObj.transform.localScale;
						_localScaleZ.z = playerCameraObj.transform.localScale.z + zoomStep*Time.deltaTime;
						playerCameraObj.transform.localScale = _localScaleZ;
						
					}
				}else if(_clickObj  ==  dragZone)//dragzone
				{
					if ((Input.touchCount == 2) && Input.GetTouch(0).phase == TouchPhase.Began && Input.GetTouch(1).phase == TouchPhase.Began)
				{
					touch1 = Input.GetTouch(0).position;
					touch2 = Input.GetTouch(1).position;
					zoomNow = false;
					heldObject = null;
					rotOffset = playerObj.transform.localEulerAngles;
				}
				
				if (Input.touchCount == 2 && Input.GetTouch(0).phase == TouchPhase.Moved && Input.GetTouch(1).phase == TouchPhase.Moved)
				{
					var _spread  = Input.GetTouch(0).position - Input.GetTouch(1).position;
					var _lastSpread  = Input.GetTouch(0).position - Input.GetTouch(0).deltaPosition - (Input.GetTouch(1).position - Input.GetTouch(1).deltaPosition);
					var _spreadChange = _spread.magnitude - _lastSpread.magnitude;
					
					
					if ((Input.touchCount == 2))
					{
						var _startSpread = touch2-touch1;
						

						if ((Mathf.Abs(_startSpread.magnitude - _spread.magnitude))<Screen.height*0.05&& !zoomNow)
						{
							var _travelX = _ray.origin.x + offSet.x + oldPos.x;
							print ("Rot:" + _travelX);
							Vector3 _rotA = playerObj.transform.localEulerAngles;
							_rotA.y = (_travelX * 720) / viewportWeigh + rotOffset.y;
							
							playerObj.transform.localEulerAngles = _rotA;
						}else
						{
							zoomNow = true;
							playerCameraObj.transform.localScale = playerCameraObj.transform.localScale - (zoomStep*_spreadChange*Vector3.one) * viewportHeigh * 2f / Screen.height ;
						}
						
					}
				}
				if ((Input.touchCount == 1) || ((Input.GetMouseButton(0) && Input.touchCount == 0)))
					playerCameraObj.transform.position = new Vector3(-_ray.origin.x - offSet.x,-_ray.origin.y - offSet.y,0);
				
				}else if(_clickObj  ==  rotLeft)
				{
					var _rotA = playerObj.transform.localEulerAngles;
					_rotA.y = playerObj.transform.localEulerAngles.y + rotStep*Time.deltaTime;
					playerObj.transform.localEulerAngles = _rotA;
				}else if(_clickObj  ==  rotRight)
				{
					var _rotA = playerObj.transform.localEulerAngles;
					_rotA.y = playerObj.transform.localEulerAngles.y - rotStep*Time.deltaTime;
					playerObj.transform.localEulerAngles = _rotA;
				}else if(_clickObj  ==  arrowRight)
				{
				if (!(CostumePlaneG.transform.localPosition.x >= costumeObj[0].transform.localScale.x*(costumeObj.Length-3))  )
					if (!(Time.time - startTime <= changeTime))
					{
						startTime = Time.time;
						if (Input.touchCount>0)
						{
							
							var _costLocPos = CostumePlaneG.transform.localPosition;
							_costLocPos.x = CostumePlaneG.transform.localPosition.x + costumeObj[0].transform.localScale.x;
							CostumePlaneG.transform.localPosition = _costLocPos;
						}
							var _costLocPos1 = CostumePlaneG.transform.localPosition;
							_costLocPos1.x = CostumePlaneG.transform.localPosition.x + costumeObj[0].transform.localScale.x;
							CostumePlaneG.transform.localPosition = _costLocPos1;
					}
				}else if(_clickObj  ==  arrowLeft)
				{
				if (!(CostumePlaneG.transform.localPosition.x <= 0))
					if (!(Time.time - startTime <= changeTime))
					{
						startTime = Time.time;
						if (Input.touchCount>0)
						{
							var _costLocPos = CostumePlaneG.transform.localPosition;
							_costLocPos.x = CostumePlaneG.transform.localPosition.x - costumeObj[0].transform.localScale.x;
							CostumePlaneG.transform.localPosition = _costLocPos;
						}
							var _costLocPos1 = CostumePlaneG.transform.localPosition;
							_costLocPos1.x = CostumePlaneG.transform.localPosition.x - costumeObj[0].transform.localScale.x;
							CostumePlaneG.transform.localPosition = _costLocPos1;
					}
				}
	}
	
	
	

	
	/// <summary>
	/// Acts once per release on the button in heldObject, not on the argument. yes quits, no closes
	/// the prompt, and exit saves before loading scene 0. The head and body tabs set costumeType
	/// and refresh the bought ticks for that list.
	/// </summary>
	public virtual void  btmAction (Transform _object){
		var _ray = cameraObj.ScreenPointToRay(Input.mousePosition);
		var _clickObj = heldObject.gameObject;
				if (_clickObj  ==  yes)
				{
					Application.Quit();
				}else if(_clickObj  ==  no)
				{
					warningWin.active = false;
				}else if(_clickObj  ==  headBtm)
				{
					print ("Press_HEAD_TAB");
					costumeType = 0;
					showCostume(costumeType);//show new costume
					buyTickChange(costumeType);
				}else if(_clickObj  ==  bodyBtm)
				{
					print ("Press_BODY_TAB");
					costumeType = 1;
					showCostume(costumeType);//show new costume
					buyTickChange(costumeType);
				}else if(_clickObj  ==  coinBtm)
				{
					print ("Press_COIN");
				}else if(_clickObj  ==  buyBtm)
				{
					print ("Press_BUY");
					buy(costumeType);
				}else if(_clickObj  ==  exit)
				{
					print ("Press_EXIT");
					save();
					Application.LoadLevel(0);
				}
	}
	
	
	
	
	/// <summary>
	/// Marks both the current head and body slots as bought, but shows the tick only for the
	/// selected type. It then subtracts allPrice from the coins, zeroes all prices and refreshes
	/// both displays. The current choices become the worn costume and are written straight away.
	/// </summary>
	public virtual void  buy (int  _type){
		headBuyedList[headCostumeNum] = "1";
		bodyBuyedList[bodyCostumeNum] = "1";
		if (_type ==  0)
			{
				(costumeObj[headCostumeNum].GetComponent(typeof(TextureSizeShop)) as TextureSizeShop).buyTick.active = true;
			}else
			{
				(costumeObj[bodyCostumeNum].GetComponent(typeof(TextureSizeShop)) as TextureSizeShop).buyTick.active = true;
			}
		allCoin -= allPrice;
		allPrice = 0;
		bodyPrice = 0;
		headPrice = 0;
		numberDisplay(allCoin,allCoinNumberObj,allCoinNumberObjG);
		numberDisplay(0,priceNumberObj,priceNumberObjG);
		buyBtm.active = false;
		nowHeadCostumeNum = headCostumeNum;
		nowBodyCostumeNum = bodyCostumeNum;
		ReadWriteFile.writeFileInt(nowHeadCostumeNum,"nowHeadCostumeType");
		ReadWriteFile.writeFileInt(nowBodyCostumeNum,"nowBodyCostumeType");
	}
	
	
	
	
	public virtual void  showCostume (int  _type){
		buyTickChange(_type);
	}
	
	
	
	
	/// <summary>
	/// The "AllCoin", "HeadBuyedList" and "BodyBuyedList" keys written here are the ones reset
	/// reads back.
	/// </summary>
	public virtual void  save (){
		ReadWriteFile.writeFileInt(nowHeadCostumeNum,"nowHeadCostumeType");
		ReadWriteFile.writeFileInt(nowBodyCostumeNum,"nowBodyCostumeType");
		ReadWriteFile.writeFile(headBuyedList,"HeadBuyedList");
		ReadWriteFile.writeFile(bodyBuyedList,"BodyBuyedList");
		ReadWriteFile.writeFileInt(allCoin,"AllCoin");
	}
	
	
	
	
	/// <summary>
	/// Loops over the body list's length for both types, so costumeObj needs at least that many
	/// slots. Each slot's tick is set on or off from the chosen list.
	/// </summary>
	public virtual void  buyTickChange (int  _type){
		for(i=0; i<bodyBuyedList.length; i++)
		{
			if (_type ==  0)
				{
					if (object.Equals(headBuyedList[i], "1"))
					{
						(costumeObj[i].GetComponent(typeof(TextureSizeShop)) as TextureSizeShop).buyTick.active = true;
					}else
					{
						(costumeObj[i].GetComponent(typeof(TextureSizeShop)) as TextureSizeShop).buyTick.active = false;
					}
				}
			
			if (_type ==  1)
				{
					if (object.Equals(bodyBuyedList[i], "1"))
					{
						(costumeObj[i].GetComponent(typeof(TextureSizeShop)) as TextureSizeShop).buyTick.active = true;
					}else
					{
						(costumeObj[i].GetComponent(typeof(TextureSizeShop)) as TextureSizeShop).buyTick.active = false;
					}
				}
		}
	}
	
	
	
	
	/// <summary>
	/// Takes the default head and body slots from Costume_Control and copies them into the
	/// selected, worn and previous indices. It then applies them.
	/// </summary>
	public virtual void  getDefCostume (){
		defaultHeadCostumeNum = (CostumeScript.GetComponent(typeof(Costume_Control)) as Costume_Control).defaultHeadCostumeType;
		defaultBodyCostumeNum = (CostumeScript.GetComponent(typeof(Costume_Control)) as Costume_Control).defaultBodyCostumeType;
		headCostumeNum = defaultHeadCostumeNum;
		bodyCostumeNum = defaultBodyCostumeNum;
		nowHeadCostumeNum = headCostumeNum;
		nowBodyCostumeNum = bodyCostumeNum;
		oldHeadCostumeNum = nowHeadCostumeNum;
		oldBodyCostumeNum = nowBodyCostumeNum;
		(CostumeScript.GetComponent(typeof(Costume_Control)) as Costume_Control).costumeChange(headCostumeNum,bodyCostumeNum);//change costume
	}
	
	
	
	
	/// <summary>
	/// Splits _num into decimal digits, index 0 being the ones, and shows slot 0 plus every slot up
	/// to the highest non-zero digit. The group is shifted by one slot spacing per extra digit. For
	/// 305 with three slots, the digits are 5, 0, 3, all slots show, and the group moves by twice
	/// the slot spacing. Numbers past the slot count wrap: 1234 shows 234.
	/// </summary>
	public virtual void  numberDisplay (int  _num, GameObject [] obj, GameObject  objG){
		int [] _digits = new int[obj.Length];
		for(var i=0; i<obj.Length; i++)
		{
			// The inner cast truncates the remainder to an int before dividing by a float, and the
			// outer cast drops the fraction: for 305 and i = 1 it gives 5 / 10 = 0.5, truncated to
			// 0.
			_digits[i] = (int)((int)(_num % Mathf.Pow(10,i + 1)) / Mathf.Pow(10,i));
		}
		for(i=1; i<obj.Length; i++)
		{
			obj[i].active = false;
		}
		var _resetPos = objG.transform.localPosition;
		_resetPos.x = 0;
		objG.transform.localPosition = _resetPos;
		// Walks down from the most significant slot and stops at the first non-zero digit, so
		// zeros inside the number stay visible while leading ones stay hidden.
		for(i = obj.Length-1; i>=1 ; i--)
		{
			if (_digits[i] > 0)
			{
				var _groupPos = objG.transform.localPosition;
				_groupPos.x = i*(obj[0].transform.localPosition.x - obj[1].transform.localPosition.x);
				objG.transform.localPosition = _groupPos;
			
				for(var j = i; j>=1 ; j--)
				{
					obj[j].active = true;
				}
				break;
			}
		}
	
		for(i=0; i<obj.Length; i++)
		{
			if (obj[i].active)
			{
				// Each digit 0 to 9 picks its texture by index from the TextureSize component on
				// this object.
				obj[i].renderer.material.mainTexture = (this.GetComponent(typeof(TextureSize)) as TextureSize).texture[_digits[i]];
			}
		}
	}
	
	
	
	
	/// <summary>
	/// Loads both purchase lists. If none is saved, it builds one with slot 0 bought and the
	/// remaining slots unbought, one entry per costume slot. The lists must exist before
	/// buyTickChange runs. It then loads and shows the coins, clears the price, and applies the
	/// default costume.
	/// </summary>
	public virtual void  reset (){
		headBuyedList = ReadWriteFile.readFile("HeadBuyedList");
		bodyBuyedList = ReadWriteFile.readFile("BodyBuyedList");
		if (headBuyedList ==  null){
			headBuyedList = new UnityScript.Lang.Array();
			headBuyedList.Add("1");
			for( i = 1; i<costumeObj.Length; i++){
				headBuyedList.Add("0");
		}
		}
		if (bodyBuyedList == null){
			bodyBuyedList = new UnityScript.Lang.Array();
			bodyBuyedList.Add("1");
			for( i = 1; i<costumeObj.Length; i++){
				bodyBuyedList.Add("0");
		}
		}
		
		buyTickChange(0);
		buyTickChange(1);
		allCoin = ReadWriteFile.readFileToInt("AllCoin");
		numberDisplay(allCoin,allCoinNumberObj,allCoinNumberObjG);
		numberDisplay(0,priceNumberObj,priceNumberObjG);
		costumeType = 0;
		showCostume(0);
		getDefCostume();
		
		
		clickCosPlane = false;
		buyBtm.active = false;
		warningWin.active = false;
	}
	
	
	
#endregion
}
