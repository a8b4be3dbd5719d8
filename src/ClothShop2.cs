/*
 * Runs a costume shop scene. Each frame a held pointer or touch is ray-cast from cameraObj to pick
 * a scene object. That held object decides whether the gesture pans, pinch-zooms or rotates the
 * player view, scrolls the head and body costume strips, or fires a button on release. touchCheck
 * is the per-frame core: it sets the shared gesture state (_object, offSet, pushCheck, moved,
 * pushWork) and clears it on mouse-up, and btmAction and clickCosutume act on the still-held
 * _object field. Start must run reset, which loads the bought lists before showCostume builds the
 * strips and getDefCostume dresses the player.
 */
using UnityEngine;

[System.Serializable]
public class clothShop2 : MonoBehaviour
{
    public GameObject sound;		                //聲音控制器
    /// <summary>
    /// When true, Awake divides zoomStep by 3 before any zooming runs.
    /// </summary>
    public bool smallScreen=false;		            //檢測是否為小型螢幕
    public Camera cameraObj=null;
    public Camera veiwCameraObj=null;
    public GameObject playerCameraObj=null;
    public GameObject playerObj=null;
    public GameObject CostumeScript=null;
    public GameObject fileScript=null;		        //file控制器
    public GameObject costumePicG=null;
    public GameObject costumePicBaseObj=null;
    public GameObject costumeHeadG=null;
    public GameObject costumeHeadBaseObj=null;
    public GameObject costumeBodyG=null;
    public GameObject costumeBodyBaseObj=null;
    public GameObject supermanCloth=null;
    public GameObject[] costumePicOPObj;
    public GameObject[] costumeHeadObj;
    public GameObject[] costumeBodyObj;
    public GameObject MaskL=null;
    public GameObject MaskR=null;
    public GameObject yes=null;
    public GameObject no=null;
    public GameObject warningWin;
    public GameObject CostumePlaneG=null;
    public GameObject zoomIn=null;		            //放大
    public GameObject zoomOut=null;		            //放小
    public GameObject rotLeft=null;
    public GameObject rotRight=null;		        //右旋轉
    public GameObject dragZone=null;
    public GameObject headBtm=null;
    public GameObject bodyBtm=null;
    public GameObject coinBtm=null;
    public GameObject arrowLeft=null;
    public GameObject arrowRight=null;		        //右
    public GameObject buyBtm = null;
    public GameObject exit = null;
    /// <summary>
    /// Button zoom limits on the camera holder's x scale. zoomIn stops once x is at or below
    /// scaleRange.x, and zoomOut stops once x is at or above scaleRange.y.
    /// </summary>
    public Vector2 scaleRange;
    /// <summary>
    /// Scale change per second for the zoom buttons, and the multiplier for pinch zoom.
    /// </summary>
    public float zoomStep;
    /// <summary>
    /// Degrees per second applied by the rotate buttons.
    /// </summary>
    public float rotStep;
    public Vector2 dragRangeX;
    public Vector2 dragRangeY;
    /// <summary>
    /// Pointer position recorded on the first held frame; drift from it beyond clickSen marks the
    /// gesture as a drag.
    /// </summary>
    public Vector3 moveCheck;
    /// <summary>
    /// Set on the first held frame of a dragZone or costume press. Costume items only arm pushWork
    /// once it is true, so a press and release in the same frame fires nothing.
    /// </summary>
    private bool pushCheck = false;
    /// <summary>
    /// Distance in world units the pointer may drift and still count as a tap.
    /// </summary>
    public float clickSen;
    private bool moved = false;
    private Vector3 offSet;
    /// <summary>
    /// Strip position minus pointer x at the press, so dragging keeps the same point of the strip
    /// under the pointer.
    /// </summary>
    private Vector3 csOffSet;
    /// <summary>
    /// Transform held by the current press; null means no gesture is active. btmAction and
    /// clickCosutume read this field, so they must run while it is still set.
    /// </summary>
    private Transform _object = null;
    private int defaultHeadCostumeNum;
    private int defaultBodyCostumeNum;
    /// <summary>
    /// headCostumeNum and bodyCostumeNum are the items now worn; the old pair below holds what a
    /// second tap on the worn item returns to.
    /// </summary>
    private int headCostumeNum;
    private int bodyCostumeNum;
    private int nowHeadCostumeNum;
    private int nowBodyCostumeNum;
    private int oldHeadCostumeNum;
    private int oldBodyCostumeNum;
    private Vector3 costumePicObjStartPos;
    private Vector3 costumeHeadObjStartPos;
    private Vector3 costumeBodyObjStartPos;
    /// <summary>
    /// Per-item bought flags stored as strings and indexed by costume number; an entry equal to "1"
    /// counts as bought.
    /// </summary>
    public UnityScript.Lang.Array headBuyedList;
    public UnityScript.Lang.Array bodyBuyedList;
    private int headPrice = 0;
    private int bodyPrice = 0;
    private int i = 0;
    private bool clickCosPlane = false;
    private float startTime = 0f;
    private float timeCount = 0f;
    public float changeTime;
    private Vector3 viewportLD;
    private Vector3 viewportRU;
    private float viewportHeigh;
    private float viewportWeigh;
    /// <summary>
    /// Player yaw at the start of a drag rotation, added to the angle computed from pointer travel.
    /// </summary>
    private Vector3 rotOffset=Vector3.zero;
    private Vector3 touch1;
    private Vector3 touch2;
    /// <summary>
    /// Latches pinch mode for the rest of a two-finger gesture once the spread has changed enough.
    /// </summary>
    private bool zoomNow=false;
    private AudioSource btmPushed = null;
    /// <summary>
    /// Factors applied to the held object's x and y scale, taken from scaleTemp, while it is
    /// pressed.
    /// </summary>
    public Vector2 scaleSize;
    private Vector3 scaleTemp;
    private Vector3 oldPos;
    private Vector3 csOldPos;
    /// <summary>
    /// True when releasing now should fire btmAction for the held object.
    /// </summary>
    bool pushWork = false;
    private Vector3 csStartPos;
    /// <summary>
    /// Strip x that fixCsPosAct eases toward when nothing is held; release sets it to a multiple of
    /// moveUnit.
    /// </summary>
    private float movePos=0f;
    /// <summary>
    /// Spacing of one item in the strips, taken from slot 0's world x scale in showCostume.
    /// </summary>
    private float moveUnit;
    private int headNum = 0;
    private int bodyNum = 0;

    /// <summary>
    /// Records the base items' local positions before showCostume (run from Start through reset)
    /// lays out the clones from them.
    /// </summary>
    public virtual void Awake()
    {
        //if smallScreen
        if (smallScreen) zoomStep /= 3;

        //scale type costume's start position
        
        costumePicObjStartPos = costumePicBaseObj.transform.localPosition;

        //head typed costume start position
        costumeHeadObjStartPos = costumeHeadBaseObj.transform.localPosition;

        //body typed costume start position
        costumeBodyObjStartPos = costumeBodyBaseObj.transform.localPosition;
    }

    /// <summary>
    /// Measures cameraObj's view at its near plane. viewportHeigh later scales pinch zoom and
    /// viewportWeigh scales drag rotation.
    /// </summary>
    public virtual void Start()
    {
        //set gravity
        UnityEngine.Physics.gravity = new Vector3(0, -40, 0);


        //viewport
        //leftdown
        viewportLD=cameraObj.ViewportToWorldPoint(new Vector3(0,0,cameraObj.nearClipPlane));
        //rightup  
        viewportRU = cameraObj.ViewportToWorldPoint(new Vector3(1, 1, cameraObj.nearClipPlane));


        viewportHeigh = viewportRU.y - viewportLD.y;
       // Left x minus right x, so this is negative when world x grows to the right across the
       // view. The drag rotation divides by it, which sets the turn direction.
       viewportWeigh = viewportLD.x-viewportRU.x;


        //get all the audiosources on sound
        Component[] soundSrc = sound.GetComponents(typeof(AudioSource));
        // sound must carry at least one AudioSource; the first one is played on each press.
        btmPushed = (AudioSource)soundSrc[0];

        //set nessary
        reset();

    }


    public virtual void Update()
    {
        // All pointer and touch handling happens inside touchCheck.
        touchCheck();

        // Escape opens the quit dialog; its yes and no buttons are handled in btmAction.
        if (Input.GetKeyDown(KeyCode.Escape))
            warningWin.active=true;


    }

    /// <summary>
    /// Eases the head strip each frame toward a target: 0 if the strip is left of 0,
    /// (costumeHeadObj.Length - 3) * moveUnit if it is beyond that, and movePos otherwise. Lerp
    /// with 10 * deltaTime closes that share of the gap per frame, about a sixth at 60 fps. For
    /// example, with 8 head items and moveUnit 2 the limit is 10, so a strip at x=12 slides back
    /// toward 10.
    /// </summary>
    public virtual void fixCsPosAct()
    {
         
        if (costumeHeadG.transform.position.x < 0)
            costumeHeadG.transform.position = new Vector3(
           Mathf.Lerp(costumeHeadG.transform.position.x, 0, 10 * Time.deltaTime),
           costumeHeadG.transform.position.y, costumeHeadG.transform.position.z);
        else
            if (costumeHeadG.transform.position.x > (costumeHeadObj.Length - 3) * moveUnit)
                costumeHeadG.transform.position = new Vector3(
           Mathf.Lerp(costumeHeadG.transform.position.x, (costumeHeadObj.Length - 3) * moveUnit, 10 * Time.deltaTime),
           costumeHeadG.transform.position.y, costumeHeadG.transform.position.z);
            else
                costumeHeadG.transform.position = new Vector3(
               Mathf.Lerp(costumeHeadG.transform.position.x, movePos, 10 * Time.deltaTime),
               costumeHeadG.transform.position.y, costumeHeadG.transform.position.z);

        //follow up
        float posX = costumeHeadG.transform.position.x;
        // The body strip copies the head strip's x so both rows scroll together.
        costumeBodyG.transform.position = new Vector3(posX,
            costumeBodyG.transform.position.y, costumeBodyG.transform.position.z);
    }

    //判斷觸碰偵
    public virtual void touchCheck()
    {
        
        // Each frame runs these steps in order: pick on press, apply the pressed look and test for
        // a release action, clean up on mouse-up, apply drag, pinch, rotate or hold-button
        // effects, track tap versus drag, and let the strip settle if nothing is held. Cleanup
        // runs before the drag step so a released object is not moved again. The tap check runs
        // last, so pushCheck is armed only after the first frame's action test.
        RaycastHit hit;
        // Only the x and y of ray.origin feed the pan, strip drag and rotate maths.
        Ray ray = cameraObj.ScreenPointToRay(Input.mousePosition);
        Ray viewRay = veiwCameraObj.ScreenPointToRay(Input.mousePosition);
        // A mouse press starts a gesture only when no touch is active and nothing is already held.
        if (Input.GetMouseButtonDown(0) && Input.touchCount == 0 && !_object)
        {
            // The camera holder and strip positions at the press are the bases for the pan and
            // strip drag offsets.
            oldPos = playerCameraObj.transform.position;
            csOldPos = costumeHeadG.transform.position;
            // A miss leaves _object null, so the rest of the frame only lets the strip settle.
            if (Physics.Raycast(ray, out hit, Mathf.Infinity))
            {
            btmPushed.Play();
            _object=hit.transform;
            // The offset is stored negated so that the drag below gives -origin - offSet,
            // which equals oldPos at the moment of the press. For example, pressing at x=2 with
            // the camera at x=1 gives offSet.x=-3. Moving the pointer to x=5 then puts the camera
            // at x=-2, so the view moves opposite to the pointer.
            offSet = -ray.origin - oldPos;
            // csStartPos is compared with the pointer on release to choose the snap direction.
            csStartPos = ray.origin;
            csOffSet = csOldPos - ray.origin;
            // Size before the pressed look, restored on release.
            scaleTemp = _object.localScale;
                
            }

        }
        // Touches pick whenever nothing is held, not just on the first frame. This includes the
        // frame after a two-finger pause clears _object.
        if (Input.touchCount > 0)
        {
            // With touches these bases are refreshed on every frame, not only at the press.
            oldPos = playerCameraObj.transform.position;
            csOldPos = costumeHeadG.transform.position;
            if (!_object && Physics.Raycast(ray, out hit, Mathf.Infinity))
            {
                btmPushed.Play();
                print(hit.transform);
                _object = hit.transform;
                offSet = -ray.origin - oldPos;
                csStartPos = ray.origin;
                csOffSet = csOldPos - ray.origin;
                scaleTemp = _object.localScale;
            }

            // When either of two fingers on dragZone lifts, the gesture is dropped so the
            // remaining finger starts a fresh pick.
            if(Input.touchCount>1&&_object&&_object.gameObject==dragZone)
                if (Input.GetTouch(0).phase == TouchPhase.Ended|| Input.GetTouch(1).phase == TouchPhase.Ended )
                    _object=null;
        }

        if (_object)
        {
            //headobj size
            if (_object.gameObject != dragZone)
                if (_object.tag == costumeHeadBaseObj.tag)
                {
                    
                    headNum = _object.gameObject.GetComponent<TextureSizeShop2>().costumeHeadNum;
                    // Only a bought item gets the pressed look and can arm pushWork, so a tap on
                    // an item not bought does nothing.
                    if (costumeBuyCheck(headNum, 0))
                    {
                        // The item is shown pressed by scaling it from the size saved at the
                        // press. The release below restores scaleTemp.
                        _object.localScale = new Vector3(scaleTemp.x * scaleSize.x, _object.localScale.y, _object.localScale.z);
                        _object.localScale = new Vector3(_object.localScale.x, scaleTemp.y * scaleSize.y, _object.localScale.z);

                        // pushWork holds only while the press is armed and has not drifted past
                        // clickSen.
                        if (!moved&&pushCheck)
                        pushWork = true;
                        else
                        pushWork = false;

                        
                    }

                }
                else
                    if (_object.tag == costumeBodyBaseObj.tag)
                    {
                        bodyNum = _object.gameObject.GetComponent<TextureSizeShop2>().costumeBodyNum;
                        if (costumeBuyCheck(bodyNum, 1))
                        {
                            _object.localScale = new Vector3(scaleTemp.x * scaleSize.x, _object.localScale.y, _object.localScale.z);
                            _object.localScale = new Vector3(_object.localScale.x, scaleTemp.y * scaleSize.y, _object.localScale.z);

                            if (!moved && pushCheck)
                                pushWork = true;
                            else
                                pushWork = false;
                        }

                    }
                    else
                    {
                        // Any other held object except dragZone is treated as a button: it shows
                        // pressed and is always armed.
                        _object.localScale = new Vector3(scaleTemp.x * scaleSize.x, _object.localScale.y, _object.localScale.z);
                        _object.localScale = new Vector3(_object.localScale.x, scaleTemp.y * scaleSize.y, _object.localScale.z);
                        pushWork = true;
                    }

            //if _object isn't dragZone btns,and touched up then do the object's actios
            if (pushWork && Input.touchCount <= 1)
                if (_object.gameObject != zoomIn && _object.gameObject != zoomOut && _object.gameObject != dragZone && _object.gameObject != rotLeft && _object.gameObject != rotRight && _object.gameObject != arrowRight && _object.gameObject != arrowLeft)
                    if (Input.touchCount > 0)
                    {
                        // The zoom, rotate and arrow buttons and dragZone are excluded above
                        // because they act while held, not on release. With a touch the action
                        // fires on the frame finger 0 ends; with no touches it fires on mouse-up.
                        if (Input.GetTouch(0).phase == TouchPhase.Ended)
                        {
                            btmAction(_object);
                        }
                    }
                    else
                        if (Input.GetMouseButtonUp(0))
                        {
                            btmAction(_object);
                        }

        }

        // Mouse-up ends the gesture.
        if (Input.GetMouseButtonUp(0))
        {

            if (_object!=null)
            {
                // A tap on dragZone with no drift beyond clickSen restores the view: unit camera
                // scale, zero player rotation, camera holder at the origin, and a SuperManCloth
                // reset.
                if (_object.gameObject == dragZone && !moved && pushCheck)
                {
                    playerCameraObj.transform.localScale = new Vector3(1f, 1f, 1f);
                    playerObj.transform.localEulerAngles = new Vector3(0f,0f,0f);
                    playerCameraObj.transform.position = new Vector3(0f, 0f, 0f);

                    supermanCloth.GetComponent<SuperManCloth>().reset();
                }
                
                // Undoes the pressed look for every held object.
                _object.localScale = scaleTemp;
                
            }

            // Sets the snap target for the strips. A pointer ending right of the press rounds up
            // to the next multiple of moveUnit, otherwise it rounds down. With moveUnit 2 and the
            // strip at x=3.1, a rightward drag snaps to 4 and a leftward one to 2.
            if (_object != null && (_object.tag == costumeHeadBaseObj.tag || _object.tag == costumeBodyBaseObj.tag))
                if (ray.origin.x - csStartPos.x > 0)
                    movePos = moveUnit * Mathf.CeilToInt(costumeHeadG.transform.position.x / moveUnit);
                else
                    movePos = moveUnit * Mathf.FloorToInt(costumeHeadG.transform.position.x / moveUnit);


            // Release clears all gesture state so the next press starts fresh. This runs after the
            // snap above, which still needs _object and csStartPos.
            _object = null;
            pushCheck=false;
            zoomNow = false;
            moved=false;
            pushWork = false;
            timeCount = 0f;
            
            
            // The current yaw becomes the base for the next drag rotation.
            rotOffset = playerObj.transform.localEulerAngles;

        }
        //use drag to change the costume's pos
        if (_object)
            if (_object.tag == costumeHeadBaseObj.tag || _object.tag == costumeBodyBaseObj.tag)
            {
                // The strip follows the pointer x directly; clamping and snapping happen only
                // after release in fixCsPosAct.
                costumeHeadG.transform.position = new Vector3(ray.origin.x + csOffSet.x,
                    costumeHeadG.transform.position.y, costumeHeadG.transform.position.z);

                //follow up
                float posX = costumeHeadG.transform.position.x;
                costumeBodyG.transform.position = new Vector3(posX,
                    costumeBodyG.transform.position.y, costumeBodyG.transform.position.z);

            }
            else
            {
                // From here on, dragZone gestures and the hold buttons act on every frame they are
                // held.
                GameObject _gameObject = _object.gameObject;

                //on the dragZone object
                if (_gameObject == dragZone)
                {
                    //for multi touch
                    if (Input.touchCount == 2)
                        if (Input.GetTouch(0).phase == TouchPhase.Stationary)
                            if (Input.GetTouch(1).phase == TouchPhase.Stationary)
                            {
                                // Two still fingers record the start spread for the pinch test and
                                // drop the held object. The next touch frame picks again with new
                                // offsets, so a pause restarts the gesture.
                                touch1 = Input.GetTouch(0).position;
                                touch2 = Input.GetTouch(1).position;
                                zoomNow = false;

                                //set zone unclickable
                                _object = null;

                                rotOffset = playerObj.transform.localEulerAngles;
                            }
                    if (Input.touchCount == 2)
                        if (Input.GetTouch(0).phase == TouchPhase.Moved)
                            if (Input.GetTouch(1).phase == TouchPhase.Moved)
                            {
                                // Spread now and one frame ago; the old spread comes from
                                // subtracting each finger's deltaPosition.
                                Vector2 touchSpread=Input.GetTouch(0).position-Input.GetTouch(1).position;
                                Vector2 lastTouchSpread=(Input.GetTouch(0).position-Input.GetTouch(0).deltaPosition)-(Input.GetTouch(1).position-Input.GetTouch(1).deltaPosition);
                                float spreadChange=touchSpread.magnitude-lastTouchSpread.magnitude;

                                
                                // Spread saved at the last stationary pause. Before any pause,
                                // touch1 and touch2 hold older values, or zero at first.
                                Vector3 startTouchSpread=touch2 - touch1;




                                // A spread change of at least 5% of the screen height from that
                                // start switches to pinch until release. On a 1080-pixel-tall
                                // screen that is 54 pixels.
                                if (Mathf.Abs(startTouchSpread.magnitude - touchSpread.magnitude) >= Screen.height * 0.05f || zoomNow)
                                {
                                    zoomNow = true;
                                    // spreadChange is the change in finger spread in pixels this frame.
                                    // Multiplying by viewportHeigh*2/Screen.height converts it to
                                    // world size. Spreading the fingers shrinks the camera
                                    // holder's scale, which zooms in. Nothing here clamps it to
                                    // scaleRange.
                                    playerCameraObj.transform.localScale = playerCameraObj.transform.localScale - zoomStep * spreadChange * Vector3.one * viewportHeigh * 2 / Screen.height;
                                
                                }
                                else
                                {
                                    // With offSet from the press this reduces to the current ray x
                                    // minus the ray x at the press, because oldPos cancels. The
                                    // angle therefore tracks pointer travel since the touch began,
                                    // not per-frame movement.
                                    float newRot = offSet.x + ray.origin.x+oldPos.x;
                                    print("Rot:" + newRot);
                                    // Pointer travel equal in size to viewportWeigh turns the
                                    // player 720 degrees, two full turns, on top of rotOffset.
                                    playerObj.transform.localEulerAngles = new Vector3(playerObj.transform.localEulerAngles.x, 
                                        newRot*720/viewportWeigh+rotOffset.y, playerObj.transform.localEulerAngles.z);

                                }
                                 
                            }

                    //drag

                    //pc
                    //one touch

                    if (Input.touchCount== 1 || Input.GetMouseButton(0) && Input.touchCount == 0)
                        playerCameraObj.transform.position = new Vector3(-ray.origin.x-offSet.x,-ray.origin.y-offSet.y,0);

                }
                //on the zoom in btn
                else
                    if (_gameObject == zoomIn)
                    {
                        // Only x is tested, and each frame subtracts a full step on all three
                        // axes, so the scale stops within one step past the limit. With x=1.02,
                        // scaleRange.x=1 and a 0.05 step, it ends at 0.97.
                        if (playerCameraObj.transform.localScale.x > scaleRange.x)
                    {
                        playerCameraObj.transform.localScale = new Vector3(
                        playerCameraObj.transform.localScale.x - zoomStep * Time.deltaTime,
                        playerCameraObj.transform.localScale.y, playerCameraObj.transform.localScale.z);

                        playerCameraObj.transform.localScale = new Vector3(
                        playerCameraObj.transform.localScale.x,
                        playerCameraObj.transform.localScale.y - zoomStep * Time.deltaTime, playerCameraObj.transform.localScale.z);

                        playerCameraObj.transform.localScale = new Vector3(
                        playerCameraObj.transform.localScale.x,
                        playerCameraObj.transform.localScale.y,
                        playerCameraObj.transform.localScale.z - zoomStep * Time.deltaTime);
                    }

                    }
                    //on the zoom out btn
                    else
                        if (_gameObject == zoomOut)
                        {
                            // Mirrors zoom in: all three axes grow while x is under scaleRange.y.
                            if (playerCameraObj.transform.localScale.x < scaleRange.y)
                            {
                                playerCameraObj.transform.localScale = new Vector3(
                                playerCameraObj.transform.localScale.x + zoomStep * Time.deltaTime,
                                playerCameraObj.transform.localScale.y, playerCameraObj.transform.localScale.z);

                                playerCameraObj.transform.localScale = new Vector3(
                                playerCameraObj.transform.localScale.x,
                                playerCameraObj.transform.localScale.y + zoomStep * Time.deltaTime, playerCameraObj.transform.localScale.z);

                                playerCameraObj.transform.localScale = new Vector3(
                                playerCameraObj.transform.localScale.x,
                                playerCameraObj.transform.localScale.y,
                                playerCameraObj.transform.localScale.z + zoomStep * Time.deltaTime);
                            }

                        }
                        else
                            //on the rotLeft btn
                            if (_gameObject == rotLeft)
                            {
                                // Yaw grows by rotStep degrees per second while held; rotRight
                                // below subtracts the same amount.
                                playerObj.transform.localEulerAngles = new Vector3(playerObj.transform.localEulerAngles.x,
                                    playerObj.transform.localEulerAngles.y + rotStep * Time.deltaTime, playerObj.transform.localEulerAngles.z);
                            }
                            else
                                //on the rotRight btn
                                if (_gameObject == rotRight)
                                {
                                    playerObj.transform.localEulerAngles = new Vector3(playerObj.transform.localEulerAngles.x,
                                        playerObj.transform.localEulerAngles.y - rotStep * Time.deltaTime, playerObj.transform.localEulerAngles.z);
                                }
            }

        // Tap-versus-drag tracking covers only dragZone and the costume items; other buttons
        // ignore drift.
        if (_object != null)
            if (_object.gameObject == dragZone || _object.tag == costumeHeadBaseObj.tag || _object.tag == costumeBodyBaseObj.tag)
            {
                if (!pushCheck)
                {
                    // The first held frame arms the press and records where it started.
                    moveCheck = ray.origin;
                    pushCheck = true;
                }
                // Drift past clickSen makes this a drag for the rest of the gesture, so release
                // neither fires the item nor resets the view.
                if ((moveCheck - ray.origin).magnitude > clickSen)
                {
                    moved = true;
                    pushWork = false;
                }
            }

        //fix csPos
        if (_object==null)
        fixCsPosAct();
    }

    //按鈕效果
    public virtual void btmActionNoUp(Transform _object)
    {
        // Applies the same zoom, pan and rotate steps touchCheck applies each frame. It reads
        // this._object, so it must run while a press is held.
        Ray ray = cameraObj.ScreenPointToRay(Input.mousePosition);

        GameObject _gameObject = this._object.gameObject;

        //on the zoom in btn
        if (_gameObject == zoomIn)
        {
            if (playerCameraObj.transform.localScale.x > scaleRange.x)
            {
                playerCameraObj.transform.localScale = new Vector3(
                playerCameraObj.transform.localScale.x - zoomStep * Time.deltaTime,
                playerCameraObj.transform.localScale.y, playerCameraObj.transform.localScale.z);

                playerCameraObj.transform.localScale = new Vector3(
                playerCameraObj.transform.localScale.x,
                playerCameraObj.transform.localScale.y - zoomStep * Time.deltaTime, playerCameraObj.transform.localScale.z);

                playerCameraObj.transform.localScale = new Vector3(
                playerCameraObj.transform.localScale.x,
                playerCameraObj.transform.localScale.y,
                playerCameraObj.transform.localScale.z - zoomStep * Time.deltaTime);
            }

        }
        //on the zoom out btn
        else
            if (_gameObject == zoomOut)
            {
                if (playerCameraObj.transform.localScale.x < scaleRange.y)
                {
                    playerCameraObj.transform.localScale = new Vector3(
                    playerCameraObj.transform.localScale.x + zoomStep * Time.deltaTime,
                    playerCameraObj.transform.localScale.y, playerCameraObj.transform.localScale.z);

                    playerCameraObj.transform.localScale = new Vector3(
                    playerCameraObj.transform.localScale.x,
                    playerCameraObj.transform.localScale.y + zoomStep * Time.deltaTime, playerCameraObj.transform.localScale.z);

                    playerCameraObj.transform.localScale = new Vector3(
                    playerCameraObj.transform.localScale.x,
                    playerCameraObj.transform.localScale.y,
                    playerCameraObj.transform.localScale.z + zoomStep * Time.deltaTime);
                }

            }
            else
                //on the dragZone object
                if (_gameObject == dragZone)
                {
                    //drag

                    //pc
                    //one touch
                    if (Input.touchCount == 1 || Input.GetMouseButton(0)  && Input.touchCount == 0)
                        playerCameraObj.transform.position = new Vector3(-ray.origin.x - offSet.x, -ray.origin.y - offSet.y, 0);

                }
                else
                    //on the rotLeft btn
                    if (_gameObject == rotLeft)
                    {
                        playerObj.transform.localEulerAngles = new Vector3(playerObj.transform.localEulerAngles.x,
                            playerObj.transform.localEulerAngles.y + rotStep * Time.deltaTime, playerObj.transform.localEulerAngles.z);
                    }
                    else
                        //on the rotRight btn
                        if (_gameObject == rotRight)
                        {
                            playerObj.transform.localEulerAngles = new Vector3(playerObj.transform.localEulerAngles.x,
                                playerObj.transform.localEulerAngles.y - rotStep * Time.deltaTime, playerObj.transform.localEulerAngles.z);
                        }
    }

    //按鈕效果
    public virtual void btmAction(Transform _object)
    {
        // Fires on release for the held object. yes quits, no hides the quit dialog, coin does
        // nothing, exit saves and loads scene 0, and any other object except the two masks is
        // treated as a costume item by its tag.
        Ray ray = cameraObj.ScreenPointToRay(Input.mousePosition);
        GameObject _gameObject = this._object.gameObject;



        //是勾勾關掉遊戲
        if (_gameObject == yes)
            Application.Quit();
        else
            //是踢踢就不關掉遊戲
            if (_gameObject == no)
                warningWin.active = false;
            else
                //on the coin btn don't do anything
                if (_gameObject == coinBtm)
                    return;

                else
                    //on the exit btn ,save data and load the startscene
                    if (_gameObject == exit)
                    {
                        // The worn numbers are written before the scene change.
                        save();

                        Application.LoadLevel(0);
                    }
                    else
                        //on the image btn
                        if (this._object.gameObject != MaskL && this._object.gameObject != MaskR)
                        {
                            //head btn was pushed
                            if (this._object.tag == costumeHeadBaseObj.tag)
                            {
                                clickCosutume(0);
                            }

                            else
                            {
                                clickCosutume(1);

                            }

                        }
    }

    /// <summary>
    /// Toggles the worn item of one type (0 head, 1 body) using the held object's number. A
    /// different item becomes worn with the previous one kept in old, and tapping the worn item
    /// again swaps back. Wearing 2 with old 0, a tap on 5 gives worn 5 and old 2; a second tap
    /// gives worn 2 and old 5. Both current numbers go to Costume_Control each time.
    /// </summary>
    public virtual void clickCosutume(int _type)
    {
        if (_type == 0)
        {
            headNum = _object.gameObject.GetComponent<TextureSizeShop2>().costumeHeadNum;
            if (headCostumeNum != headNum)
            {
                oldHeadCostumeNum=headCostumeNum;
                headCostumeNum = headNum;
            }
            else
            {
                headCostumeNum = oldHeadCostumeNum;
                oldHeadCostumeNum = headNum;
            }
            CostumeScript.GetComponent<Costume_Control>().costumeChange(headCostumeNum, bodyCostumeNum);
        }
        if (_type == 1)
        {
            bodyNum = _object.gameObject.GetComponent<TextureSizeShop2>().costumeBodyNum;
            if (bodyCostumeNum != bodyNum)
            {
                oldBodyCostumeNum = bodyCostumeNum;
                bodyCostumeNum = bodyNum;
            }
            else
            {
                bodyCostumeNum = oldBodyCostumeNum;
                oldBodyCostumeNum = bodyNum;
            }
            CostumeScript.GetComponent<Costume_Control>().costumeChange(headCostumeNum, bodyCostumeNum);
        }
    }

    /// <summary>
    /// Fills the three arrays. Slot 0 reuses the base object, shown as the empty choice, and every
    /// other slot is a clone of the base placed further left.
    /// </summary>
    public virtual void showCostume()
    {
        //for the first one is the "nothing"
        costumePicOPObj[0] = costumePicBaseObj;
        // changeCostume gets the slot number, a type and a bought flag; slot 0 is passed true in
        // each array.
        costumePicOPObj[0].GetComponent<TextureSizeShop2>().changeCostume(0, 0, true);
        costumePicOPObj[0].transform.name = "costumePic" + i;

        //for the first one is the "nothing"
        costumeHeadObj[0] = costumeHeadBaseObj;
        costumeHeadObj[0].GetComponent<TextureSizeShop2>().changeCostume(0, 0, true);
        costumeHeadObj[0].transform.name = "costumeHead" + i;

        costumeBodyObj[0] = costumeBodyBaseObj;
        costumeBodyObj[0].GetComponent<TextureSizeShop2>().changeCostume(0, 1, true);
        costumeBodyObj[0].transform.name = "costumeBody" + i;

        //init all costume pic
        for (i = 1; i < costumePicOPObj.Length; i++)
        {
            // Clones share the base's parent and local scale. Slot i sits lossyScale.x * i left of
            // the start, so with start x=0 and a world scale of 1.5, slot 3 lands at x=-4.5.
            costumePicOPObj[i] = (GameObject)Instantiate(costumePicBaseObj,
                costumePicBaseObj.transform.position, costumePicBaseObj.transform.rotation);
            costumePicOPObj[i].transform.parent = costumePicBaseObj.transform.parent;
            costumePicOPObj[i].transform.localPosition = new Vector3(costumePicObjStartPos.x - costumePicOPObj[i].transform.lossyScale.x * 1 * i
                , costumePicOPObj[i].transform.localPosition.y, costumePicOPObj[i].transform.localPosition.z);
            costumePicOPObj[i].transform.localScale = costumePicBaseObj.transform.localScale;
            costumePicOPObj[i].GetComponent<TextureSizeShop2>().changeCostume(i, 1, costumeBuyCheck(i, 1));
            costumePicOPObj[i].transform.name = "costumePic" + i;
        }


        //init all head costume
        for (int n = 1; n < costumeHeadObj.Length; n++)
        {
            costumeHeadObj[n] = (GameObject)Instantiate(costumeHeadBaseObj,
                costumeHeadBaseObj.transform.position, costumeHeadBaseObj.transform.rotation);
            costumeHeadObj[n].transform.parent = costumeHeadBaseObj.transform.parent;
            costumeHeadObj[n].transform.localPosition = new Vector3(costumeHeadObjStartPos.x - costumeHeadObj[n].transform.lossyScale.x * 1 * n
                , costumeHeadObj[n].transform.localPosition.y, costumeHeadObj[n].transform.localPosition.z);
            costumeHeadObj[n].transform.localScale = costumeHeadBaseObj.transform.localScale;
            // Head clones use the same layout and take their bought flag from headBuyedList.
            costumeHeadObj[n].GetComponent<TextureSizeShop2>().changeCostume(n, 0, costumeBuyCheck(n, 0));
            costumeHeadObj[n].transform.name = "costumeHead" + n;
        }



        //init all body costume
        for (int n = 1; n < costumeBodyObj.Length; n++)
        {

            costumeBodyObj[n] = (GameObject)Instantiate(costumeBodyBaseObj,
                costumeBodyBaseObj.transform.position, costumeBodyBaseObj.transform.rotation);
            costumeBodyObj[n].transform.parent = costumeBodyBaseObj.transform.parent;
            costumeBodyObj[n].transform.localPosition = new Vector3(costumeBodyObjStartPos.x - costumeBodyObj[n].transform.lossyScale.x * 1 * n
                , costumeBodyObj[n].transform.localPosition.y, costumeBodyObj[n].transform.localPosition.z);
            costumeBodyObj[n].transform.localScale = costumeBodyBaseObj.transform.localScale;
            // Body clones take their bought flag from bodyBuyedList.
            costumeBodyObj[n].GetComponent<TextureSizeShop2>().changeCostume(n, 1, costumeBuyCheck(n, 1));
            costumeBodyObj[n].transform.name = "costumeBody" + n;

        }


        // Read after the strips are built, so the snap step in touchCheck and the limit in
        // fixCsPosAct both use one item's width.
        moveUnit = costumeHeadObj[0].transform.lossyScale.x;
    }

    /// <summary>
    /// Called from the exit button before the scene change.
    /// </summary>
    public virtual void save()
    {

        // The worn head and body are stored under these keys for the next scene.
        nowHeadCostumeNum = headCostumeNum;
        nowBodyCostumeNum = bodyCostumeNum;
        ReadWriteFile.writeFileInt(nowHeadCostumeNum, "nowHeadCostumeType");
        ReadWriteFile.writeFileInt(nowBodyCostumeNum, "nowBodyCostumeType");
    }

    /// <summary>
    /// Compares the stored entry with the string "1" through object.Equals, so an integer 1 or any
    /// other value counts as not bought. Type 0 reads the head list, 1 the body list, and any other
    /// type returns false.
    /// </summary>
    public virtual bool costumeBuyCheck(int num, int _type) //say yes or no
    {
        if (_type == 0)
            if (object.Equals(headBuyedList[num], "1"))
                return true;
            else
                return false;
        if (_type == 1)
            if (object.Equals(bodyBuyedList[num], "1"))
                return true;
            else
                return false;

        return false;
    }

    /// <summary>
    /// Starts both types at Costume_Control's defaults with old set to the same values, so a first
    /// tap on the worn default keeps it: default 3, tap 3 gives worn 3, old 3. It then dresses the
    /// player.
    /// </summary>
    public virtual void getDefCostume()
    {
        defaultHeadCostumeNum = CostumeScript.GetComponent<Costume_Control>().defaultHeadCostumeType;
        defaultBodyCostumeNum = CostumeScript.GetComponent<Costume_Control>().defaultBodyCostumeType;
        headCostumeNum = defaultHeadCostumeNum;
        bodyCostumeNum = defaultBodyCostumeNum;
        nowHeadCostumeNum = headCostumeNum;
        nowBodyCostumeNum = bodyCostumeNum;
        oldHeadCostumeNum = nowHeadCostumeNum;
        oldBodyCostumeNum = nowBodyCostumeNum;
        CostumeScript.GetComponent<Costume_Control>().costumeChange(headCostumeNum, bodyCostumeNum);


    }

    //重設數值
    public virtual void reset()
    {
        // Loads both bought lists from storage; a null result is treated as no saved list.
        headBuyedList = ReadWriteFile.readFile("HeadBuyedList");
        bodyBuyedList = ReadWriteFile.readFile("BodyBuyedList");

        if (headBuyedList == null)
        {
            // A fresh list marks entries 0 and 1 bought, with the rest up to the number of head
            // items marked not bought.
            headBuyedList = new UnityScript.Lang.Array();
            headBuyedList.Add("1");
            headBuyedList.Add("1");
            for (i = 2; i < costumeHeadObj.Length; i++)
                headBuyedList.Add("0");
        }
        else
        {
            // A saved list has its first two entries forced to bought.
            headBuyedList[0] = "1";
            headBuyedList[1] = "1";
        }
        if (bodyBuyedList == null)
        {
            // The fresh body list is also sized from costumeHeadObj.
            bodyBuyedList = new UnityScript.Lang.Array();
            bodyBuyedList.Add("1");
            bodyBuyedList.Add("1");
            for (i = 2; i < costumeHeadObj.Length; i++)
                bodyBuyedList.Add("0");
        }
        else
        {
            bodyBuyedList[0] = "1";
            bodyBuyedList[1] = "1";
        }
        // Every index below the body list's length is then set to bought in both lists.
        for (int n = 0; n < bodyBuyedList.length; n++)
        {
            headBuyedList[n]="1";
            bodyBuyedList[n] = "1";
        }
        //show and get data of costume
        showCostume();
        // Runs after showCostume, which needed the lists just filled; it sets the worn items and
        // dresses the player.
        getDefCostume();

        
        clickCosPlane = false;
        // The buy button and quit dialog start hidden.
        buyBtm.active = false;
        warningWin.active = false;
    }
}
