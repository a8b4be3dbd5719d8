/*
 * Turns presses on the in-game UI into button actions, slider drags and menu changes. Each frame,
 * dragBar casts a ray from cameraObj and stores the first object it hits (player-tagged objects
 * are skipped) in heldObject, scaling it up while held. When the press ends on a button, btmAction
 * runs; while a slider handle or the touch area is held, btmActionNoUp runs every frame. A slider
 * handle's local x within barMoveRange maps linearly to a music, sound or sensitivity value in
 * 0..1. Window visibility is held in active flags, and quitLevel records which quit or scene
 * change the warning window's yes button performs.
 */
using System;
using UnityEngine;

/// <summary>
/// Most fields are inspector references to the buttons, windows and slider parts. btmAction tells
/// buttons apart by comparing the held GameObject with each reference.
/// </summary>
[Serializable]
public class TouchControl : MonoBehaviour
{
    /// <summary>
    /// Start reads the AudioSource components on this object by index, so it needs at least 27 of
    /// them in a fixed order.
    /// </summary>
    public GameObject sound;
    /// <summary>
    /// Start replaces this value with a lookup by name. It may end up null, which showAd and hideAd
    /// check for.
    /// </summary>
    public GameObject adwhirlObj;
    public GameObject imobilelObj;
    /// <summary>
    /// While this object is active, resuming or answering no leaves the ads showing.
    /// </summary>
    public GameObject deadMenuG;
    public Camera cameraObj;
    /// <summary>
    /// Pressed objects with this object's tag are never held. Its CharacterControl supplies the
    /// base speed, the grounded and collision state, and the fall distance.
    /// </summary>
    public GameObject player;
    public Camera cameraDown;
    public GameObject fileScript;
    public GameObject CostumeScript;
    public GameObject realTimeScript;
    public GameObject audioObj;
    public GameObject pauseMenu;
    public GameObject musicBar;
    public GameObject soundBar;
    public GameObject senBar;
    public GameObject touchScreen;
    public GameObject yes;
    public GameObject no;
    public GameObject warningWin;
    public GameObject unlockStageWin;
    public GameObject unlockStageWinExit;
    /// <summary>
    /// Paired by index with unlockCharWinExit: exit button i closes window i. Entry 5 is opened
    /// after the first successful FB post.
    /// </summary>
    public GameObject[] unlockCharWin;
    public GameObject[] unlockCharWinExit;
    public GameObject musicVolumeObj;
    public GameObject soundVolumeObj;
    public GameObject senVolumeObj;
    public GameObject pause;
    public GameObject resume;
    public GameObject restart;
    public GameObject charShop;
    public GameObject cloth;
    public GameObject coinShop;
    public GameObject score;
    public GameObject menu;
    public GameObject[] worldRankWinBtm;
    public GameObject worldRankBtm;
    public GameObject worldRankScript;
    public GameObject worldRankWinExit;
    public GameObject worldRankWin;
    public GameObject onlineSaveBtm;
    public GameObject deadMenu;
    public GameObject retry;
    public GameObject exit;
    /// <summary>
    /// These three values lie in 0..1 and come from the handle positions. Start loads them from
    /// files and falls back to 1, 1 and 0.5.
    /// </summary>
    public float musicVolume;
    public float soundVolume;
    public float senVolume;
    /// <summary>
    /// x is the local x of the zero end and y the local x of the full end. Start takes them from
    /// the authored positions of musicBar and soundBar, so those two handles must sit at opposite
    /// ends in the scene.
    /// </summary>
    public Vector2 barMoveRange;
    public Vector2 barSize;
    /// <summary>
    /// moveCheck is the ray's x on the first held frame of a slider or the touch area. pushCheck
    /// records that it has been taken for this press.
    /// </summary>
    public float moveCheck;
    public bool pushCheck;
    /// <summary>
    /// The largest sideways drift of the ray, in world units, that still counts as a tap rather
    /// than a drag.
    /// </summary>
    public float clickSen;
    public GameObject scoreScriptObj;
    public GameObject scoreExit;
    /// <summary>
    /// The gap between the held object and the ray origin at press time. It keeps a dragged handle
    /// from jumping to the pointer.
    /// </summary>
    private Vector3 offSet;
    /// <summary>
    /// Non-null from the frame an object is picked until the press ends. Only one object is held at
    /// a time.
    /// </summary>
    private Transform heldObject;
    private bool moved;
    /// <summary>
    /// The base speed before sensitivity is applied. The sliders set moveDefSpeed to this value
    /// plus (senVolume - 0.5) * 1.5, so a value of 1 adds 0.75 and a value of 0 subtracts 0.75.
    /// </summary>
    private float moveDefSpeed;
    /// <summary>
    /// Multiplies the held object's x and y scale while it is pressed. scaleTemp keeps the
    /// unpressed scale so it can be restored.
    /// </summary>
    public Vector2 scaleSize;
    private Vector3 scaleTemp;
    private AudioSource btmPushed;
    private AudioSource coin1;
    private AudioSource coin2;
    public GameObject facebookMenuFBBtm;
    public GameObject facebookMenuNoBtm;
    public GameObject facebookMenu;
    /// <summary>
    /// The y the FB menu is moved back to on restart or retry, so that its slide-in plays again.
    /// </summary>
    private float facebookMenuStartPos;
    /// <summary>
    /// Set when the post button starts a login. Update posts the story once the login reports
    /// success, then clears the flag.
    /// </summary>
    private bool callFbPh;
    private FBtransControl fbScript;
    public string BundleIdentifier;
    public string productID;
    /// <summary>
    /// Stored as a float but truncated when added to the int coin totals. For example, 100 coins
    /// plus 25.5 gives 125.
    /// </summary>
    public float fbBonusCoin;
    public ParticleSystem fbBonusCoinParticel;
    /// <summary>
    /// -1 means quit the app. 0, 4, 5 and 6 are passed to sceneState.setLoadNum before scene 3 is
    /// loaded.
    /// </summary>
    private int quitLevel;
    private GameObject sceneStateObj;
    public bool AutoPause;
    public GameObject tutorialOk;

    public virtual void Awake()
    {
    }

    public virtual void Start()
    {
        // GameObject.Find returns null when no object has that name. Every later ad call checks
        // for null first.
        this.adwhirlObj = GameObject.Find("AdwhirlVpon");
        this.imobilelObj = GameObject.Find("iMoblie");
        this.sceneStateObj = GameObject.Find("sceneState");
        // The sceneState object is optional. When it exists, scene 2 is recorded as the previous
        // scene.
        if (this.sceneStateObj != null)
        {
            ((sceneState)this.sceneStateObj.GetComponent(typeof(sceneState))).setPrevScene(2);
        }

        // The player must have a CharacterControl component. This base speed is read once and
        // never read again, so repeated sensitivity changes do not add up.
        this.moveDefSpeed = ((CharacterControl)this.player.GetComponent(typeof(CharacterControl))).moveDefSpeedNoFix;
        // A missing file leaves the default: full music and sound volume, and sensitivity in the
        // middle.
        if (ReadWriteFile.checkFileExist("Sound_Volume")) this.soundVolume = ReadWriteFile.readFileToFloat("Sound_Volume"); else this.soundVolume = 1;
        if (ReadWriteFile.checkFileExist("Music_Volume")) this.musicVolume = ReadWriteFile.readFileToFloat("Music_Volume"); else this.musicVolume = 1;
        if (ReadWriteFile.checkFileExist("Senstive_Volume")) this.senVolume = ReadWriteFile.readFileToFloat("Senstive_Volume"); else this.senVolume = 0.5f;
        this.facebookMenuStartPos = this.facebookMenu.transform.localPosition.y;
        // This must run before the handles are moved below, because barMoveRange is read from
        // their authored positions.
        this.barMoveRange.x = this.musicBar.transform.localPosition.x;
        this.barMoveRange.y = this.soundBar.transform.localPosition.x;
        this.barSize.x = this.musicBar.transform.localScale.x;
        this.barSize.y = this.musicBar.transform.localScale.y;
        Vector3 musicBarPos = this.musicBar.transform.localPosition;
        // Maps the value onto the track. With barMoveRange (-2, 2) and musicVolume 0.25, x = 0.25
        // * 4 - 2 = -1.
        musicBarPos.x = this.musicVolume * (this.barMoveRange.y - this.barMoveRange.x) + this.barMoveRange.x;
        this.musicBar.transform.localPosition = musicBarPos;
        Vector3 musicVolumeScale = this.musicVolumeObj.transform.localScale;
        // The fill's x scale is set to the handle's distance from the zero end. In the example
        // that is 1, and 1 / 4 gives back 0.25, which is how the sliders later turn a position
        // into a value.
        musicVolumeScale.x = this.musicBar.transform.localPosition.x - this.barMoveRange.x;
        this.musicVolumeObj.transform.localScale = musicVolumeScale;
        Vector3 soundBarPos = this.soundBar.transform.localPosition;
        soundBarPos.x = this.soundVolume * (this.barMoveRange.y - this.barMoveRange.x) + this.barMoveRange.x;
        this.soundBar.transform.localPosition = soundBarPos;
        Vector3 soundVolumeScale = this.soundVolumeObj.transform.localScale;
        soundVolumeScale.x = this.soundBar.transform.localPosition.x - this.barMoveRange.x;
        this.soundVolumeObj.transform.localScale = soundVolumeScale;
        Vector3 senBarPos = this.senBar.transform.localPosition;
        senBarPos.x = this.senVolume * (this.barMoveRange.y - this.barMoveRange.x) + this.barMoveRange.x;
        this.senBar.transform.localPosition = senBarPos;
        Vector3 senVolumeScale = this.senVolumeObj.transform.localScale;
        senVolumeScale.x = this.senBar.transform.localPosition.x - this.barMoveRange.x;
        this.senVolumeObj.transform.localScale = senVolumeScale;
        // The touch area is always given the same active state as the pause button, here and in
        // every menu change below.
        this.pause.active = true;
        this.touchScreen.active = this.pause.active;
        this.pauseMenu.active = false;
        this.worldRankWin.active = false;
        this.warningWin.active = false;
        this.facebookMenu.active = false;
        // Indexes 13, 21 and 26 are the button click and the two coin sounds. They rely on the
        // order of the components.
        Component[] audios = this.sound.GetComponents(typeof(AudioSource));
        this.btmPushed = (AudioSource)audios[13];
        this.coin1 = (AudioSource)audios[21];
        this.coin2 = (AudioSource)audios[26];
        // The FB setup only runs on Android. Everything else uses the static FBtransControl.inst
        // rather than fbScript.
        if (Application.platform == RuntimePlatform.Android)
        {
            this.fbScript = (FBtransControl)this.GetComponent("FBtransControl");
            FBtransControl.inst.startSetting(this.BundleIdentifier, this.productID);
        }
    }

    public virtual void Update()
    {
        // Presses are handled before the Escape check, so the pause or warning state changes below
        // take effect from the next frame's presses.
        this.dragBar();
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Setting -1 makes the warning window's yes button quit the app. Its no button then
            // resumes play.
            this.quitLevel = -1;
            ((CameraDown)this.cameraDown.GetComponent(typeof(CameraDown))).gamePause();
            this.pause.active = false;
            this.touchScreen.active = this.pause.active;
            this.warningWin.active = true;
            this.showAd();
        }

        if (Application.platform == RuntimePlatform.Android)
        {
            // This finishes the post that was started by a login from the post button.
            if (this.callFbPh && FBtransControl.inst.checkFBState())
            {
                this.publishStory();
                this.callFbPh = false;
            }

            // The post-success flag is cleared further down, so the reward is granted once per
            // success report.
            if (FBtransControl.inst.getPSState())
            {
                CameraDown cameraScript = (CameraDown)this.cameraDown.GetComponent(typeof(CameraDown));
                cameraScript.allCoin = (int)(cameraScript.allCoin + this.fbBonusCoin);
                cameraScript.saveAllCoin();
                cameraScript.allCoinNumber();
                cameraScript.bonusCoin = (int)(cameraScript.bonusCoin + this.fbBonusCoin);
                cameraScript.bonusCoinNumber();
                this.coin1.Play();
                this.coin2.Play();
                this.facebookMenu.active = false;
                this.fbBonusCoinParticel.Clear();
                this.fbBonusCoinParticel.Play();
                FBtransControl.inst.setPSState(false);
                this.facebookMenu.active = false;
                // The post count only grows. Only the first post unlocks the costume, so later
                // posts just give coins.
                int postCount = ReadWriteFile.readFileToInt("FacebookPostCount");
                postCount++;
                ReadWriteFile.writeFileInt(postCount, "FacebookPostCount");
                if (postCount == 1)
                {
                    UnityScript.Lang.Array buyedHeadList = ReadWriteFile.readFileArrary("HeadBuyedList");
                    UnityScript.Lang.Array buyedBodyList = ReadWriteFile.readFileArrary("BodyBuyedList");
                    int i;
                    // With no saved list, a default is built: 25 entries, the first two set to "1"
                    // and the rest "0". Index 12 needs at least 13 entries.
                    if (buyedHeadList == null)
                    {
                        buyedHeadList = new UnityScript.Lang.Array();
                        buyedHeadList.Add("1");
                        buyedHeadList.Add("1");
                        for (i = 2; i < 25; i++)
                        {
                            buyedHeadList.Add("0");
                        }
                    }

                    if (buyedBodyList == null)
                    {
                        buyedBodyList = new UnityScript.Lang.Array();
                        buyedBodyList.Add("1");
                        buyedBodyList.Add("1");
                        for (i = 2; i < 25; i++)
                        {
                            buyedBodyList.Add("0");
                        }
                    }

                    // The entry at index 12 is unlocked in both the head list and the body list.
                    // The lists are saved and the matching unlock window is shown.
                    buyedHeadList[12] = "1";
                    buyedBodyList[12] = "1";
                    ReadWriteFile.writeFile(buyedHeadList, "HeadBuyedList");
                    ReadWriteFile.writeFile(buyedBodyList, "BodyBuyedList");
                    this.unlockCharWin[5].active = true;
                }
            }
        }

        // Eases the menu toward y = 0 by a fraction of 3 * deltaTime each frame. For example, from
        // y = -300 with a 0.016 s frame, the fraction is 0.048 and the menu moves to -285.6. It
        // gets closer every frame but never lands exactly on 0.
        if (this.facebookMenu.active)
        {
            Vector3 menuPos = this.facebookMenu.transform.localPosition;
            menuPos.y = Mathf.Lerp(this.facebookMenu.transform.localPosition.y, 0f, 3 * Time.deltaTime);
            this.facebookMenu.transform.localPosition = menuPos;
        }
    }

    /// <summary>
    /// Runs the whole life of a press each frame: pick an object, tell a tap from a drag, show the
    /// pressed scale and run its action, then release on press end.
    /// </summary>
    public virtual void dragBar()
    {
        RaycastHit hit;
        Ray ray = this.cameraObj.ScreenPointToRay(Input.mousePosition);
        int i;
        // The mouse path only runs on a button-down frame with no touches, so each click can pick
        // at most one object.
        if (Input.GetMouseButtonDown(0) && Input.touchCount == 0 && !this.heldObject && Physics.Raycast(ray, out hit, Mathf.Infinity))
        {
            this.heldObject = hit.transform;
            // A player-tagged hit is dropped at once, so pressing the player never holds anything.
            if (this.heldObject.tag != this.player.tag)
            {
                this.offSet = this.heldObject.position - ray.origin;
                this.scaleTemp = this.heldObject.localScale;
                // The click sound plays for the listed buttons. It also plays for any object hit
                // while the dead menu, pause menu or warning window is open.
                if ((this.heldObject.gameObject == this.tutorialOk) || (this.heldObject.gameObject == this.onlineSaveBtm) || (this.heldObject.gameObject == this.worldRankWinExit) || (this.heldObject.gameObject == this.worldRankBtm) || (this.heldObject.gameObject == this.pause) || (this.heldObject.gameObject == this.scoreExit) || (this.heldObject.gameObject == this.unlockStageWinExit) || this.deadMenu.active || this.pauseMenu.active || this.warningWin.active)
                {
                    this.btmPushed.Play();
                }

                for (i = 0; i < this.unlockCharWinExit.Length; i++)
                {
                    if (this.heldObject.gameObject == this.unlockCharWinExit[i])
                    {
                        this.btmPushed.Play();
                    }
                }

                for (i = 0; i < this.worldRankWinBtm.Length; i++)
                {
                    if (this.heldObject.gameObject == this.worldRankWinBtm[i])
                    {
                        this.btmPushed.Play();
                    }
                }
            }
            else
            {
                this.heldObject = null;
            }
        }

        // The touch path picks on any frame with a touch while nothing is held, not only when the
        // touch begins. A finger that lands on empty space and then slides onto an object will
        // pick that object.
        if ((Input.touchCount > 0) && !this.heldObject && Physics.Raycast(ray, out hit, Mathf.Infinity))
        {
            this.heldObject = hit.transform;
            if (this.heldObject.tag != this.player.tag)
            {
                this.offSet = this.heldObject.position - ray.origin;
                this.scaleTemp = this.heldObject.localScale;
                if ((this.heldObject.gameObject == this.tutorialOk) || (this.heldObject.gameObject == this.onlineSaveBtm) || (this.heldObject.gameObject == this.worldRankWinExit) || (this.heldObject.gameObject == this.worldRankBtm) || (this.heldObject.gameObject == this.pause) || (this.heldObject.gameObject == this.scoreExit) || (this.heldObject.gameObject == this.unlockStageWinExit) || this.deadMenu.active || this.pauseMenu.active || this.warningWin.active)
                {
                    this.btmPushed.Play();
                }

                for (i = 0; i < this.unlockCharWinExit.Length; i++)
                {
                    if (this.heldObject.gameObject == this.unlockCharWinExit[i])
                    {
                        this.btmPushed.Play();
                    }
                }

                for (i = 0; i < this.worldRankWinBtm.Length; i++)
                {
                    if (this.heldObject.gameObject == this.worldRankWinBtm[i])
                    {
                        this.btmPushed.Play();
                    }
                }
            }
            else
            {
                this.heldObject = null;
            }
        }

        // Only the sliders and the touch area are checked for a tap or a drag. For example, with
        // clickSen 0.1 and a first x of 1.0, a ray x of 1.15 marks the press as moved.
        if (this.heldObject != null)
        {
            if (((this.heldObject.gameObject == this.musicBar) || (this.heldObject.gameObject == this.soundBar) || (this.heldObject.gameObject == this.senBar)) || (this.heldObject.gameObject == this.touchScreen))
            {
                if (!this.pushCheck)
                {
                    this.moveCheck = ray.origin.x;
                    this.pushCheck = true;
                }

                if (!(Mathf.Abs(this.moveCheck - ray.origin.x) <= this.clickSen))
                {
                    this.moved = true;
                }
            }
        }

        // The pressed scale is worked out from scaleTemp each frame, so it does not grow from
        // frame to frame.
        if (this.heldObject)
        {
            Vector3 pressedScale = this.heldObject.localScale;
            pressedScale.x = this.scaleTemp.x * this.scaleSize.x;
            pressedScale.y = this.scaleTemp.y * this.scaleSize.y;
            this.heldObject.localScale = pressedScale;
            // Buttons act on release: when touch 0 reaches its Ended phase, or on mouse-up when
            // there are no touches.
            if ((this.heldObject.gameObject != this.musicBar) && (this.heldObject.gameObject != this.soundBar) && (this.heldObject.gameObject != this.senBar) && (this.heldObject.gameObject != this.touchScreen))
            {
                if (Input.touchCount > 0)
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Ended)
                    {
                        this.btmAction();
                    }
                }
                else if (Input.GetMouseButtonUp(0))
                {
                    this.btmAction();
                }
            }
            else
            {
                // When both default costume types are 5, sliders and the touch area only respond
                // while the player is grounded and not colliding sideways. With any other costume
                // they respond every held frame.
                if (((Costume_Control)this.CostumeScript.GetComponent(typeof(Costume_Control))).defaultHeadCostumeType == 5 && ((Costume_Control)this.CostumeScript.GetComponent(typeof(Costume_Control))).defaultBodyCostumeType == 5)
                {
                    if (((CharacterControl)this.player.GetComponent(typeof(CharacterControl))).isGrounded && !((CharacterControl)this.player.GetComponent(typeof(CharacterControl))).playerState.sideCollide)
                    {
                        this.btmActionNoUp();
                    }
                }
                else
                {
                    this.btmActionNoUp();
                }
            }
        }

        // The release block needs zero touches. When PC_Control is false it runs on every frame
        // without touches, not only on mouse-up.
        if ((Input.GetMouseButtonUp(0) || !((CharacterControl)this.player.GetComponent(typeof(CharacterControl))).PC_Control) && Input.touchCount == 0)
        {
            // A tap on a slider with no drag is handled here; the handle's local x is set to
            // barMoveRange.x, the track's zero end (a mute, as in the menu), then clamped and
            // turned back into a value. A tap on the touch area leaves it where it is.
            if (!this.moved && this.pushCheck)
            {
                // The touch area is left out, so a tap on it does not move it.
                if (this.heldObject != null && this.heldObject.gameObject != this.touchScreen)
                {
                    Vector3 objectPos = this.heldObject.localPosition;
                    objectPos.x = this.barMoveRange.x;
                    this.heldObject.localPosition = objectPos;
                }

                if (this.heldObject)
                {
                    GameObject objectGo = this.heldObject.gameObject;
                    if (objectGo == this.musicBar)
                    {
                        Vector3 barPos = this.musicBar.transform.localPosition;
                        barPos.x = Mathf.Clamp(this.musicBar.transform.localPosition.x, this.barMoveRange.x, this.barMoveRange.y);
                        this.musicBar.transform.localPosition = barPos;
                        Vector3 volumeScale = this.musicVolumeObj.transform.localScale;
                        volumeScale.x = this.musicBar.transform.localPosition.x - this.barMoveRange.x;
                        this.musicVolumeObj.transform.localScale = volumeScale;
                        this.musicVolume = this.musicVolumeObj.transform.localScale.x / (this.barMoveRange.y - this.barMoveRange.x);
                        ((AudioVolume)this.audioObj.GetComponent(typeof(AudioVolume))).changeMusicVolume(this.musicVolume);
                    }
                    else if (objectGo == this.soundBar)
                    {
                        Vector3 barPos = this.soundBar.transform.localPosition;
                        barPos.x = Mathf.Clamp(this.soundBar.transform.localPosition.x, this.barMoveRange.x, this.barMoveRange.y);
                        this.soundBar.transform.localPosition = barPos;
                        Vector3 volumeScale = this.soundVolumeObj.transform.localScale;
                        volumeScale.x = this.soundBar.transform.localPosition.x - this.barMoveRange.x;
                        this.soundVolumeObj.transform.localScale = volumeScale;
                        this.soundVolume = this.soundVolumeObj.transform.localScale.x / (this.barMoveRange.y - this.barMoveRange.x);
                        ((AudioVolume)this.audioObj.GetComponent(typeof(AudioVolume))).changeSoundVolume(this.soundVolume);
                    }
                    else if (objectGo == this.senBar)
                    {
                        Vector3 barPos = this.senBar.transform.localPosition;
                        barPos.x = Mathf.Clamp(this.senBar.transform.localPosition.x, this.barMoveRange.x, this.barMoveRange.y);
                        this.senBar.transform.localPosition = barPos;
                        Vector3 volumeScale = this.senVolumeObj.transform.localScale;
                        volumeScale.x = this.senBar.transform.localPosition.x - this.barMoveRange.x;
                        this.senVolumeObj.transform.localScale = volumeScale;
                        this.senVolume = this.senVolumeObj.transform.localScale.x / (this.barMoveRange.y - this.barMoveRange.x);
                        // The sensitivity value is written to file here. Music and sound only go
                        // to AudioVolume, and this class never writes them.
                        ReadWriteFile.writeFileFloat(this.senVolume, "Senstive_Volume");
                        ((CharacterControl)this.player.GetComponent(typeof(CharacterControl))).moveDefSpeed = this.moveDefSpeed + ((this.senVolume - 0.5f) * 1.5f);
                    }
                }
            }

            // Cleared on every release, so the next press takes a fresh first x.
            this.pushCheck = false;
            if (this.heldObject != null)
            {
                // Restores the unpressed scale and ends the hold. For buttons, btmAction may
                // already have done this, which is why heldObject is checked for null.
                this.heldObject.localScale = this.scaleTemp;
                this.heldObject = null;
            }

            this.moved = false;
        }
    }

    /// <summary>
    /// Runs every frame a slider or the touch area is held. It moves the handle and applies the new
    /// value at once.
    /// </summary>
    public virtual void btmActionNoUp()
    {
        Ray ray = this.cameraObj.ScreenPointToRay(Input.mousePosition);
        GameObject objectGo = this.heldObject.gameObject;
        // On the touch area, only the costume with both types equal to 5 does anything: it makes
        // the player smash a platform.
        if (objectGo == this.touchScreen)
        {
            if (((Costume_Control)this.CostumeScript.GetComponent(typeof(Costume_Control))).defaultHeadCostumeType == 5 && ((Costume_Control)this.CostumeScript.GetComponent(typeof(Costume_Control))).defaultBodyCostumeType == 5)
            {
                ((CharacterControl)this.player.GetComponent(typeof(CharacterControl))).smashPlatform();
            }
        }
        else if (objectGo == this.musicBar)
        {
            // The world x and z follow the ray plus offSet and the world y is kept; the clamp then
            // works in local x. For example, with range (-2, 2) and the handle dragged to local
            // 2.6, it clamps to 2, the fill becomes 4, and 4 / 4 gives a music volume of 1.
            this.heldObject.position = new Vector3(ray.origin.x + this.offSet.x, this.heldObject.position.y, ray.origin.z + this.offSet.z);
            Vector3 barPos = this.musicBar.transform.localPosition;
            barPos.x = Mathf.Clamp(this.musicBar.transform.localPosition.x, this.barMoveRange.x, this.barMoveRange.y);
            this.musicBar.transform.localPosition = barPos;
            Vector3 volumeScale = this.musicVolumeObj.transform.localScale;
            volumeScale.x = this.musicBar.transform.localPosition.x - this.barMoveRange.x;
            this.musicVolumeObj.transform.localScale = volumeScale;
            this.musicVolume = this.musicVolumeObj.transform.localScale.x / (this.barMoveRange.y - this.barMoveRange.x);
            ((AudioVolume)this.audioObj.GetComponent(typeof(AudioVolume))).changeMusicVolume(this.musicVolume);
        }
        else if (objectGo == this.soundBar)
        {
            this.heldObject.position = new Vector3(ray.origin.x + this.offSet.x, this.heldObject.position.y, ray.origin.z + this.offSet.z);
            Vector3 barPos = this.soundBar.transform.localPosition;
            barPos.x = Mathf.Clamp(this.soundBar.transform.localPosition.x, this.barMoveRange.x, this.barMoveRange.y);
            this.soundBar.transform.localPosition = barPos;
            Vector3 volumeScale = this.soundVolumeObj.transform.localScale;
            volumeScale.x = this.soundBar.transform.localPosition.x - this.barMoveRange.x;
            this.soundVolumeObj.transform.localScale = volumeScale;
            this.soundVolume = this.soundVolumeObj.transform.localScale.x / (this.barMoveRange.y - this.barMoveRange.x);
            ((AudioVolume)this.audioObj.GetComponent(typeof(AudioVolume))).changeSoundVolume(this.soundVolume);
        }
        else if (objectGo == this.senBar)
        {
            this.heldObject.position = new Vector3(ray.origin.x + this.offSet.x, this.heldObject.position.y, ray.origin.z + this.offSet.z);
            Vector3 barPos = this.senBar.transform.localPosition;
            barPos.x = Mathf.Clamp(this.senBar.transform.localPosition.x, this.barMoveRange.x, this.barMoveRange.y);
            this.senBar.transform.localPosition = barPos;
            Vector3 volumeScale = this.senVolumeObj.transform.localScale;
            volumeScale.x = this.senBar.transform.localPosition.x - this.barMoveRange.x;
            this.senVolumeObj.transform.localScale = volumeScale;
            this.senVolume = this.senVolumeObj.transform.localScale.x / (this.barMoveRange.y - this.barMoveRange.x);
            // The file is rewritten on every frame the sensitivity handle is held, and the
            // player's speed is updated at once.
            ReadWriteFile.writeFileFloat(this.senVolume, "Senstive_Volume");
            ((CharacterControl)this.player.GetComponent(typeof(CharacterControl))).moveDefSpeed = this.moveDefSpeed + ((this.senVolume - 0.5f) * 1.5f);
        }
    }

    /// <summary>
    /// Builds the post text from the player's fall distance and a stage name. Stages 0 to 2 have
    /// names; any other stage leaves stageStr null, which string joining writes as nothing.
    /// </summary>
    public virtual void publishStory()
    {
        string stageStr = null;
        int stagenumber = ((CameraDown)this.cameraDown.GetComponent(typeof(CameraDown))).stage;
        if (stagenumber == 0)
        {
            stageStr = "Heaven";
        }
        else if (stagenumber == 1)
        {
            stageStr = "Jack&Beans";
        }
        else if (stagenumber == 2)
        {
            stageStr = "Pirate";
        }

        FBtransControl.inst.publishStory("Infinite Down", "I has set a new record \"" + ((CharacterControl)this.player.GetComponent(typeof(CharacterControl))).playerFallDis + "\" in " + stageStr + " Can you win me ?");
    }

    /// <summary>
    /// Runs when a held button is released. It checks the held object against each reference in
    /// order, runs only the first match, then restores its scale and clears heldObject. heldObject
    /// must not be null when this is called.
    /// </summary>
    public virtual void btmAction()
    {
        Ray ray = this.cameraObj.ScreenPointToRay(Input.mousePosition);
        GameObject objectGo = this.heldObject.gameObject;
        int i;
        if (objectGo == this.touchScreen)
        {
        }
        else if (objectGo == this.onlineSaveBtm)
        {
            ((CameraDown)this.cameraDown.GetComponent(typeof(CameraDown))).saveScoreOnApp42();
        }
        else if (objectGo == this.worldRankBtm)
        {
            ((worldRanking)this.worldRankScript.GetComponent(typeof(worldRanking))).changeLeaderBoard(((worldRanking)this.worldRankScript.GetComponent(typeof(worldRanking))).nowSub, ((worldRanking)this.worldRankScript.GetComponent(typeof(worldRanking))).nowRank);
            ((ScoreMenu)this.scoreScriptObj.GetComponent(typeof(ScoreMenu))).close();
            // The ranking window takes over the screen: the pause menu, pause button and touch
            // area are hidden.
            this.pauseMenu.active = false;
            this.pause.active = false;
            this.touchScreen.active = false;
            this.worldRankWin.active = true;
        }
        else if (objectGo == this.worldRankWinExit)
        {
            // Leaving the ranking window returns to the pause menu.
            this.pauseMenu.active = true;
            this.worldRankWin.active = false;
        }
        else if (objectGo == this.score)
        {
            // Opening the score menu hides the pause menu and input, and saves the coin total.
            this.pauseMenu.active = false;
            this.pause.active = false;
            this.touchScreen.active = false;
            ((ScoreMenu)this.scoreScriptObj.GetComponent(typeof(ScoreMenu))).open();
            ((CameraDown)this.cameraDown.GetComponent(typeof(CameraDown))).saveAllCoin();
        }
        else if (objectGo == this.scoreExit)
        {
            this.pauseMenu.active = true;
            ((ScoreMenu)this.scoreScriptObj.GetComponent(typeof(ScoreMenu))).close();
        }
        else if (objectGo == this.facebookMenuFBBtm)
        {
            // If the login is already valid, the story is posted now. Otherwise a login is started
            // and Update posts once it succeeds.
            if (FBtransControl.inst.checkFBState()) this.publishStory(); else {
                FBtransControl.inst.login();
                this.callFbPh = true;
            }
        } else if (objectGo == this.facebookMenuNoBtm) this.facebookMenu.active = false; else if (objectGo == this.yes)
        {
            // Yes after Escape saves the coins and quits. Yes after a menu or shop button loads
            // scene 3 with quitLevel as the load number.
            if (this.quitLevel == -1)
            {
                ((CameraDown)this.cameraDown.GetComponent(typeof(CameraDown))).saveAllCoin();
                Application.Quit();
            }
            else
            {
                ((CameraDown)this.cameraDown.GetComponent(typeof(CameraDown))).saveAllCoin();
                // The time scale is reset to 1 before the load, so the next scene does not start
                // paused or slowed.
                Time.timeScale = 1;
                this.sceneStateObj = GameObject.Find("sceneState");
                if (this.sceneStateObj != null)
                {
                    ((sceneState)this.sceneStateObj.GetComponent(typeof(sceneState))).setLoadNum(this.quitLevel);
                }

                Application.LoadLevel(3);
            }
        }
        else if (objectGo == this.no)
        {
            // No after Escape only resumes play when no pause, ranking or score window is open;
            // otherwise the game stays paused. No after a menu or shop button reopens the pause
            // menu.
            if (this.quitLevel == -1)
            {
                if (!this.pauseMenu.active && !this.worldRankWin.active && !((ScoreMenu)this.scoreScriptObj.GetComponent(typeof(ScoreMenu))).scoreMenu.active)
                {
                    Time.timeScale = ((CameraDown)this.cameraDown.GetComponent(typeof(CameraDown))).baseTimeScale;
                    // The pause menu is inactive in this branch, so the pause button comes back.
                    this.pause.active = !this.pauseMenu.active;
                    ((CameraDown)this.cameraDown.GetComponent(typeof(CameraDown))).gamePauseDisable();
                    // Ads stay on screen while the dead menu is showing.
                    if (!this.deadMenuG.active) this.hideAd();
                }
            }
            else
            {
                this.pauseMenu.active = true;
            }

            // Runs for both answers. The touch area follows the pause button, and the warning
            // window closes.
            this.touchScreen.active = this.pause.active;
            this.warningWin.active = false;
        } else if (objectGo == this.pause) this.gamePause(); else if (objectGo == this.resume || objectGo == this.exit) this.gameReturn(); else if (objectGo == this.unlockStageWinExit) this.unlockStageWin.active = false; else
        {
            // Restart or retry puts the FB menu back at its start position, resets the environment
            // and the run, restores the base time scale, brings back the pause button, saves coins
            // and hides ads.
            if (objectGo == this.restart || objectGo == this.retry)
            {
                this.facebookMenu.active = false;
                Vector3 menuPos = this.facebookMenu.transform.localPosition;
                menuPos.y = this.facebookMenuStartPos;
                this.facebookMenu.transform.localPosition = menuPos;
                ((realTimeColorChange)this.realTimeScript.GetComponent(typeof(realTimeColorChange))).changeEnv();
                ((CameraDown)this.cameraDown.GetComponent(typeof(CameraDown))).reset();
                this.pauseMenu.active = false;
                Time.timeScale = ((CameraDown)this.cameraDown.GetComponent(typeof(CameraDown))).baseTimeScale;
                this.pause.active = !this.pauseMenu.active;
                this.touchScreen.active = this.pause.active;
                ((CameraDown)this.cameraDown.GetComponent(typeof(CameraDown))).saveAllCoin();
                this.hideAd();
            }
            else if (objectGo == this.charShop)
            {
                ((CameraDown)this.cameraDown.GetComponent(typeof(CameraDown))).saveAllCoin();
                // The shop and menu buttons do not leave the scene here. They set quitLevel and
                // swap the pause menu for the warning window, and the yes button then performs the
                // load.
                this.quitLevel = 4;
                this.warningWin.active = true;
                this.pauseMenu.active = !this.warningWin.active;
            }
            else if (objectGo == this.cloth)
            {
                ((CameraDown)this.cameraDown.GetComponent(typeof(CameraDown))).saveAllCoin();
                this.quitLevel = 5;
                this.warningWin.active = true;
                this.pauseMenu.active = !this.warningWin.active;
            }
            else if (objectGo == this.coinShop)
            {
                ((CameraDown)this.cameraDown.GetComponent(typeof(CameraDown))).saveAllCoin();
                this.quitLevel = 6;
                this.warningWin.active = true;
                this.pauseMenu.active = !this.warningWin.active;
            }
            else if (objectGo == this.tutorialOk) ((CameraDown)this.cameraDown.GetComponent(typeof(CameraDown))).hideTutorial(); else if (objectGo == this.menu)
            {
                this.quitLevel = 0;
                this.warningWin.active = true;
                this.pauseMenu.active = !this.warningWin.active;
            }
            else if (objectGo == this.deadMenu)
            {
                ((CameraDown)this.cameraDown.GetComponent(typeof(CameraDown))).saveAllCoin();
                this.sceneStateObj = GameObject.Find("sceneState");
                if (this.sceneStateObj != null)
                {
                    ((sceneState)this.sceneStateObj.GetComponent(typeof(sceneState))).setLoadNum(0);
                }

                Application.LoadLevel(3);
            }
            else
            {
                // Any other object is checked against the unlock exit buttons. A match at index i
                // closes unlockCharWin[i].
                for (i = 0; i < this.unlockCharWinExit.Length; i++)
                {
                    if (this.heldObject.gameObject == this.unlockCharWinExit[i])
                    {
                        this.unlockCharWin[i].active = false;
                    }
                }
            }
        }

        // Runs after every branch, including yes, because the quit or scene load does not stop
        // this method.
        this.heldObject.localScale = this.scaleTemp;
        this.heldObject = null;
    }

    /// <summary>
    /// Refreshes the coin display and pauses through CameraDown. The pause menu only opens when
    /// neither the ranking window nor the score menu is showing, but ads are shown either way.
    /// </summary>
    public virtual void gamePause()
    {
        ((CameraDown)this.cameraDown.GetComponent(typeof(CameraDown))).allCoinNumber();
        ((CameraDown)this.cameraDown.GetComponent(typeof(CameraDown))).gamePause();
        if (!this.worldRankWin.active && !((ScoreMenu)this.scoreScriptObj.GetComponent(typeof(ScoreMenu))).scoreMenu.active)
        {
            this.pauseMenu.active = true;
            // The pause menu is active here, so the pause button and the touch area are hidden.
            this.pause.active = !this.pauseMenu.active;
            this.touchScreen.active = this.pause.active;
        }

        this.showAd();
    }

    /// <summary>
    /// Closes the pause and score menus, restores the base time scale, unpauses through CameraDown,
    /// and hides ads unless the dead menu is showing.
    /// </summary>
    public virtual void gameReturn()
    {
        this.pauseMenu.active = false;
        Time.timeScale = ((CameraDown)this.cameraDown.GetComponent(typeof(CameraDown))).baseTimeScale;
        this.pause.active = !this.pauseMenu.active;
        this.touchScreen.active = this.pause.active;
        ((ScoreMenu)this.scoreScriptObj.GetComponent(typeof(ScoreMenu))).close();
        ((CameraDown)this.cameraDown.GetComponent(typeof(CameraDown))).gamePauseDisable();
        if (!this.deadMenuG.active) this.hideAd();
    }

    /// <summary>
    /// Each ad object is optional. Only the ones found in Start are told to show.
    /// </summary>
    public virtual void showAd()
    {
        print("showAd");
        if (this.adwhirlObj != null) ((AdwhirlVpon)this.adwhirlObj.GetComponent(typeof(AdwhirlVpon))).showAd();
        if (this.imobilelObj != null) ((iMobileFN)this.imobilelObj.GetComponent(typeof(iMobileFN))).showAd();
    }

    /// <summary>
    /// Each ad object is optional. Only the ones found in Start are told to hide.
    /// </summary>
    public virtual void hideAd()
    {
        print("hideAd");
        if (this.adwhirlObj != null) ((AdwhirlVpon)this.adwhirlObj.GetComponent(typeof(AdwhirlVpon))).hideAd();
        if (this.imobilelObj != null) ((iMobileFN)this.imobilelObj.GetComponent(typeof(iMobileFN))).hideAd();
    }

    /// <summary>
    /// Unity calls this both when the app goes to the background and when it returns. pauseStatus
    /// is not checked, so the game pauses in both cases, but only when AutoPause is set and the
    /// player is alive.
    /// </summary>
    public virtual void OnApplicationPause(bool pauseStatus)
    {
        if (this.AutoPause && (!((CameraDown)this.cameraDown.GetComponent(typeof(CameraDown))).playerDead))
        {
            this.gamePause();
        }
    }

    public virtual void Main()
    {
    }
}
