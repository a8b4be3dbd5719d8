/*
 * Runs a touch-driven main menu. Awake may send the player to scene 8 before anything else runs,
 * and Start collapses the panels, loads the stored volumes and coins, and positions the player and
 * the volume bars. Each frame, Update animates the title light, the player's vertical ease and the
 * option, music and sound panels, then calls touchCheck. touchCheck raycasts from cameraObj to
 * pick a held object: btmActionNoUp handles it on every frame it is held (volume bar dragging),
 * and btmAction handles it on release (menu buttons). Buttons that leave the menu only set
 * changeScene and play, and Update does the actual load once the player has moved far enough.
 */
using UnityEngine;

[System.Serializable]
public class MenuControl : MonoBehaviour
{
	
	public GameObject sound;
	
	public GameObject optionBtmInforG;
	
	public GameObject musicInfor;
	
	public GameObject soundInfor;
	
	/// <summary>
	/// Seconds after showOptionBtmInfor runs before the option info labels start fading;
	/// fadeOutSpeed is the Lerp rate of that fade.
	/// </summary>
	public float fadeOutTime;
	
	public float fadeOutSpeed;
	
	/// <summary>
	/// Set by showOptionBtmInfor. Update measures fadeOutTime from this moment.
	/// </summary>
	private float fadeOutStartTime;
	
	public GameObject player;
	
	public GameObject fileScript;
	
	public Camera cameraObj;
	
	public Camera mainCameraObj;
	
	public GameObject adwhirlObj;
	
	public GameObject imobilelObj;
	
	private Vector3 startPos;
	
	/// <summary>
	/// Authored in units of the player's local Y scale. Start multiplies this and endPlayerY by
	/// that scale once, so Start must not run twice on the same instance.
	/// </summary>
	public float startPlayerY;
	
	public float endPlayerY;
	
	public float smoothTime;
	
	/// <summary>
	/// Velocity state that Mathf.SmoothDamp carries from frame to frame for the player's vertical
	/// motion.
	/// </summary>
	private float moveVelocity;
	
	public bool play;
	
	public GameObject title;
	
	public GameObject titleLight;
	
	public float titleLightSpeed;
	
	/// <summary>
	/// Drives the title light's alpha. It ramps up and down at titleLightSpeed and turns around
	/// only after passing 0 or 1.
	/// </summary>
	private float lightLerp;
	
	private bool lightOn;

//=====================================
	
	private Vector3 viewportLD;
	
	private Vector3 viewportRU;
	
	private float viewportHeight;
	
	private float viewportWidth;
	
	private float upperLimit;
	
	private float lowerLimit;
	
	private float screenHeight;
	
	private bool inScreen;

//=====================================
	
	public GameObject touchPlayer;
	
	public GameObject touchMeIcon;
	
	public GameObject optionBtm;
	
	public GameObject optionObj;

//=====================================
	
	public GameObject musicObj;
	
	public GameObject soundObj;

//=====================================
	
	public GameObject musicBtm;
	
	public GameObject soundBtm;

//=====================================
	
	public GameObject musicBar;
	
	public GameObject soundBar;
	
	/// <summary>
	/// Range 0 to 1. It maps linearly onto a bar position between barMoveRange.x and
	/// barMoveRange.y.
	/// </summary>
	public float musicVolume;
	
	public float soundVolume;
	
	/// <summary>
	/// Not used as authored: Start overwrites x with the music bar's starting local x and y with
	/// the sound bar's starting local x. The scene must therefore place the music bar at the low
	/// end of the track and the sound bar at the high end.
	/// </summary>
	public Vector2 barMoveRange;

//=====================================
	
	public GameObject yes;
	
	public GameObject no;
	
	public GameObject warningWin;
	
	public GameObject unlockCharWin;
	
	public GameObject unlockCharWinExit;
	
	public GameObject bonusWin;
	
	public GameObject bonusWinExit;

//===================================
	
	public GameObject worldRankBtm;
	
	public GameObject worldRankScript;
	
	public GameObject worldRankWinExit;
	
	public GameObject worldRankWin;
	
	public GameObject inforBtm;
	
	public GameObject QBtm;

//====================================
	
	public GameObject musicVolumeObj;
	
	public GameObject soundVolumeObj;
	
	/// <summary>
	/// Ray x recorded on the first frame a volume bar is held. Moving more than clickSen from it
	/// marks the press as a drag rather than a tap.
	/// </summary>
	public float moveCheck;
	
	public bool pushCheck;
	
	public float clickSen;

//====================================
	
	public GameObject coinIcon;
	
	public GameObject coinG;
	
	public GameObject character;
	
	public GameObject clothShop;
	
	public GameObject coinShop;

//====================================
	
	public GameObject facebookBtm;
	
	public GameObject gpgSignInBtm;
	
	public GameObject gpgSignOutBtm;
	
	public Sprite facebookDisIcon;
	
	public GameObject facebookMenuFBBtm;
	
	public GameObject facebookMenuNoBtm;
	
	public GameObject facebookMenu;

//====================================
	
	public GameObject scoreBtm;
	
	public GameObject scoreScriptObj;
	
	public GameObject scoreMenu;
	
	public GameObject scoreMenuExit;

//====================================
	
	public GameObject inforMenu;
	
	public GameObject inforMenuExit;

//====================================
	
	public float scaleSpeed;
	
	/// <summary>
	/// Full open scale, captured in Start before the panel is flattened to Y scale 0; the open and
	/// close animations lerp toward it.
	/// </summary>
	private Vector3 optionObjEndScale;
	
	private Vector3 musicObjEndScale;
	
	private Vector3 soundObjEndScale;
	
	private bool optionOpeded;
	
	private bool musicOpeded;
	
	private bool soundOpeded;
	
	/// <summary>
	/// Transform picked by the last raycast press. It stays set until mouse button 0 is released,
	/// and during that time no new press is picked up.
	/// </summary>
	private Transform heldObject;
	
	/// <summary>
	/// World offset from the ray origin to the held object, so a dragged bar keeps its grab point
	/// instead of jumping to the pointer.
	/// </summary>
	private Vector3 offSet;

//====================================

	private bool moved;
	
	/// <summary>
	/// Scene number handed to sceneState when the exit animation passes its threshold: 1, 4, 5, 6
	/// or 7 from buttons, 8 from the idle timer.
	/// </summary>
	private int changeScene;
	
	private AudioSource btmPushed;
	
	/// <summary>
	/// Press feedback: while held, an object's X and Y scale are the saved scaleTemp times these
	/// factors, and release restores scaleTemp.
	/// </summary>
	public Vector2 scaleSize;
	
	private Vector3 scaleTemp;

//==========================================
	
	public int bouns;

//====faceBook=============================  
      
    private bool callFbPh = false;
	
	private FBtransControl fbScript;

//==========
	
	public string BundleIdentifier;
	
	public string productID;

//============================================
	
	public int toPlayMovieTime;
	
	private GameObject sceneStage;
	
	private int allCoin;
	
	/// <summary>
	/// Last coin total pushed to the display. Update refreshes coinG only when allCoin differs from
	/// it, so a total of 0 never triggers a refresh.
	/// </summary>
	private int allCoinTemp;
	
	/// <summary>
	/// Reset by every button handler; Update compares it with toPlayMovieTime.
	/// </summary>
	private float idleStartTime;

	public virtual void Awake()
	{
        // The opening is treated as played only when the "Opening_Played" file exists and holds 1.
        // Otherwise level 8 loads right away.
        if (ReadWriteFile.checkFileExist("Opening_Played")){
            if (ReadWriteFile.readFileToInt("Opening_Played") != 1){
                Application.LoadLevel (8);
            }
        }
        else{
			Application.LoadLevel (8);
		}
	}
	
	public virtual void Start()
	{
		// Both lookups overwrite anything assigned in the inspector.
		adwhirlObj = GameObject.Find("AdwhirlVpon");
		imobilelObj = GameObject.Find("iMoblie");
		sceneStage = GameObject.Find("sceneState");
		((sceneState)sceneStage.GetComponent(typeof(sceneState))).setPrevScene(0);
		// Positive Y, so physics bodies in this scene fall upward.
		Physics.gravity = new Vector3(0,40,0);
		optionOpeded = false;
		musicOpeded = false;
		soundOpeded = false;
		warningWin.active = false;
		scoreMenu.active = false;
		inforMenu.active = false;
		facebookMenu.active = false;
		inScreen = false;
		play = false;
		// Each panel's authored scale is saved as its open target, then its Y scale is set to 0 so
		// it starts collapsed.
		optionObjEndScale = optionObj.transform.localScale;
		optionObj.transform.localScale = new Vector3(optionObj.transform.localScale.x, 0, optionObj.transform.localScale.z);
		musicObjEndScale = musicObj.transform.localScale;
		musicObj.transform.localScale = new Vector3(musicObj.transform.localScale.x, 0, musicObj.transform.localScale.z);
		soundObjEndScale = soundObj.transform.localScale;
		soundObj.transform.localScale = new Vector3(soundObj.transform.localScale.x, 0, soundObj.transform.localScale.z);
		// Needs at least two AudioSource components on sound: index 0 is the button click and
		// index 1 is the music played at once.
		Component[] audioSources = sound.GetComponents(typeof(AudioSource));
		btmPushed = (AudioSource)audioSources[0];
		AudioSource _outMusic = (AudioSource)audioSources[1];
		_outMusic.Play();
		// startPos keeps the authored position, the rest height the player eases back to. The
		// player is then moved to startPlayerY, so on entry it glides from there into place.
		startPos = player.transform.position;
		startPlayerY *= player.transform.localScale.y;
		endPlayerY *= player.transform.localScale.y;
		player.transform.position = new Vector3(player.transform.position.x, startPlayerY, player.transform.position.z);
		// Stored volumes default to 1 (full) when no file exists.
		if (ReadWriteFile.checkFileExist("Sound_Volume")){
            soundVolume = ReadWriteFile.readFileToFloat("Sound_Volume");
        }
		else{
			soundVolume = 1;
		}
		if (ReadWriteFile.checkFileExist("Music_Volume")){
            musicVolume = ReadWriteFile.readFileToFloat("Music_Volume");
        }
		else{
			musicVolume = 1;
		}
		barMoveRange.x = musicBar.transform.localPosition.x;
		barMoveRange.y = soundBar.transform.localPosition.x;
		// Example: barMoveRange (-1, 1) and musicVolume 0.5 give bar x = 0.5 * 2 - 1 = 0, and a
		// fill scale of 0 - (-1) = 1.
		musicBar.transform.localPosition = new Vector3(musicVolume * (barMoveRange.y - barMoveRange.x) + barMoveRange.x, musicBar.transform.localPosition.y, musicBar.transform.localPosition.z);
		musicVolumeObj.transform.localScale = new Vector3(musicBar.transform.localPosition.x - barMoveRange.x, musicVolumeObj.transform.localScale.y, musicVolumeObj.transform.localScale.z);
		soundBar.transform.localPosition = new Vector3(soundVolume * (barMoveRange.y - barMoveRange.x) + barMoveRange.x, soundBar.transform.localPosition.y, soundBar.transform.localPosition.z);
		soundVolumeObj.transform.localScale = new Vector3(soundBar.transform.localPosition.x - barMoveRange.x, soundVolumeObj.transform.localScale.y, soundVolumeObj.transform.localScale.z);
		if (Application.platform == RuntimePlatform.Android){
            fbScript = (FBtransControl)GetComponent("FBtransControl");
            FBtransControl.inst.startSetting(BundleIdentifier,productID);
        }
        // Matches on day of month only. When today's day equals the stored one, the Facebook
        // button shows the disabled sprite and its collider is turned off.
        if(System.DateTime.Now.Day == ReadWriteFile.readFileToInt("OneDayFacebook")){
            facebookBtm.GetComponent<SpriteRenderer>().sprite = facebookDisIcon;
            facebookBtm.GetComponent<BoxCollider>().enabled = false;
        }
        // The coin total is read into allCoin before writeFakeDate is called on "AllCoin", "Score"
        // and "BuyedList".
        allCoin = ReadWriteFile.readFileToInt("AllCoin");
        ReadWriteFile.writeFakeDate("AllCoin");
        ReadWriteFile.writeFakeDate("Score");
        ReadWriteFile.writeFakeDate("BuyedList");
        idleStartTime = Time.time;
	}
	
	public virtual void Update()
	{
		// allCoinTemp starts at 0, so a nonzero stored total is shown on the first frame.
		if(allCoinTemp != allCoin){
            allCoinTemp = allCoin;
            coinG.GetComponent<NumDisplay>().updataNum(allCoinTemp);
        }
        
        // Idle timer: after toPlayMovieTime seconds with no button touch (both button handlers
        // reset idleStartTime), the menu starts the exit animation toward scene 8.
        if(Time.time - idleStartTime >= toPlayMovieTime){
            play = true;
            changeScene = 8;
        }
		if (Application.platform == RuntimePlatform.Android){
			// A successful post is seen here by polling FBFN's flag, not in btmAction. The flag is
			// cleared right after it is handled, so the bonus is granted once per post.
			if (FBFN.getPSState()){
				facebookBtm.GetComponent<SpriteRenderer>().sprite = facebookDisIcon;
                facebookBtm.GetComponent<BoxCollider>().enabled = false;
                bonusWin.active = true;
                ReadWriteFile.writeFileInt(System.DateTime.Now.Day,"OneDayFacebook");
            	FBFN.setPSState(false);
                allCoin += bouns;
                ReadWriteFile.writeFileInt(allCoin,"AllCoin");
                coinG.GetComponent<NumDisplay>().updataNum(allCoin);
                
                //=============================================
                int _postCount = ReadWriteFile.readFileToInt("FacebookPostCount");
                // The post count is persisted, and the unlock below runs only when it reaches
                // exactly 1.
                _postCount += 1;
                ReadWriteFile.writeFileInt(_postCount,"FacebookPostCount");
                if(_postCount == 1){
                    UnityScript.Lang.Array _headBuyedList = ReadWriteFile.readFileArrary("HeadBuyedList");
                    UnityScript.Lang.Array _bodyBuyedList = ReadWriteFile.readFileArrary("BodyBuyedList");
                    // A missing list is built with 25 entries: two "1" followed by 23 "0". Index
                    // 12 is then set to "1" in both lists.
                    if(_headBuyedList == null){
                        _headBuyedList = new UnityScript.Lang.Array();
                        _headBuyedList.Add("1");
                        _headBuyedList.Add("1");
                        for(int _i = 2; _i<25; _i++){
                            _headBuyedList.Add("0");
                        }
                    }
                    if(_bodyBuyedList == null){
                        _bodyBuyedList = new UnityScript.Lang.Array();
                        _bodyBuyedList.Add("1");
                        _bodyBuyedList.Add("1");
                        for(int _i = 2; _i<25; _i++){
                            _bodyBuyedList.Add("0");
                        }
                    }
                    _headBuyedList[12] = "1";
                    _bodyBuyedList[12] = "1";
                    ReadWriteFile.writeFile(_headBuyedList,"HeadBuyedList");
                    ReadWriteFile.writeFile(_bodyBuyedList,"BodyBuyedList");
                    unlockCharWin.active = true;
                }
            	
            	facebookMenu.active = false;
            	// The interface is restored here because opening the Facebook menu hid it.
            	interfaceControl(true);
			}
		}
		// The bounds are checked before the step, so lightLerp overshoots slightly past 0 and 1
		// before reversing. Color.Lerp clamps it, giving alpha 1 at 0 and alpha 0 at 1.
		if(lightLerp < 0){
            lightOn = true;
        }
        if(lightLerp > 1){
            lightOn = false;
        }
        if(lightOn){
            lightLerp += titleLightSpeed * Time.deltaTime;
        }
        else{
            lightLerp -= titleLightSpeed * Time.deltaTime;
        }
        titleLight.GetComponent<SpriteRenderer>().color = Color.Lerp(new Color(1,1,1,1),new Color(1,1,1,0),lightLerp);
        // Forces a garbage collection every 50 frames.
        if (Time.frameCount % 50 == 0){
			System.GC.Collect();
		}
		if (play){
			// SmoothDamp moves the player toward endPlayerY once play is set and back to its start
			// height otherwise; both share moveVelocity, so the speed carries over when the direction
			// flips.
			player.transform.position = new Vector3(player.transform.position.x, Mathf.SmoothDamp(player.transform.position.y, endPlayerY, ref moveVelocity, smoothTime), player.transform.position.z);
		}
		else{
			player.transform.position = new Vector3(player.transform.position.x, Mathf.SmoothDamp(player.transform.position.y, startPos.y, ref moveVelocity, smoothTime), player.transform.position.z);
		}
		touchCheck();
		if (play)
			if (Mathf.Abs(player.transform.position.y - endPlayerY) <= Mathf.Abs(startPos.y - endPlayerY) * 0.83f){
				sceneStage = GameObject.Find("sceneState");
				if (sceneStage != null){
                    ((sceneState)sceneStage.GetComponent(typeof(sceneState))).setLoadNum(changeScene);
                }
				// Level 3 always loads. The real destination travels through sceneState's load
				// number, which is skipped if no sceneState object is found.
				Application.LoadLevel (3);
			}
		if (optionOpeded){
			// Opening stops lerping within 0.05 of the target. The info labels are then shown
			// once, since showOptionBtmInfor runs only while optionBtmInforG is inactive.
			if (Mathf.Abs(optionObj.transform.localScale.y - optionObjEndScale.y) >= 0.05f){
				optionObj.transform.localScale = new Vector3(optionObj.transform.localScale.x, Mathf.Lerp(optionObj.transform.localScale.y, optionObjEndScale.y, scaleSpeed * Time.deltaTime), optionObj.transform.localScale.z);
			}
			else if (!optionBtmInforG.active){
				showOptionBtmInfor();
            }
		}
		else
		{
			// Closing the option panel also closes the music and sound sub-panels.
			musicOpeded = false;
			soundOpeded = false;
			optionBtmInforG.active = false;
			// The option panel shrinks only after both sub-panels' X scale drop below 10% of their
			// open size, so the children collapse first, at 2.5x rate versus 1.5x.
			if (!(soundObj.transform.localScale.x >= soundObjEndScale.x * 0.1f))
				if (!(musicObj.transform.localScale.x >= musicObjEndScale.x * 0.1f))
					optionObj.transform.localScale = new Vector3(optionObj.transform.localScale.x, Mathf.Lerp(optionObj.transform.localScale.y, 0, scaleSpeed * 1.5f * Time.deltaTime), optionObj.transform.localScale.z);
		}
		if (musicOpeded){
            // Opening the music panel sets its info label to fully transparent.
            musicInfor.GetComponent<UILabel>().color = new Color(musicInfor.GetComponent<UILabel>().color.r, musicInfor.GetComponent<UILabel>().color.g, musicInfor.GetComponent<UILabel>().color.b, 0);
			musicObj.transform.localScale = new Vector3(Mathf.Lerp(musicObj.transform.localScale.x, musicObjEndScale.x, scaleSpeed * 2 * Time.deltaTime), musicObj.transform.localScale.y, musicObj.transform.localScale.z);
			musicObj.transform.localScale = new Vector3(musicObj.transform.localScale.x, Mathf.Lerp(musicObj.transform.localScale.y, musicObjEndScale.y, scaleSpeed * 2 * Time.deltaTime), musicObj.transform.localScale.z);
		}
		else
		{
			musicObj.transform.localScale = new Vector3(Mathf.Lerp(musicObj.transform.localScale.x, 0, scaleSpeed * 2.5f * Time.deltaTime), musicObj.transform.localScale.y, musicObj.transform.localScale.z);
			musicObj.transform.localScale = new Vector3(musicObj.transform.localScale.x, Mathf.Lerp(musicObj.transform.localScale.y, 0, scaleSpeed * 2.5f * Time.deltaTime), musicObj.transform.localScale.z);
		}
		if (soundOpeded){
            soundInfor.GetComponent<UILabel>().color = new Color(soundInfor.GetComponent<UILabel>().color.r, soundInfor.GetComponent<UILabel>().color.g, soundInfor.GetComponent<UILabel>().color.b, 0);
			soundObj.transform.localScale = new Vector3(Mathf.Lerp(soundObj.transform.localScale.x, soundObjEndScale.x, scaleSpeed * 2 * Time.deltaTime), soundObj.transform.localScale.y, soundObj.transform.localScale.z);
			soundObj.transform.localScale = new Vector3(soundObj.transform.localScale.x, Mathf.Lerp(soundObj.transform.localScale.y, soundObjEndScale.y, scaleSpeed * 2 * Time.deltaTime), soundObj.transform.localScale.z);
		}
		else
		{
			soundObj.transform.localScale = new Vector3(Mathf.Lerp(soundObj.transform.localScale.x, 0, scaleSpeed * 2.5f * Time.deltaTime), soundObj.transform.localScale.y, soundObj.transform.localScale.z);
			soundObj.transform.localScale = new Vector3(soundObj.transform.localScale.x, Mathf.Lerp(soundObj.transform.localScale.y, 0, scaleSpeed * 2.5f * Time.deltaTime), soundObj.transform.localScale.z);
		}
		// Escape only shows the quit prompt; the yes and no buttons in btmAction act on it.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			warningWin.active = true;
		}
        if(optionBtmInforG.active){
            // Each child's alpha eases toward 0 once fadeOutTime has passed. Every child must
            // carry a UILabel or the cast fails.
            if(Time.time - fadeOutStartTime > fadeOutTime){
                for(int i = 0; i < optionBtmInforG.transform.GetChildCount(); i++){
                    ((UILabel)optionBtmInforG.transform.GetChild(i).GetComponent(typeof(UILabel))).color = new Color(((UILabel)optionBtmInforG.transform.GetChild(i).GetComponent(typeof(UILabel))).color.r, ((UILabel)optionBtmInforG.transform.GetChild(i).GetComponent(typeof(UILabel))).color.g, ((UILabel)optionBtmInforG.transform.GetChild(i).GetComponent(typeof(UILabel))).color.b, Mathf.Lerp(((UILabel)optionBtmInforG.transform.GetChild(i).GetComponent(typeof(UILabel))).color.a, 0, fadeOutSpeed * Time.deltaTime));
                }
            }
        }
	}
	
	public virtual void showOptionBtmInfor()
	{
        // Restarts the fade timer and resets every child label to alpha 1.
        optionBtmInforG.active = true;
        fadeOutStartTime = Time.time;
        for(int i = 0; i < optionBtmInforG.transform.GetChildCount(); i++){
            ((UILabel)optionBtmInforG.transform.GetChild(i).GetComponent(typeof(UILabel))).color = new Color(((UILabel)optionBtmInforG.transform.GetChild(i).GetComponent(typeof(UILabel))).color.r, ((UILabel)optionBtmInforG.transform.GetChild(i).GetComponent(typeof(UILabel))).color.g, ((UILabel)optionBtmInforG.transform.GetChild(i).GetComponent(typeof(UILabel))).color.b, 1);
        }
	}
	
	public virtual void touchCheck()
	{
		RaycastHit hit = new RaycastHit();
		Ray ray = cameraObj.ScreenPointToRay(Input.mousePosition);
        // A mouse press is taken only when there are no touches. A touch is taken on any frame
        // with touches while nothing is held. Either way the press plays the click and saves
        // offset and scale.
        if((Input.GetMouseButtonDown(0)) && Input.touchCount == 0 && heldObject == null){
			if (Physics.Raycast(ray,out hit, Mathf.Infinity)){
                heldObject = hit.transform;
				btmPushed.Play();
				offSet = heldObject.position - ray.origin;
				scaleTemp = heldObject.localScale;
            }
		}
		else if (Input.touchCount > 0 && heldObject == null){
			if (Physics.Raycast(ray,out hit, Mathf.Infinity)){
                heldObject = hit.transform;
				btmPushed.Play();
				offSet = heldObject.position - ray.origin;
				scaleTemp = heldObject.localScale;
            }
		}
		if (heldObject != null)
			if (heldObject.gameObject == musicBar || heldObject.gameObject == soundBar){
                // On the first held frame, the start x is recorded for tap-versus-drag detection.
                if (pushCheck == false){
                    moveCheck = ray.origin.x;
                    pushCheck = true;
                }
                if (Mathf.Abs(moveCheck - ray.origin.x) > clickSen){
                    moved = true;
                }
            }
		if (heldObject)
		{
			heldObject.localScale = new Vector3(scaleTemp.x * scaleSize.x, heldObject.localScale.y, heldObject.localScale.z);
			heldObject.localScale = new Vector3(heldObject.localScale.x, scaleTemp.y * scaleSize.y, heldObject.localScale.z);
			// touchPlayer gets btmActionNoUp every held frame, which stops its SizeAnim. It also
			// falls into the release branch below, which starts the game.
			if (heldObject.gameObject == touchPlayer)
                btmActionNoUp(heldObject);
			// Buttons act on release: touch phase Ended, or mouse button 0 up. Bars act on every
			// frame they are held instead.
			if (heldObject.gameObject != musicBar && heldObject.gameObject != soundBar){
				if (Input.touchCount > 0){
					if (Input.GetTouch(0).phase == TouchPhase.Ended){
                        btmAction(heldObject);
                    }
				}else if (Input.GetMouseButtonUp(0)){
					btmAction(heldObject);
                }
			}
			else{
				btmActionNoUp(heldObject);
            }
		}
		// Runs after btmAction in the same frame, so handlers still see heldObject before it is
		// cleared here.
		if (Input.GetMouseButtonUp(0)){
        	// A bar tapped without dragging past clickSen moves to barMoveRange.x. The fill scale
        	// is then 0, so that volume becomes 0.
        	if(!moved && pushCheck){
                heldObject.localPosition = new Vector3(barMoveRange.x, heldObject.localPosition.y, heldObject.localPosition.z);
                if (heldObject){
                    GameObject obj = heldObject.gameObject;
                    if (obj == musicBar){
                        musicVolumeObj.transform.localScale = new Vector3(musicBar.transform.localPosition.x - barMoveRange.x, musicVolumeObj.transform.localScale.y, musicVolumeObj.transform.localScale.z);
                        musicVolume = musicVolumeObj.transform.localScale.x / (barMoveRange.y - barMoveRange.x);
                        ((AudioVolumeMenu)sound.GetComponent(typeof(AudioVolumeMenu))).changeMusicVolume(musicVolume);
                    }else if (obj == soundBar){
                        soundVolumeObj.transform.localScale = new Vector3(soundBar.transform.localPosition.x - barMoveRange.x, soundVolumeObj.transform.localScale.y, soundVolumeObj.transform.localScale.z);
                        soundVolume = soundVolumeObj.transform.localScale.x / (barMoveRange.y - barMoveRange.x);
                        ((AudioVolumeMenu)sound.GetComponent(typeof(AudioVolumeMenu))).changeSoundVolume(soundVolume);
                    }
                }
        	}
			// Release resets the tap state and restores the held object's saved scale.
			pushCheck = false;
			if (heldObject != null)
				heldObject.localScale = scaleTemp;
			heldObject = null;
			moved = false;
		}
	}
	
	public virtual void btmActionNoUp(Transform _object)
	{
		Ray ray = cameraObj.ScreenPointToRay(Input.mousePosition);
		// Any held frame counts as activity for the idle timer.
		idleStartTime = Time.time;
		// Reads heldObject rather than its parameter, so it must only be called while heldObject
		// is set.
		GameObject obj = heldObject.gameObject;
		if (obj == touchPlayer)
		{
            ((SizeAnim)touchMeIcon.GetComponent(typeof(SizeAnim))).enabled = false;
        }
		else if (obj == musicBar){
            // The bar follows the ray in world X and Z, is then clamped in local X, and the volume
            // is derived from the clamped position. Example: range (-1, 1) and bar x 0.2 give fill
            // 1.2 and volume 1.2 / 2 = 0.6.
            heldObject.position = new Vector3(ray.origin.x + offSet.x, heldObject.position.y, ray.origin.z + offSet.z);
			musicBar.transform.localPosition = new Vector3(Mathf.Clamp(musicBar.transform.localPosition.x, barMoveRange.x, barMoveRange.y), musicBar.transform.localPosition.y, musicBar.transform.localPosition.z);
			musicVolumeObj.transform.localScale = new Vector3(musicBar.transform.localPosition.x - barMoveRange.x, musicVolumeObj.transform.localScale.y, musicVolumeObj.transform.localScale.z);
			musicVolume = musicVolumeObj.transform.localScale.x / (barMoveRange.y - barMoveRange.x);
			((AudioVolumeMenu)sound.GetComponent(typeof(AudioVolumeMenu))).changeMusicVolume(musicVolume);
		}
		else if (obj == soundBar){
            heldObject.position = new Vector3(ray.origin.x + offSet.x, heldObject.position.y, ray.origin.z + offSet.z);
			soundBar.transform.localPosition = new Vector3(Mathf.Clamp(soundBar.transform.localPosition.x, barMoveRange.x, barMoveRange.y), soundBar.transform.localPosition.y, soundBar.transform.localPosition.z);
			soundVolumeObj.transform.localScale = new Vector3(soundBar.transform.localPosition.x - barMoveRange.x, soundVolumeObj.transform.localScale.y, soundVolumeObj.transform.localScale.z);
			soundVolume = soundVolumeObj.transform.localScale.x / (barMoveRange.y - barMoveRange.x);
			((AudioVolumeMenu)sound.GetComponent(typeof(AudioVolumeMenu))).changeSoundVolume(soundVolume);
		}
	}
	
	public virtual void publishStory()
	{
		// Publishes through FBtransControl's shared instance with a fixed title and caption.
		FBtransControl.inst.publishStory("Infinite Down", "How long can you fall?");
	}
	
	public virtual void interfaceControl(bool state)
	{
		// Shows or hides all thirteen main-menu elements together, including the main camera,
		// while overlays such as the score or Facebook menus are open.
		scoreBtm.active = state;
		mainCameraObj.active = state;
		facebookBtm.active = state;
		touchMeIcon.active = state;
        title.active = state;
        titleLight.active = state;
		optionBtm.active = state;
		optionObj.active = state;
		character.active = state;
		clothShop.active = state;
		coinShop.active = state;
		coinIcon.active = state;
		coinG.active = state;
	}
	
	public virtual void gpgSignInCheck()
	{
        // Exactly one of the sign-in and sign-out buttons is shown. If GPGControl throws, the
        // buttons keep their current state and only a message is printed.
        try{
            if (GPGControl.getSignInState())
            {
                gpgSignOutBtm.active = true;
                gpgSignInBtm.active = false;
            }
            else
            {
                gpgSignOutBtm.active = false;
                gpgSignInBtm.active = true;
            }
        }
        catch (System.Exception){
            print("GPGControl:Error");
        }
    }
	
	public virtual void btmAction(Transform _object)
	{
		// Dispatches on heldObject; only the first matching branch runs.
		idleStartTime = Time.time;
		GameObject obj = heldObject.gameObject;
		if (obj == facebookBtm)
        {
            facebookMenu.active = true;
            interfaceControl(false);
		}
		else if (obj == worldRankBtm){
            ((worldRanking)worldRankScript.GetComponent(typeof(worldRanking))).changeLeaderBoard(((worldRanking)worldRankScript.GetComponent(typeof(worldRanking))).nowSub,((worldRanking)worldRankScript.GetComponent(typeof(worldRanking))).nowRank);
            worldRankWin.active = true;
            ((ScoreMenu)scoreScriptObj.GetComponent(typeof(ScoreMenu))).close();
		}
		else if (obj == facebookMenuFBBtm){
        	// Publishing starts only when CheckNetwork reports a connection. Its success is picked
        	// up later in Update through FBFN's flag.
        	if (CheckNetwork.check())
  				FBFN.publishStory("Infinite Down","How long can you fall?");
  			else
  				AndroidMes.print("Can not connect to the Network.");
		}
		else if (obj == facebookMenuNoBtm){
			FBFN.logout();
			facebookMenu.active = false;
        	interfaceControl(true);
		}
		else if (obj == yes){
			Application.Quit();
		}
		else if (obj == no){
			warningWin.active = false;
		}
		else if (obj == touchPlayer){
			// Scene buttons only set the target and play. Update eases the player and loads the
			// scene once the threshold is passed.
			changeScene = 1;
			play = true;
		}
		else if (obj == character){
            changeScene = 4;
            play = true;
		}
		else if (obj == clothShop){
			changeScene = 5;
			play = true;
		}
		else if (obj == coinShop){
			changeScene = 6;
			play = true;
		}
		else if (obj == scoreBtm){
            ((ScoreMenu)scoreScriptObj.GetComponent(typeof(ScoreMenu))).open();
            interfaceControl(false);
		}
		else if (obj == scoreMenuExit){
            ((ScoreMenu)scoreScriptObj.GetComponent(typeof(ScoreMenu))).close();
            interfaceControl(true);
		}
		else if (obj == optionBtm){
			optionOpeded = !optionOpeded;
		}
		else if (obj == inforBtm){
            inforMenu.active = true;
            interfaceControl(false);
		}
		else if (obj == QBtm){
            // setGotoPlay(false) is sent to sceneState before the exit animation to scene 7
            // starts.
            if(sceneStage != null){
                ((sceneState)sceneStage.GetComponent(typeof(sceneState))).setGotoPlay(false);
            }
			changeScene = 7;
			play = true;
		}
		else if (obj == inforMenuExit){
			inforMenu.active = false;
            interfaceControl(true);
		}
		else if (obj == musicBtm){
			musicOpeded = !musicOpeded;
		}
		else if (obj == soundBtm){
			soundOpeded = !soundOpeded;
		}
		else if (obj == unlockCharWinExit){
		    // Each overlay exit button restores the main interface, then hides its own window.
		    interfaceControl(true);
            unlockCharWin.active = false;
        }
        else if (obj == bonusWinExit){
		    interfaceControl(true);
            bonusWin.active = false;
        }
        else if (obj == worldRankWinExit){
		    interfaceControl(true);
            worldRankWin.active = false;
        }
	}
	
	/// <summary>
	/// Empty; nothing in the shown code calls it.
	/// </summary>
	public virtual void Main()
	{
	}
	
}
