/*
 * Runs the falling player character: each unpaused frame it reads keyboard or tilt input, moves
 * and clamps the body inside the camera's view, picks animations and checks for death. Pickups and
 * hazards call methods such as poison, chaos or superman. These set a flag in playerState and
 * stamp a start time, and buffEndWarning, run at the end of every Update that is not paused,
 * flashes an icon near each timed effect's end and calls the matching ...Disable method when its
 * time runs out. Health goes through the HealthControl on healthBar. When it reads -1, deadCheck
 * either fakes a death for certain costume pairs or calls dead, which saves scores and stops the
 * CameraDown run. reset puts back the values Start caches (the ...DefTime, ...DefLife and
 * damegeTemp copies), so it relies on Start having run first.
 */
using System;
using UnityEngine;

[Serializable]
public class CharacterControl : MonoBehaviour
{
    /// <summary>
    /// Set in Awake from the platform: false on Android, iPhone and WP8 players, true elsewhere;
    /// Update uses it to choose between the Horizontal axis and the accelerometer.
    /// </summary>
    public bool PC_Control;

    public GameObject trapControlObj;

    /// <summary>
    /// Uniform scale applied at the very end of Start, after playerWeight and playerHeight were
    /// multiplied by the scale the object had before it.
    /// </summary>
    public float fixSize;

    public GameObject fireParticle;

    public GameObject playerLeg;

    public GameObject BuffObj;

    public Camera cameraObj;

    public GameObject playerG;

    public GameObject sound;

    public GameObject bean;

    /// <summary>
    /// OnCollisionExit compares the object it left against these and the bean, so leaving one of
    /// them does not clear isGrounded.
    /// </summary>
    public GameObject[] ball;

    public GameObject coinTextureObj;

    public GameObject coinEffOBj;

    public GameObject fileScript;

    public GameObject superManCloth;

    public GameObject coinNumberObjG;

    /// <summary>
    /// Digit display objects, ones digit first; coinNumber reads the x spacing between entries 0
    /// and 1 to shift the whole group as more digits appear.
    /// </summary>
    public GameObject[] coinNumberObj;

    public GameObject collideHead;

    /// <summary>
    /// Position captured in Awake, before Start's reset moves the player above the top of the view.
    /// </summary>
    private Vector3 playerStartPos;

    public GameObject healthBar;

    public Transform Head;

    /// <summary>
    /// The six renderers that playerColor tints before it tints the costume materials.
    /// </summary>
    public parts playerParts;

    /// <summary>
    /// Upward force used by jump, which halves it when the player is in the air; Start divides it
    /// by 1.3 for costume pair 22.
    /// </summary>
    public float jumpForce;

    /// <summary>
    /// Signed horizontal speed chosen from input this frame; zero makes PlayerAnim play idle, and
    /// Update multiplies it into the x step.
    /// </summary>
    private float moveSlider;

    /// <summary>
    /// Base horizontal speed. Awake may rewrite it from the saved sensitivity, chaos makes it
    /// negative to flip steering, and chaosDisable and reset restore its absolute value.
    /// </summary>
    public float moveDefSpeed;

    [HideInInspector]
    public float moveDefSpeedNoFix;

    [HideInInspector]
    public float moveSpeed;

    [HideInInspector]
    public float platformEff;

    /// <summary>
    /// Width in world units after Start scales it by localScale.x; half of it keeps the body inside
    /// the left and right viewport edges.
    /// </summary>
    public float playerWeight;

    /// <summary>
    /// Height after Start scales it by localScale.y; lowerLimit minus this is the bottom threshold
    /// below which the player counts as fallen out of the screen.
    /// </summary>
    public float playerHeight;

    [HideInInspector]
    public float slowSpeed;

    public state playerState;

    /// <summary>
    /// Floor of the absolute local y times CameraDown.distanceResize at the last grounded landing;
    /// dead saves the larger of this and CameraDown.fallDistance.
    /// </summary>
    public int playerFallDis;

    [HideInInspector]
    public int score;

    /// <summary>
    /// Multiplies Time.deltaTime in the turning Slerp, so larger values turn faster; at 0.3 and 60
    /// frames a second each frame covers 0.005 of the remaining angle.
    /// </summary>
    public float smoothTime = 0.3f;

    private float yRot;

    /// <summary>
    /// Seconds spent idle since the last head turn; PlayerAnim compares it with idleRandomTimer,
    /// which is drawn between 3 and 6 seconds.
    /// </summary>
    private float idleTimer;

    private int idleCounter;

    private float idleRandomTimer;

    public bool isGrounded;

    /// <summary>
    /// Zeroed when PlayerAnim runs its airborne branch and in reset.
    /// </summary>
    private int GroundedCount;

    /// <summary>
    /// World positions of the camera's lower-left and upper-right viewport corners at the near clip
    /// plane, recomputed every unpaused frame and in reset because the camera moves.
    /// </summary>
    public Vector3 viewportLD;

    public Vector3 viewportRU;

    public float viewportHeigh;

    public float viewportWeigh;

    /// <summary>
    /// Top of the visible area; jump refuses to push the player within 10 units of it, and reset
    /// starts the player just above it.
    /// </summary>
    [HideInInspector]
    public float upperLimit;

    [HideInInspector]
    public float lowerLimit;

    /// <summary>
    /// Dead zone for tilt steering: the tilt-derived moveSpeed must go beyond plus or minus this
    /// before the player moves.
    /// </summary>
    public float moveSen;

    /// <summary>
    /// Time.time when smashPlatform started a smash; Update measures breakEndTime and the small
    /// offsets after it from here.
    /// </summary>
    private float breakStartTime;

    /// <summary>
    /// Start times stamped when each timed effect begins; buffEndWarning compares Time.time minus
    /// these with the matching end times below.
    /// </summary>
    private float supermanStartTime;

    private float supermanChangeStartTime;

    private float fakeDeadStartTime;

    private float coinStartTime;

    private float chaosStartTime;

    private float timeUpStartTime;

    private float poisonStartTime;

    private float effTimeUpStartTime;

    private float effTimeSlowStartTime;

    /// <summary>
    /// supermanEndTime as configured, doubled in Start for the superManNumber costume pair;
    /// supermanDisable restores supermanEndTime from it after Update doubled it for
    /// startSupermanDown.
    /// </summary>
    private int supermanDefEndTime;

    /// <summary>
    /// Seconds after a smash starts before the punch and bomb sounds play; the camera shake starts
    /// 0.05 s and the platform break 0.1 s after that.
    /// </summary>
    public float breakEndTime;

    /* seconds */
    public int supermanEndTime;
    /* seconds */
    public float supermanChangeEndTime;
    /* seconds */
    public float fakeDeadEndTime;
    /* seconds */
    public int coinEndTime;
    /* seconds */
    public int chaosEndTime;
    /* seconds */
    public int timeUpEndTime;
    /* seconds */
    public int poisonEndTime;
    /* seconds */
    public int effTimeUpEndTime;
    /* seconds */
    public int effTimeSlowEndTime;
    /// <summary>
    /// superDownReset zeroes vertical velocity only when the player is falling faster, more
    /// negative, than this value.
    /// </summary>
    public float supermanNorFallSpeed;
    /// <summary>
    /// Base target height during the superman dive, as a fraction of viewport height measured from
    /// the camera's y.
    /// </summary>
    public float supermanDisPos;

    [HideInInspector]
    public bool superDown;

    /// <summary>
    /// Vertical velocity forced every frame of the dive; its negation then becomes
    /// CameraDown.fallSpeed so the camera keeps pace.
    /// </summary>
    public float superDownMaxSpeed;

    private float superDownSpeedTemp;

    /// <summary>
    /// Seconds before a timed effect ends during which its icon or costume starts flashing.
    /// </summary>
    public float warningTime;

    /// <summary>
    /// Amount passed to HealthControl.health on hits; set to 0 during supermanChange and deadReturn
    /// and restored from damegeTemp when they end.
    /// </summary>
    public int damege;

    private int damegeTemp;

    /// <summary>
    /// Amount passed to HealthControl.health when landing on a platform not yet stepped on; Start
    /// doubles it for costume pair 7.
    /// </summary>
    public int resume;

    /// <summary>
    /// State of flash. A flCount of 0 makes the next flash call restart, and every buff's
    /// ...Disable method zeroes it, so all flashing effects share one toggle.
    /// </summary>
    private float flStartTime;

    private int flswap;

    public float flTime;

    [HideInInspector]
    public int flCount;

    /// <summary>
    /// State of pulse: plStart arms it, plStartTime is when it was armed, plCount how many pulses
    /// have fired.
    /// </summary>
    private float plStartTime;

    private bool plStart;

    /// <summary>
    /// Pitch multiplier for the poison sound and the period passed to pulse; effTimeUp doubles it
    /// and effTimeSlow halves it from poisonDefTime.
    /// </summary>
    public float poisonTime;

    private float poisonDefTime;

    /// <summary>
    /// Pitch of the coin sound; Start sets it to 1.5 times 1.5, 2.25, for costume pair 16 before
    /// caching it in getCoinDefTime.
    /// </summary>
    public float getCoinTime;

    private float getCoinDefTime;

    /// <summary>
    /// Pitch of the therapy sound; Start sets it to 2 for costume pair 10, and the time effects
    /// scale it from therapyDefTime.
    /// </summary>
    public float therapyTime;

    private float therapyDefTime;


    [HideInInspector]
    public int plCount;

    [HideInInspector]
    public int coin;

    /// <summary>
    /// Base coins per pickup, before coinAddition adds the distance bonus.
    /// </summary>
    public int defAddCoin;

    [HideInInspector]
    public int addCoin;

    [HideInInspector]
    public bool touch;

    [HideInInspector]
    public platformSound pfSound;

    /// <summary>
    /// The colliders used when the player is not a ragdoll; MakeKinematic switches them opposite to
    /// the ragdoll bones.
    /// </summary>
    public GameObject rigFoot, rigBody;

    /// <summary>
    /// Ragdoll bones; MakeKinematic toggles their rigidbodies and colliders together.
    /// </summary>
    public GameObject[] rigids;
    /// <summary>
    /// While true, Update calls MakeKinematic(true) every frame and skips input and movement, and
    /// OnCollisionEnter ignores contacts beyond zeroing velocity.
    /// </summary>
    public bool ragdoll;

    [HideInInspector]
    public int headCostumeType;

    [HideInInspector]
    public int bodyCostumeType;

    /// <summary>
    /// Copied from Costume_Control by getDefCostume during reset; playerColor tints the materials
    /// of these defaults, not of the current costume.
    /// </summary>
    public int defaultHeadCostumeType;

    public int defaultBodyCostumeType;

    /// <summary>
    /// Costume index worn during superman; the matching costume pair also doubles superman duration
    /// in Start.
    /// </summary>
    public int superManNumber;

    public GameObject CostumeScript;

    public GameObject pauseBtmObj;

    /// <summary>
    /// Set the first frame the player is below upperLimit so SuperManCloth.reset runs once per run;
    /// reset clears it.
    /// </summary>
    private bool clothReset;

    /// <summary>
    /// When true, Start sets startSupermanDown so the run begins with the superman dive.
    /// </summary>
    public bool testSupermanDonwStart;

    [HideInInspector]
    public GameObject colObjParent;

    /// <summary>
    /// Indices passed to EffLink.show and hide; Start assigns them 0 to 7.
    /// </summary>
    public buffInfor buffId;

    /// <summary>
    /// 2 for costume pair 23, else 1; getCoin passes it to coinAddition, and the superman dive
    /// passes half of it.
    /// </summary>
    public int addCoinMultiple;

    /// <summary>
    /// Multiplies baseTimeScale while timeUp is active and also scales its flash period.
    /// </summary>
    public float timeUpValue;

    public ParticleSystem handParticle;
    public ParticleSystem breakParticle;
    public GameObject breakParticleBase;

    public ParticleSystem deadReturnParticle;

    /// <summary>
    /// Fraction of viewport height above upperLimit that the rising lerp aims for during
    /// supermanChange and deadReturn.
    /// </summary>
    public float supermanChangeFlyHeigh;

    /// <summary>
    /// Starting flash period for the supermanChange costume swap; supermanChangeDisable copies it
    /// into supermanChangeFlashTimeTemp, which buffEndWarning then lerps toward zero so the swap
    /// speeds up.
    /// </summary>
    public float supermanChangeFlashTime;

    private float supermanChangeFlashTimeTemp;

    public GameObject supermanChangeParticle;

    public GameObject DeadReturnHalo, supermanChangeHalo;

    /// <summary>
    /// Read from HealthControl in Start; therapyBuff, deadReturnDisable and the deadReturn regen
    /// use it.
    /// </summary>
    private int healthMax;

    /// <summary>
    /// Remaining revivals per run for each costume pair, restored in reset from the ...DefLife
    /// copies made in Start.
    /// </summary>
    public int devilLife;

    private int devilDefLife;

    public int rabbitLife;

    private int rabbitDefLife;

    public int samuraiLife;

    private int samuraiDefLife;

    /// <summary>
    /// Number of shield layers; it is also the index passed to EffLink createCover and
    /// dedtoryCover.
    /// </summary>
    private int coverLife;

    /// <summary>
    /// Layers added per cover call: 2 for costume pair 13, else 1.
    /// </summary>
    private int coverLifeAdd;

    [HideInInspector]
    public float siwmerMaxFallSpeed;

    public float siwmerDefMaxFallSpeed;
    /// <summary>
    /// Y of Physics.gravity as set in Start, halved for costume pair 22.
    /// </summary>
    public float defGravity;
    /// <summary>
    /// Fall distance that earns one more coin per pickup in coinAddition.
    /// </summary>
    public int coinAddDis;
    public int deadCountShow;

    /// <summary>
    /// Incremented at the end of dead.
    /// </summary>
    private int deadCount;

    /// <summary>
    /// Health points already restored during deadReturn; one more is added each 0.06 s of the
    /// return.
    /// </summary>
    private int deadReturnTimeCount;

    private float deadReturnStartTime;

    /// <summary>
    /// Spawned smash bursts, destroyed and replaced with an empty array in reset.
    /// </summary>
    private UnityScript.Lang.Array delObj;

    /// <summary>
    /// Lets Update spawn only one burst per smash; breakPlatform and reset set it back to 0.
    /// </summary>
    private int breakParticleCount;

    /// <summary>
    /// Stops every AudioSource held in pfSound; Start must have filled pfSound first, and reset
    /// calls this as its last step.
    /// </summary>
    public virtual void stopAllSound()
    {
        pfSound.chaos.Stop();
        pfSound.timeUp.Stop();
        pfSound.therapy.Stop();
        pfSound.therapyBuff.Stop();
        pfSound.broken.Stop();
        pfSound.poison.Stop();
        pfSound.thorn.Stop();
        pfSound.jump.Stop();
        pfSound.dead.Stop();
        pfSound.coin.Stop();
        pfSound.superman.Stop();
        pfSound.superDown.Stop();
        pfSound.supermanChange.Stop();
        pfSound.hurt.Stop();
        pfSound.noBlood.Stop();
        pfSound.grounded.Stop();
        pfSound.inWater.Stop();
        pfSound.cover.Stop();
        pfSound.coverDisable.Stop();
        pfSound.hitPlayer.Stop();
        pfSound.effTimeUp.Stop();
        pfSound.effTimeSlow.Stop();
        pfSound.collection.Stop();
        pfSound.punch.Stop();
        pfSound.bomb.Stop();
    }

    /// <summary>
    /// Clears every playerState flag except startSupermanDown, which reset sets afterwards for
    /// costume pair 17.
    /// </summary>
    public virtual void resetPlayerState()
    {
        playerState.hurt = false;
        playerState.broken = false;
        playerState.poison = false;
        playerState.poisonBuff = false;
        playerState.therapy = false;
        playerState.thorn = false;
        playerState.inWater = false;
        playerState.coin = false;
        playerState.dead = false;
        playerState.outScreen = false;
        playerState.handAttack = false;
        playerState.cover = false;
        playerState.coverNow = false;
        playerState.superman = false;
        playerState.supermanChange = false;
        playerState.chaos = false;
        playerState.timeUp = false;
        playerState.coinBuff = false;
        playerState.deadReturn = false;
        playerState.fakeDead = false;
        playerState.deadOutScreen = false;
        playerState.effTimeUp = false;
        playerState.effTimeSlow = false;
        playerState.smashNow = false;
        playerState.sideCollide = false;
    }

    /// <summary>
    /// MakeKinematic(false) makes the main rigidbody physics-driven and freezes the ragdoll bones
    /// before any movement setup.
    /// </summary>
    public virtual void Awake()
    {
        MakeKinematic(false);
        if ((Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) || Application.platform == RuntimePlatform.WP8Player)
        {
            PC_Control = false;
        }
        else
        {
            PC_Control = true;
        }

        if (PC_Control)
        {
            // On PC the baseline speed becomes a third of moveDefSpeed; on mobile it stays as set.
            moveDefSpeedNoFix = moveDefSpeed / 3.0F;
        }
        else
        {
            moveDefSpeedNoFix = moveDefSpeed;
        }

        playerStartPos = transform.position;

        if (ReadWriteFile.checkFileExist("Senstive_Volume"))
        {
            float sensitivity = ReadWriteFile.readFileToFloat("Senstive_Volume");
            // A saved sensitivity of 0.5 gives the baseline; each step of 0.25 above or below adds
            // or removes 0.5, so 0.75 with a baseline of 3 gives 3.5.
            moveDefSpeed = moveDefSpeedNoFix + (sensitivity - 0.5f) * 2.0F;
        }
        else if (PC_Control)
        {
            // Without a saved setting, PC cuts moveDefSpeed itself to a third, and mobile only
            // seeds moveSpeed from it.
            moveDefSpeed = moveDefSpeed / 3.0F;
        }
        else
        {
            moveSpeed = moveDefSpeed;
        }
    }

    public virtual void Start()
    {
        // Captured before the costume checks below so the superman costume pair can double both
        // values together.
        supermanDefEndTime = supermanEndTime;
        delObj = new UnityScript.Lang.Array();
        if (testSupermanDonwStart)
        {
            playerState.startSupermanDown = true;
        }

        // Each costume bonus below needs both the default head and body types on Costume_Control
        // to equal the same number.
        if (((Costume_Control)(CostumeScript.GetComponent(typeof(Costume_Control)))).defaultHeadCostumeType == 23 && ((Costume_Control)(CostumeScript.GetComponent(typeof(Costume_Control)))).defaultBodyCostumeType == 23)
        {
            addCoinMultiple = 2;
        }
        else
        {
            addCoinMultiple = 1;
        }

        float timeScaleTemp = 1.5f;
        if (
            ((Costume_Control)(CostumeScript.GetComponent(typeof(Costume_Control)))).defaultHeadCostumeType == 16
            && ((Costume_Control)(CostumeScript.GetComponent(typeof(Costume_Control)))).defaultBodyCostumeType == 16
        )
        {
            ((CameraDown)cameraObj.GetComponent(typeof(CameraDown))).baseTimeScale = ((CameraDown)cameraObj.GetComponent(typeof(CameraDown))).baseTimeScale * timeScaleTemp;
            getCoinTime = timeScaleTemp * timeScaleTemp;
        }

        if (
            ((Costume_Control)(CostumeScript.GetComponent(typeof(Costume_Control)))).defaultHeadCostumeType == 19
            && ((Costume_Control)(CostumeScript.GetComponent(typeof(Costume_Control)))).defaultBodyCostumeType == 19
        )
        {
            ((CameraDown)cameraObj.GetComponent(typeof(CameraDown))).bonusCoinMup = 1.2f;
        }

        // Doubling supermanDefEndTime too means supermanDisable restores the doubled length.
        if (
            ((Costume_Control)(CostumeScript.GetComponent(typeof(Costume_Control)))).defaultHeadCostumeType == superManNumber
            && ((Costume_Control)(CostumeScript.GetComponent(typeof(Costume_Control)))).defaultBodyCostumeType == superManNumber
        )
        {
            supermanEndTime = supermanDefEndTime * 2;
            supermanDefEndTime = supermanEndTime;
        }

        if (
            ((Costume_Control)(CostumeScript.GetComponent(typeof(Costume_Control)))).defaultHeadCostumeType == 7
            && ((Costume_Control)(CostumeScript.GetComponent(typeof(Costume_Control)))).defaultBodyCostumeType == 7
        )
        {
            resume = resume * 2;
        }

        if (
            ((Costume_Control)(CostumeScript.GetComponent(typeof(Costume_Control)))).defaultHeadCostumeType == 13
            && ((Costume_Control)(CostumeScript.GetComponent(typeof(Costume_Control)))).defaultBodyCostumeType == 13
        )
        {
            coverLifeAdd = 2;
        }
        else
        {
            coverLifeAdd = 1;
        }

        if (
            ((Costume_Control)(CostumeScript.GetComponent(typeof(Costume_Control)))).defaultHeadCostumeType == 10
            && ((Costume_Control)(CostumeScript.GetComponent(typeof(Costume_Control)))).defaultBodyCostumeType == 10
        )
        {
            therapyTime = 2;
        }

        if (
            ((Costume_Control)(CostumeScript.GetComponent(typeof(Costume_Control)))).defaultHeadCostumeType == 22
            && ((Costume_Control)(CostumeScript.GetComponent(typeof(Costume_Control)))).defaultBodyCostumeType == 22
        )
        {
            // Half gravity with a weaker jump for costume pair 22; every other costume gets
            // defGravity.
            Physics.gravity = new Vector3(0, defGravity / 2f, 0);
            jumpForce = jumpForce / 1.3f;
        }
        else
        {
            Physics.gravity = new Vector3(0, defGravity, 0);
        }

        // Cached after the costume adjustments, so the time effects and reset scale from the
        // costume-adjusted values.
        poisonDefTime = poisonTime;
        getCoinDefTime = getCoinTime;
        therapyDefTime = therapyTime;
        healthMax = ((HealthControl)(healthBar.GetComponent(typeof(HealthControl)))).healthMax;

        addCoin = defAddCoin;
        // Width and height follow the object's scale at this point, before fixSize replaces that
        // scale at the end of Start.
        playerWeight = playerWeight * transform.localScale.x;

        playerHeight = playerHeight * transform.localScale.y;

        damegeTemp = damege;

        // Fixed ids shared with EffLink for showing and hiding each buff icon.
        buffId.cover = 0;
        buffId.chaos = 1;
        buffId.superman = 2;
        buffId.timeUp = 3;
        buffId.coin = 4;
        buffId.poison = 5;
        buffId.effTimeUp = 6;
        buffId.effTimeSlow = 7;
        
        // The sound object must hold at least 31 AudioSources, and 32 on stage 2, which uses index
        // 31 for poison.
        Component[] audios = sound.GetComponents(typeof(AudioSource));
        pfSound.therapy = (AudioSource)audios[0];
        pfSound.broken = (AudioSource)audios[1];

        if (((CameraDown)(cameraObj.GetComponent(typeof(CameraDown)))).stage != 2)
            pfSound.poison = (AudioSource)audios[2];
        else
            pfSound.poison = (AudioSource)audios[31];

        pfSound.thorn = (AudioSource)audios[3];
        pfSound.jump = (AudioSource)audios[4];
        pfSound.dead = (AudioSource)audios[5];
        pfSound.coin = (AudioSource)audios[6];
        pfSound.hurt = (AudioSource)audios[7];
        pfSound.grounded = (AudioSource)audios[8];
        pfSound.noBlood = (AudioSource)audios[9];
        pfSound.inWater = (AudioSource)audios[12];
        pfSound.chaos = (AudioSource)audios[14];
        pfSound.timeUp = (AudioSource)audios[15];
        pfSound.cover = (AudioSource)audios[16];
        pfSound.coverDisable = (AudioSource)audios[17];
        pfSound.hitPlayer = (AudioSource)audios[18];

        pfSound.superman = (AudioSource)audios[22];
        pfSound.superDown = (AudioSource)audios[23];
        pfSound.therapyBuff = (AudioSource)audios[24];
        pfSound.supermanChange = (AudioSource)audios[25];
        pfSound.effTimeUp = (AudioSource)audios[27];
        pfSound.effTimeSlow = (AudioSource)audios[28];
        pfSound.collection = (AudioSource)audios[25];
        pfSound.punch = (AudioSource)audios[29];
        pfSound.bomb = (AudioSource)audios[30];

        // Idle timing starts with a random 3 to 6 second wait before the first head turn.
        slowSpeed = 1;
        idleTimer = 0;
        idleCounter = 0;
        idleRandomTimer = UnityEngine.Random.Range(3F, 6F);
        // Idle sits on a low layer, and the head turns on layer 10 are mixed onto the Head
        // transform only, so they play over idle.
        animation["idle"].layer = -1;
        animation["head_L"].layer = 10;
        animation["head_R"].layer = 10;
        animation["head_L"].AddMixingTransform(Head, true);
        animation["head_R"].AddMixingTransform(Head, true);
        // Once wrap mode lets these clips end, which is what the IsPlaying("jump") and
        // IsPlaying("Smash") checks rely on.
        animation["jump"].wrapMode = WrapMode.Once;
        animation["Smash"].wrapMode = WrapMode.Once;
        // Revival counts are cached before reset, which copies them back.
        devilDefLife = devilLife;
        rabbitDefLife = rabbitLife;
        samuraiDefLife = samuraiLife;
        // reset needs pfSound, the cached defaults and delObj, all set above.
        reset();

        transform.localScale = Vector3.one * fixSize;
    }

    public virtual void Update()
    {
        // superman clears startSupermanDown, so this doubled dive starts on a single frame.
        if (playerState.startSupermanDown)
        {
            supermanEndTime = supermanDefEndTime * 2;
            superman();
        }

        if (Time.frameCount % 50 == 0)
            System.GC.Collect();

        // The costume pair 22 fall cap runs even while paused; vy is raised to siwmerMaxFallSpeed
        // whenever it is at or below it, so -8 becomes -5 with a cap of -5.
        if (((Costume_Control)(CostumeScript.GetComponent(typeof(Costume_Control)))).defaultHeadCostumeType == 22
            && ((Costume_Control)(CostumeScript.GetComponent(typeof(Costume_Control)))).defaultBodyCostumeType == 22 && !playerState.superman)
        {
            if (!(rigidbody.velocity.y > siwmerMaxFallSpeed))
            {
                Vector3 velocity = rigidbody.velocity;
                velocity.y = siwmerMaxFallSpeed;
                rigidbody.velocity = velocity;
            }
        }

        // While CameraDown is paused nothing below runs, including input, death checks and the
        // buff timers.
        if (((CameraDown)(cameraObj.GetComponent(typeof(CameraDown)))).pause)
            return;

        viewportLD = cameraObj.ViewportToWorldPoint(new Vector3(0, 0, cameraObj.nearClipPlane));
        viewportRU = cameraObj.ViewportToWorldPoint(new Vector3(1, 1, cameraObj.nearClipPlane));

        viewportHeigh = viewportRU.y - viewportLD.y;
        viewportWeigh = viewportRU.x - viewportLD.x;

        upperLimit = viewportRU.y; /* 可視範圍上方 */
        lowerLimit = viewportLD.y; /* 可視範圍下方 */

        // Death checks run only once the run has started and not during a fake death, a return or
        // a superman change.
        if (((CameraDown)(cameraObj.GetComponent(typeof(CameraDown)))).start
            && !playerState.fakeDead && !playerState.deadReturn
            && !playerState.supermanChange)
        {
            // Falling below the bottom threshold passes (0, 0) to HealthControl.health and flags
            // deadOutScreen, which the rabbit revival in deadCheck requires.
            if (!(transform.position.y >= lowerLimit - playerHeight))
            {
                ((HealthControl)(healthBar.GetComponent(typeof(HealthControl)))).health(0, 0);
                playerState.deadOutScreen = true;
            }

            // HealthControl reports -1 for no health; the red tint is skipped while a poison
            // colour is showing.
            if (((HealthControl)(healthBar.GetComponent(typeof(HealthControl)))).getHealth() == -1)
            {
                if (!playerState.poison && !playerState.poisonBuff) playerColor(Color.red);
                deadCheck();
            }
        }

        if (superManCloth != null)
        {
            // Fires once, the first frame the player has come down below the top of the view.
            if (!(transform.position.y >= upperLimit) && !clothReset)
            {
                clothReset = true;
                ((SuperManCloth)(superManCloth.GetComponent(typeof(SuperManCloth)))).reset();
            }
        }
        
        // This runs after the death check, so that check sees the player below the edge once, and
        // the clamp then holds it exactly at the threshold.
        if (!(transform.position.y >= lowerLimit - playerHeight))
        {
            MakeKinematic(false);
            Vector3 position = transform.position;
            position.y = lowerLimit - playerHeight;
            transform.position = position;
        }

        // In ragdoll mode the bones stay physics-driven every frame and all steering is skipped.
        if (ragdoll)
        {
            MakeKinematic(ragdoll);
        }
        else
        {
            if (!playerState.dead)
            {
                // Every 10th frame the depth is snapped back to 0, keeping the player on the play
                // plane.
                if (Time.frameCount % 10 == 0)
                {
                    Vector3 position = transform.position;
                    position.z = 0;
                    transform.position = position;
                }

                // No steering during a superman change or a smash; moveSlider keeps whatever was
                // set last, and smashPlatform zeroes it.
                if (!playerState.supermanChange && !playerState.smashNow)
                {
                    if (PC_Control)
                    {
                        if (Input.GetAxis("Horizontal") == 0)
                        {
                            moveSlider = 0;
                        }
                        else
                        {
                            // Shift doubles the speed; a negative moveDefSpeed from chaos keeps
                            // the doubling but flips the direction.
                            if (Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift))
                                moveSpeed = moveDefSpeed * 2;
                            else
                                moveSpeed = moveDefSpeed;

                            if ((Input.GetAxis("Horizontal") < 0))
                            {
                                // A negative axis turns the model toward y 270 and moves it by
                                // -moveSpeed; any positive value turns it toward 90.
                                transform.localRotation = Quaternion.Slerp(transform.localRotation, Quaternion.Euler(0, 270f, 0), Time.deltaTime * smoothTime);
                                moveSlider = moveSpeed * -1f;
                            }
                            else
                            {
                                transform.localRotation = Quaternion.Slerp(transform.localRotation, Quaternion.Euler(0, 90f, 0), Time.deltaTime * smoothTime);
                                moveSlider = moveSpeed;
                            }
                        }
                    }
                    else
                    {
                        // Normalized acceleration x times moveDefSpeed: a sideways tilt with x
                        // near 1 gives about moveDefSpeed, and chaos's negative value flips it.
                        moveSpeed = Input.acceleration.normalized.x * moveDefSpeed;
                        if ((moveSpeed < moveSen * -1f))
                        {
                            transform.localRotation = Quaternion.Slerp(transform.localRotation, Quaternion.Euler(0, 270f, 0), Time.deltaTime * smoothTime);
                            moveSlider = moveSpeed;
                        }
                        else if ((moveSpeed > moveSen))
                        {
                            transform.localRotation = Quaternion.Slerp(transform.localRotation, Quaternion.Euler(0, 90f, 0), Time.deltaTime * smoothTime);
                            moveSlider = moveSpeed;
                        }
                        else
                        {
                            moveSlider = 0;
                        }
                    }
                }

                // Near-zero vertical speed counts as grounded, unless the jump clip is still
                // playing from a jump just started.
                if (Mathf.Abs(rigidbody.velocity.y) < 0.013)
                {
                    if (!animation.IsPlaying("jump"))
                    {
                        isGrounded = true;
                        playerState.sideCollide = false;
                    }
                    else
                    {
                        isGrounded = false;
                    }
                }
                else
                {
                    isGrounded = false;
                }

                PlayerAnim();

                Vector3 movedPos = transform.position;
                // Step is slowSpeed times moveSlider times deltaTime times 10, plus platformEff;
                // moveSlider 2 at 0.02 s with slowSpeed 1 moves 0.4 units.
                movedPos.x = transform.position.x + ((slowSpeed * moveSlider * Time.deltaTime) * 10 + platformEff);
                transform.position = movedPos;

                Vector3 clampedPos = transform.position;
                // Keeps half the width inside the view: with the viewport spanning -5 to 5 and
                // playerWeight 1, x stays between -4.5 and 4.5.
                clampedPos.x = Mathf.Clamp(transform.localPosition.x, viewportLD.x + playerWeight * 0.5F, viewportRU.x - playerWeight * 0.5F);
                transform.position = clampedPos;

                // Smash timeline once breakEndTime has passed: punch and bomb sounds, one burst,
                // then shake from +0.05 s and platform break from +0.1 s.
                if (playerState.smashNow
                    && !(Time.time - breakStartTime < breakEndTime)
                )
                {
                    pfSound.punch.Play();
                    pfSound.bomb.Play();
                    
                    // breakParticleCount stops a new burst each frame; it returns to 0 only in
                    // breakPlatform or reset.
                    if (breakParticleCount == 0)
                    {
                        breakParticleCount++;
                        GameObject burst = (GameObject)Instantiate(breakParticleBase, breakParticleBase.transform.position, breakParticleBase.transform.rotation);
                        ((ParticleSystem)burst.GetComponent(typeof(ParticleSystem))).Play();
                        print(burst);
                        delObj.Add(burst);
                    }

                    if (Time.time - breakStartTime >= breakEndTime + 0.05f)
                        ((ShakePosition)(cameraObj.GetComponent(typeof(ShakePosition)))).callShake(0.35f);

                    if (Time.time - breakStartTime >= breakEndTime + 0.1f)
                        breakPlatform();
                }

                // Leaving the ground drops any platform push and slowdown and restores the base
                // speed.
                if (!isGrounded)
                {
                    platformEff = 0;
                    slowSpeed = 1;
                    moveSpeed = moveDefSpeed;
                }

                // Horizontal velocity is zeroed so x changes come only from the position edits
                // above.
                Vector3 velocity = rigidbody.velocity;
                velocity.x = 0;
                rigidbody.velocity = velocity;
            }
        }

        // Timed effects are checked even while dead or ragdolled, as long as the game is not
        // paused.
        buffEndWarning();
    }

    public virtual void buffEndWarning()
    {
        float timeScaleTemp = 0.2F;

        // A fake death ends when fakeDeadEndTime passes, or at once if the leg falls below the
        // bottom threshold.
        if (playerState.fakeDead)
        {
            if (!(playerLeg.transform.position.y < (lowerLimit - playerHeight)))
            {
                if ((Time.time - fakeDeadStartTime) >= fakeDeadEndTime)
                    fakeDeadDisable();
            }
            else
                fakeDeadDisable();
        }

        // While the player is at or below upperLimit, the return slows time to 0.2 and lifts the
        // player; once above the top it ends with deadReturnDisable.
        if (playerState.deadReturn)
        {
            timeScaleTemp = 0.2F;
            if (transform.position.y <= (upperLimit))
            {
                // colObjParent is often null here; any exception from the lookup is swallowed so
                // the rest of the step still runs.
                try
                {
                    if (!((PlatformControl)colObjParent.GetComponent(typeof(PlatformControl))).brokened)
                    {
                        ((PlatformControl)colObjParent.GetComponent(typeof(PlatformControl))).broken();
                        colObjParent = null;
                    }
                }
                catch (Exception e) {}
                Time.timeScale = timeScaleTemp;

                Vector3 velocity = rigidbody.velocity;
                velocity.y = 0;
                rigidbody.velocity = velocity;

                moveSlider = 0;
                isGrounded = false;

                Vector3 position = transform.position;
                // Lerp toward upperLimit plus viewportHeigh times supermanChangeFlyHeigh, so the
                // target sits above the view and the player passes the top.
                position.y = Mathf.Lerp(
                    transform.position.y,
                    (upperLimit) + viewportHeigh * supermanChangeFlyHeigh,
                    Time.deltaTime * 1
                );
                transform.position = position;

                ((Light)(DeadReturnHalo.GetComponent(typeof(Light)))).range = Mathf.Lerp(((Light)(DeadReturnHalo.GetComponent(typeof(Light)))).range, 5, Time.deltaTime * 10);
                supermanChangeFlashTimeTemp = Mathf.Lerp(supermanChangeFlashTimeTemp, 0, Time.deltaTime * 10);

                // One health point every 0.06 s of scaled time: after 0.3 s deadReturnTimeCount
                // has reached about 6 while health is at or below healthMax.
                if (((HealthControl)(healthBar.GetComponent(typeof(HealthControl)))).getHealth() <= healthMax && (Time.time - deadReturnStartTime >= (0.06f * deadReturnTimeCount)))
                {
                    deadReturnTimeCount++;
                    ((HealthControl)(healthBar.GetComponent(typeof(HealthControl)))).health(1, 1);
                }
            }
            else
            {
                deadReturnDisable();
            }
        }
        
        if (playerState.chaos)
        {
            if ((Time.time - chaosStartTime > (chaosEndTime - warningTime)))
            {
                // flash alternates 1 and 0 every flTime seconds; 0 shows the icon and 1 hides it,
                // so it blinks during the warning window.
                if (flash(1, 0, flTime) == 0)
                {
                    ((EffLink)(BuffObj.GetComponent(typeof(EffLink)))).show(buffId.chaos);
                }
                else
                    ((EffLink)(BuffObj.GetComponent(typeof(EffLink)))).hide(buffId.chaos);
            }

            if ((Time.time - chaosStartTime > chaosEndTime))
                chaosDisable();
        }

        if (playerState.supermanChange)
        {
            timeScaleTemp = 0.2F;
            // With timeScale at 0.2, Time.time runs at a fifth of real speed, so
            // supermanChangeEndTime times 0.2 scaled seconds lasts supermanChangeEndTime real
            // seconds; 3 gives 0.6 scaled, about 3 real.
            if ((Time.time - supermanChangeStartTime < (supermanChangeEndTime * timeScaleTemp)))
            {
                Time.timeScale = timeScaleTemp;

                Vector3 velocity = rigidbody.velocity;
                velocity.y = 0;
                rigidbody.velocity = velocity;

                moveSlider = 0;
                isGrounded = false;

                Vector3 position = transform.position;
                position.y = Mathf.Lerp(
                    transform.position.y,
                    (upperLimit) + viewportHeigh * supermanChangeFlyHeigh,
                    Time.deltaTime * 1
                );
                transform.position = position;

                try
                {
                    if (!((PlatformControl)colObjParent.GetComponent(typeof(PlatformControl))).brokened)
                    {
                        ((PlatformControl)colObjParent.GetComponent(typeof(PlatformControl))).broken();
                        colObjParent = null;
                    }
                }
                catch (Exception e) {}

                supermanChangeParticle.active = true;

                ((Light)(supermanChangeHalo.GetComponent(typeof(Light)))).range = Mathf.Lerp(((Light)(supermanChangeHalo.GetComponent(typeof(Light)))).range, 3, Time.deltaTime * 10);
                supermanChangeFlashTimeTemp = Mathf.Lerp(supermanChangeFlashTimeTemp, 0, Time.deltaTime * 10);
                // The period shrinks toward zero, so the head swaps between default and
                // superManNumber faster and faster; the body follows the head.
                headCostumeType = flash(defaultHeadCostumeType, superManNumber, supermanChangeFlashTimeTemp);
                if (headCostumeType != superManNumber)
                    bodyCostumeType = defaultBodyCostumeType;
                else
                    bodyCostumeType = superManNumber;

                ((Costume_Control)(CostumeScript.GetComponent(typeof(Costume_Control)))).costumeChange(headCostumeType, bodyCostumeType);
            }
            else
            {
                // supermanChangeDisable restores the time scale and damege before superman stamps
                // its start time.
                supermanChangeDisable();
                superman();
            }
        }

        if (playerState.superman)
        {
            // In the last warningTime seconds the costume blinks between superManNumber and the
            // default; body follows head as above.
            if ((Time.time - supermanStartTime >= (supermanEndTime - warningTime)))
            {
                headCostumeType = flash(superManNumber, defaultHeadCostumeType, flTime);
                if (headCostumeType != superManNumber)
                    bodyCostumeType = defaultBodyCostumeType;
                else
                    bodyCostumeType = superManNumber;
            }

            if ((Time.time - supermanStartTime >= supermanEndTime))
                supermanDisable();

            // Runs after a possible supermanDisable in the same frame, so the dive code sees the
            // ended state.
            supermanAct();

            ((Costume_Control)(CostumeScript.GetComponent(typeof(Costume_Control)))).costumeChange(headCostumeType, bodyCostumeType);
        }

        if (playerState.timeUp)
        {
            if ((Time.time - timeUpStartTime > (timeUpEndTime - warningTime)))
            {
                // The period is scaled by timeUpValue: with baseTimeScale 1 and timeUpValue 0.5, a
                // flTime of 0.2 becomes 0.1 scaled seconds, which take 0.2 real seconds.
                if (flash(1, 0, (flTime * timeUpValue)) == 0)
                {
                    ((EffLink)(BuffObj.GetComponent(typeof(EffLink)))).show(buffId.timeUp);
                }
                else
                    ((EffLink)(BuffObj.GetComponent(typeof(EffLink)))).hide(buffId.timeUp);
            }

            if ((Time.time - timeUpStartTime > timeUpEndTime))
                timeUpDisable();
        }

        if (playerState.effTimeUp)
        {
            if ((Time.time - effTimeUpStartTime > (effTimeUpEndTime - warningTime)))
            {
                if (flash(1, 0, flTime) == 0)
                {
                    ((EffLink)(BuffObj.GetComponent(typeof(EffLink)))).show(buffId.effTimeUp);
                }
                else
                    ((EffLink)(BuffObj.GetComponent(typeof(EffLink)))).hide(buffId.effTimeUp);
            }

            if ((Time.time - effTimeUpStartTime > effTimeUpEndTime))
                effTimeUpDisable();
        }

        if (playerState.effTimeSlow)
        {
            if ((Time.time - effTimeSlowStartTime > (effTimeSlowEndTime - warningTime)))
            {
                if (flash(1, 0, flTime) == 0)
                {
                    ((EffLink)(BuffObj.GetComponent(typeof(EffLink)))).show(buffId.effTimeSlow);
                }
                else
                    ((EffLink)(BuffObj.GetComponent(typeof(EffLink)))).hide(buffId.effTimeSlow);
            }

            if ((Time.time - effTimeSlowStartTime > effTimeSlowEndTime))
                effTimeSlowDisable();
        }

        if (playerState.coinBuff)
        {
            if ((Time.time - coinStartTime > (coinEndTime - warningTime)))
            {
                // The platform flash is switched opposite to the icon, and it is turned off for
                // good when the coin buff ends.
                if (flash(1, 0, flTime) == 0)
                {
                    ((EffLink)(BuffObj.GetComponent(typeof(EffLink)))).show(buffId.coin);
                    ((CameraDown)(cameraObj.GetComponent(typeof(CameraDown)))).platformFlash(false);
                }
                else
                {
                    ((EffLink)(BuffObj.GetComponent(typeof(EffLink)))).hide(buffId.coin);
                    ((CameraDown)(cameraObj.GetComponent(typeof(CameraDown)))).platformFlash(true);
                }
            }

            if ((Time.time - coinStartTime > coinEndTime))
            {
                ((CameraDown)(cameraObj.GetComponent(typeof(CameraDown)))).platformFlash(false);
                coinBuffDisable();
            }
        }


        if (playerState.poisonBuff)
        {
            timeScaleTemp = poisonTime;
            // Each tick starts when the poison sound has finished: shake, health(-1, 1), replay. A
            // higher pitch plays the clip faster, so effTimeUp's doubled poisonTime brings ticks
            // sooner.
            if (!pfSound.poison.isPlaying)
            {
                pfSound.poison.pitch = (0.5f * timeScaleTemp);
                ((HealthControl)(healthBar.GetComponent(typeof(HealthControl)))).shake();
                ((HealthControl)(healthBar.GetComponent(typeof(HealthControl)))).health(-1, 1);
                pfSound.poison.Play();
            }

            // Stage 2 uses a different poison tint and health text than the other stages.
            if (((CameraDown)(cameraObj.GetComponent(typeof(CameraDown)))).stage != 2)
            {
                playerColor(new Color(0.5F, 0.0F, 1.0F,1.0F));
                ((HealthControl)(healthBar.GetComponent(typeof(HealthControl)))).textChange(1);
            }
            else
            {
                playerColor(new Color(0.9765f, 0.914f, 0.4780f,1.0F));
                ((HealthControl)(healthBar.GetComponent(typeof(HealthControl)))).textChange(2);
            }

            if ((Time.time - poisonStartTime > (poisonEndTime - warningTime)))
            {
                if (flash(1, 0, flTime) == 0)
                {
                    ((EffLink)(BuffObj.GetComponent(typeof(EffLink)))).show(buffId.poison);
                }
                else
                    ((EffLink)(BuffObj.GetComponent(typeof(EffLink)))).hide(buffId.poison);
            }


            if ((Time.time - poisonStartTime > poisonEndTime))
                poisonBuffDisable();
        }
    }

    public virtual void PlayerAnim()
    {
        // No input: stop running, play idle and turn back toward y 180.
        if (moveSlider == 0)
        {
            animation.Stop("run");
            animation.Play("idle");
            transform.localRotation = Quaternion.Slerp(transform.localRotation, Quaternion.Euler(0, 180f, 0), Time.deltaTime * smoothTime);
        }

        // A broken platform forces the airborne branch for this frame even if the velocity test
        // said grounded.
        if (playerState.broken)
            isGrounded = false;

        if (isGrounded)
        {
            if (moveSlider != 0)
            {
                animation.CrossFade("run", 0.2F, PlayMode.StopAll);
                // Run clip speed is twice the absolute moveSpeed with a floor of 0.3; a moveSpeed
                // of 0.1 gives 0.2, raised to 0.3.
                animation["run"].speed = Mathf.Abs(moveSpeed) * 2F;
                if (animation["run"].speed <= 0.3f)
                    animation["run"].speed = 0.3f;
            }

            // A head turn plays only while idle and no other head turn is playing; afterwards a
            // fresh 3 to 6 second wait is drawn.
            if (animation.IsPlaying("idle") && !animation.IsPlaying("head_L") && !animation.IsPlaying("head_R"))
            {
                idleTimer += Time.deltaTime;
                if ((idleTimer >= idleRandomTimer))
                {
                    // The integer Random.Range excludes its maximum, so this yields 0 or 1.
                    idleCounter = UnityEngine.Random.Range(0, 2);
                    switch (idleCounter)
                    {
                        case 0:
                            animation.Play("head_L", AnimationPlayMode.Mix);
                            break;
                        case 1:
                            animation.Play("head_R", AnimationPlayMode.Mix);
                            break;
                    }

                    idleTimer = 0;
                    idleRandomTimer = UnityEngine.Random.Range(3F, 6F);
                }
            }
        }
        else
        {
            GroundedCount = 0;
            animation.Stop("idle");
            // The air clip replaces everything except a jump that is still playing.
            if (!animation.IsPlaying("jump"))
                animation.CrossFade("air", 0.1F, PlayMode.StopAll);
            // Per-contact flags are cleared while airborne, so the next platform of the same kind
            // triggers again.
            inAirStateOff();
        }

        if (playerState.outScreen)
        {
            // outScreen holds until the player drops back below upperLimit, which blocks
            // outSnHeigh from hitting twice in one pass.
            if (transform.position.y < upperLimit)
            {
                playerState.outScreen = false;
            }
        }
    }

    public virtual void inAirStateOff()
    {
        // Back to white unless a hurt or poison tint should stay on this frame.
        if (!playerState.outScreen && !playerState.handAttack && !playerState.poison && !playerState.poisonBuff)
            playerColor(Color.white);

        if (playerState.handAttack)
            playerState.handAttack = false;

        if (playerState.inWater)
            playerState.inWater = false;

        if (playerState.thorn)
        {
            if (!playerState.poison && !playerState.poisonBuff)
                playerColor(Color.white);
            playerState.thorn = false;
        }

        if (playerState.poison)
        {
            // Leaving a poison platform turns the contact poison into the timed poisonBuff.
            poisonBuff();
            playerState.poison = false;
        }

        if (playerState.therapy)
        {
            playerState.therapy = false;
            // plStart is cleared so pulse starts a fresh cycle on the next contact.
            plStart = false;
        }

        if (playerState.coin)
        {
            playerState.coin = false;
            plStart = false;
        }

        if (playerState.broken)
            playerState.broken = false;

        if (playerState.coverNow)
            playerState.coverNow = false;

        // A smash still running when the player leaves the ground is cancelled with its sound and
        // shake.
        if (playerState.smashNow)
        {
            pfSound.collection.Stop();
            ((ShakePosition)(cameraObj.GetComponent(typeof(ShakePosition)))).shakeDisable();
            playerState.smashNow = false;
        }
    }

    /// <summary>
    /// Writes coin into coinNumberObj digit by digit, with index 0 the ones digit. For example,
    /// coin 305 with four digit objects pads to "0305", giving digits {5,0,3,0}.
    /// </summary>
    public virtual void coinNumber()
    {
        /* 將數字補滿符合節奏物件陣列的長度 */
        string coinText = coin.ToString().PadLeft(coinNumberObj.Length, '0');
        // Each character of the padded text is parsed into its digit, read from the right so index
        // 0 gets the ones digit.
        int[] digits = new int[coinNumberObj.Length];

        /* 把數字丟進陣列裡 */
        for (int count = 0; count < coinNumberObj.Length; count++)
            int.TryParse(string.Empty + coinText[coinNumberObj.Length - 1 - count], out digits[count]);

        /* 利用陣列來判斷物件是否要顯示 */
        for (int count = (coinNumberObj.Length - 1); (count >= 1); count--)
        {
            // The highest non-zero digit at index 1 or above sets the group's x shift to its index
            // times the spacing and turns on entries 1 through that index; for 305 that is entry
            // 2, and entries 2 and 1 light. Entries are only turned on here, and reset turns them
            // off.
            if ((digits[count] > 0))
            {
                int i;
                Vector3 groupPos = coinNumberObjG.transform.localPosition;
                groupPos.x = count * (coinNumberObj[0].transform.localPosition.x - coinNumberObj[1].transform.localPosition.x);
                coinNumberObjG.transform.localPosition = groupPos;

                for (i = count; (i >= 1); i--)
                {
                    coinNumberObj[i].active = true;
                }

                break;
            }
        }

        /* 利用陣列來改變顯示物件的圖片 */
        for (int count = 0; count < coinNumberObj.Length; count++)
        {
            // Each visible digit shows texture[digit] from the TextureSize on coinTextureObj.
            if (coinNumberObj[count].active)
                coinNumberObj[count].renderer.material.mainTexture
                    = ((TextureSize)(coinTextureObj.GetComponent(typeof(TextureSize)))).texture[digits[count]];
        }
    }

    public virtual void playerColor(Color _Color)
    {
        int defCostume;
        playerParts.head.renderer.material.color = _Color;
        playerParts.body.renderer.material.color = _Color;
        playerParts.handL.renderer.material.color = _Color;
        playerParts.handR.renderer.material.color = _Color;
        playerParts.legL.renderer.material.color = _Color;
        playerParts.legR.renderer.material.color = _Color;

        // Runs twice, once for the default head costume and once for the default body costume.
        for (int headBody = 0; headBody < 2; headBody++)
        {
            if (headBody == 0)
                defCostume = defaultHeadCostumeType;
            else
                defCostume = defaultBodyCostumeType;

            for (int i = 0; i < ((Costume_Control)(CostumeScript.GetComponent(typeof(Costume_Control)))).charTexture[defCostume].Part.Length; i++)
            {
                // Null slots in a costume's Part array are skipped.
                if (((Costume_Control)(CostumeScript.GetComponent(typeof(Costume_Control)))).charTexture[defCostume].Part[i] != null)
                {
                    ((Costume_Control)(CostumeScript.GetComponent(typeof(Costume_Control)))).charTexture[defCostume].Part[i].color = _Color;

                    // Costume type 6 on head or body also tints _ReflectColor on the first three
                    // parts of each costume.
                    if (defaultHeadCostumeType == 6 || defaultBodyCostumeType == 6)
                    {
                        if (i < 3)
                        {
                            ((Costume_Control)(CostumeScript.GetComponent(typeof(Costume_Control)))).charTexture[defCostume].Part[i].SetColor("_ReflectColor", _Color);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// The first call after plStart is cleared arms the timer and returns 0; after that it returns
    /// 1 each time the elapsed time passes period times plCount.
    /// </summary>
    public virtual int pulse(float period)
    {
        if (!plStart)
        {
            plStart = true;
            plStartTime = Time.time;
            plCount = 0;
            return 0;
        }

        // With period 1 armed at t, a call at t+0.1 returns 1 (count 1), the next 1 comes after
        // t+1, then after t+2.
        if ((Time.time - plStartTime) > (period * plCount))
        {
            plCount++;
            return 1;
        }

        return 0;
    }

    /// <summary>
    /// Alternates between two values every _flTime seconds, starting at swapNum1 when flCount is 0;
    /// flash(1, 0, 0.2) gives 1, then 0 after 0.2 s, then 1 after 0.4 s.
    /// </summary>
    public virtual int flash(int swapNum1, int swapNum2, float _flTime)
    {
        if (flCount == 0)
        {
            flswap = swapNum1;
            flStartTime = Time.time;
            flCount++;
        }


        // At most one swap per call, and a shrinking _flTime makes swaps come sooner because it is
        // multiplied by the growing flCount.
        if ((Time.time - flStartTime) > (_flTime * flCount))
        {
            flCount++;
            if (flswap == swapNum1)
                flswap = swapNum2;
            else
                flswap = swapNum1;
        }

        return flswap;
    }

    public virtual void cover()
    {
        playerState.cover = true;

        // Each layer is created at the current coverLife index before counting up; coverLifeAdd 2
        // from zero creates indices 0 and 1 and leaves coverLife at 2.
        for (int i = 0; i < coverLifeAdd; i++)
        {
            ((EffLink)(BuffObj.GetComponent(typeof(EffLink)))).createCover(coverLife);
            coverLife++;
        }

        pfSound.cover.Play();
    }

    public virtual void coverDisable()
    {
        // Removes the top layer, index coverLife minus 1, and drops the cover flag when none are
        // left.
        coverLife--;
        ((EffLink)(BuffObj.GetComponent(typeof(EffLink)))).dedtoryCover(coverLife);
        if (coverLife == 0)
            playerState.cover = false;

        pfSound.coverDisable.Play();
    }

    public virtual void therapyBuff()
    {
        if (!pfSound.therapyBuff.isPlaying)
            pfSound.therapyBuff.Play();

        // Refills health to healthMax unless both default costumes are 23.
        if (
            ((Costume_Control)(CostumeScript.GetComponent(typeof(Costume_Control)))).defaultHeadCostumeType != 23
            || ((Costume_Control)(CostumeScript.GetComponent(typeof(Costume_Control)))).defaultBodyCostumeType != 23
        )
        {
            ((HealthControl)(healthBar.GetComponent(typeof(HealthControl)))).health(healthMax, 0);
        }
    }

    public virtual void chaos()
    {
        // Costume pair 15 turns a chaos pickup into a superman change instead.
        if (((Costume_Control)(CostumeScript.GetComponent(typeof(Costume_Control)))).defaultHeadCostumeType == 15
            && ((Costume_Control)(CostumeScript.GetComponent(typeof(Costume_Control)))).defaultBodyCostumeType == 15)
        {
            supermanChange();
        }
        else
        {
            if (!pfSound.chaos.isPlaying)
                pfSound.chaos.Play();

            // Taking the absolute value first keeps repeated calls from flipping the sign back.
            moveDefSpeed = -1 * Mathf.Abs(moveDefSpeed);
            ((EffLink)(BuffObj.GetComponent(typeof(EffLink)))).show(buffId.chaos);
            playerState.chaos = true;
            chaosStartTime = Time.time;
        }
    }

    public virtual void chaosDisable()
    {
        if (playerState.chaos)
        {
            playerState.chaos = false;
            ((EffLink)(BuffObj.GetComponent(typeof(EffLink)))).hide(buffId.chaos);
            flCount = 0;
            moveDefSpeed = Mathf.Abs(moveDefSpeed);
        }
    }

    public virtual void effTimeUp()
    {
        if (!pfSound.effTimeUp.isPlaying)
            pfSound.effTimeUp.Play();

        // Picking up the opposite effect cancels the running one instead of stacking.
        if (playerState.effTimeSlow)
            effTimeSlowDisable();
        else
        {
            ((EffLink)(BuffObj.GetComponent(typeof(EffLink)))).show(buffId.effTimeUp);
            playerState.effTimeUp = true;
            effTimeUpStartTime = Time.time;

            // Rates come from the cached defaults, so repeated pickups double once rather than
            // compounding.
            poisonTime = poisonDefTime * 2;
            getCoinTime = getCoinDefTime * 2;
            therapyTime = therapyDefTime * 2;
        }
    }

    public virtual void effTimeUpDisable()
    {
        if (playerState.effTimeUp)
        {
            playerState.effTimeUp = false;
            ((EffLink)(BuffObj.GetComponent(typeof(EffLink)))).hide(buffId.effTimeUp);
            flCount = 0;

            poisonTime = poisonDefTime;
            getCoinTime = getCoinDefTime;
            therapyTime = therapyDefTime;
        }
    }

    public virtual void effTimeSlow()
    {
        if (!pfSound.effTimeSlow.isPlaying)
            pfSound.effTimeSlow.Play();

        // Same pattern as effTimeUp: cancels effTimeUp if active, else halves the rates from their
        // defaults.
        if (playerState.effTimeUp)
            effTimeUpDisable();
        else
        {
            ((EffLink)(BuffObj.GetComponent(typeof(EffLink)))).show(buffId.effTimeSlow);
            playerState.effTimeSlow = true;
            effTimeSlowStartTime = Time.time;

            poisonTime = poisonDefTime * 0.5f;
            getCoinTime = getCoinDefTime * 0.5f;
            therapyTime = therapyDefTime * 0.5f;
        }
    }

    public virtual void effTimeSlowDisable()
    {
        if (playerState.effTimeSlow)
        {
            playerState.effTimeSlow = false;
            ((EffLink)(BuffObj.GetComponent(typeof(EffLink)))).hide(buffId.effTimeSlow);
            flCount = 0;

            poisonTime = poisonDefTime;
            getCoinTime = getCoinDefTime;
            therapyTime = therapyDefTime;
        }
    }

    public virtual void timeUp()
    {
        if (!pfSound.timeUp.isPlaying)
            pfSound.timeUp.Play();
        ((EffLink)(BuffObj.GetComponent(typeof(EffLink)))).show(buffId.timeUp);
        playerState.timeUp = true;
        // Slows or speeds the game by timeUpValue relative to CameraDown's base scale;
        // timeUpDisable returns to the base scale.
        Time.timeScale = ((CameraDown)(cameraObj.GetComponent(typeof(CameraDown)))).baseTimeScale * timeUpValue;
        timeUpStartTime = Time.time;
    }

    public virtual void timeUpDisable()
    {
        if (playerState.timeUp)
        {
            playerState.timeUp = false;
            ((EffLink)(BuffObj.GetComponent(typeof(EffLink)))).hide(buffId.timeUp);
            flCount = 0;
            Time.timeScale = ((CameraDown)(cameraObj.GetComponent(typeof(CameraDown)))).baseTimeScale;
        }
    }

    public virtual void superman()
    {
        // The sound starts only on entry, but each call restarts the timer and counts one more in
        // CameraDown.supTimes.
        if (!pfSound.superman.isPlaying && !playerState.superman)
            pfSound.superman.Play();

        headCostumeType = superManNumber;
        bodyCostumeType = superManNumber;
        ((CameraDown)(cameraObj.GetComponent(typeof(CameraDown)))).supTimes = ((CameraDown)(cameraObj.GetComponent(typeof(CameraDown)))).supTimes + 1;
        supermanStartTime = Time.time;
        playerState.superman = true;

        if (playerState.startSupermanDown)
            playerState.startSupermanDown = false;
    }

    public virtual void supermanDisable()
    {
        if (playerState.superman)
        {
            headCostumeType = defaultHeadCostumeType;
            bodyCostumeType = defaultBodyCostumeType;
            // superDownReset reads superDown and must run before the flags change, restoring the
            // camera's fall speed.
            superDownReset();
            playerState.superman = false;
            flCount = 0;
            ((ShakePosition)(cameraObj.GetComponent(typeof(ShakePosition)))).shakeDisable();
            ((ParticleOff)(fireParticle.GetComponent(typeof(ParticleOff)))).visible(false);
            pfSound.superDown.Stop();
            supermanEndTime = supermanDefEndTime;

            if (playerState.startSupermanDown)
                playerState.startSupermanDown = false;
        }
    }

    public virtual void supermanChange()
    {
        // Already in superman, the pickup just restarts its timer; otherwise the slowed
        // transformation starts.
        if (playerState.superman)
        {
            superman();
        }
        else
        {
            // Hits apply zero while transforming; supermanChangeDisable restores damege from
            // damegeTemp.
            damege = 0;

            if (!pfSound.supermanChange.isPlaying && !playerState.superman)
                pfSound.supermanChange.Play();

            supermanChangeStartTime = Time.time;
            playerState.supermanChange = true;

            supermanChangeHalo.active = true;
            ((Light)(supermanChangeHalo.GetComponent(typeof(Light)))).range = 0;
        }
    }

    public virtual void supermanChangeDisable()
    {
        pfSound.supermanChange.Stop();
        supermanChangeHalo.active = false;
        supermanChangeParticle.active = false;
        playerState.supermanChange = false;
        // Resets the flash period so the next transformation starts slow again.
        supermanChangeFlashTimeTemp = supermanChangeFlashTime;
        Time.timeScale = ((CameraDown)(cameraObj.GetComponent(typeof(CameraDown)))).baseTimeScale;
        flCount = 0;
        damege = damegeTemp;
    }

    public virtual void coinBuff()
    {
        if (!pfSound.coin.isPlaying)
            pfSound.coin.Play();

        ((EffLink)(BuffObj.GetComponent(typeof(EffLink)))).show(buffId.coin);
        playerState.coinBuff = true;
        ((CameraDown)(cameraObj.GetComponent(typeof(CameraDown)))).changePlatformType(3);
        coinStartTime = Time.time;
    }

    public virtual void coinBuffDisable()
    {
        if (playerState.coinBuff)
        {
            playerState.coinBuff = false;
            ((EffLink)(BuffObj.GetComponent(typeof(EffLink)))).hide(buffId.coin);
            flCount = 0;
        }
    }

    public virtual void poison()
    {
        // Shielded players ignore poison, and both default costumes at 2 make the player immune.
        if (!playerState.cover)
        {
            if (
                ((Costume_Control)(CostumeScript.GetComponent(typeof(Costume_Control)))).defaultHeadCostumeType != 2
                || ((Costume_Control)(CostumeScript.GetComponent(typeof(Costume_Control)))).defaultBodyCostumeType != 2
            )
            {
                // Arms pulse on the first contact; later calls compare the elapsed time with
                // poisonTime.
                pulse(poisonTime);

                // One immediate tick when the sound is idle; further ticks wait for the clip to
                // finish.
                if (!pfSound.poison.isPlaying)
                {
                    ((HealthControl)(healthBar.GetComponent(typeof(HealthControl)))).shake();
                    ((HealthControl)(healthBar.GetComponent(typeof(HealthControl)))).health(-1, 1);
                    pfSound.poison.pitch = (1f * poisonTime);
                    pfSound.poison.Play();
                }


                if (((CameraDown)(cameraObj.GetComponent(typeof(CameraDown)))).stage != 2)
                {
                    playerColor(new Color(0.5F, 0.0F, 1.0F,1.0F));
                    ((HealthControl)(healthBar.GetComponent(typeof(HealthControl)))).textChange(1);
                }
                else
                {
                    playerColor(new Color(0.9765f, 0.914f, 0.4780f,1.0F));
                    ((HealthControl)(healthBar.GetComponent(typeof(HealthControl)))).textChange(2);
                }

                ((EffLink)(BuffObj.GetComponent(typeof(EffLink)))).show(buffId.poison);
                playerState.poison = true;
            }
        }
    }

    public virtual void poisonBuff()
    {
        playerState.poisonBuff = true;
        poisonStartTime = Time.time;
    }

    public virtual void poisonBuffDisable()
    {
        if (playerState.poisonBuff || playerState.poison)
        {
            pfSound.poison.Stop();
            playerState.poisonBuff = false;
            playerState.poison = false;
            ((EffLink)(BuffObj.GetComponent(typeof(EffLink)))).hide(buffId.poison);
            playerColor(Color.white);
            ((HealthControl)(healthBar.GetComponent(typeof(HealthControl)))).textChange(0);
            flCount = 0;
            plStart = false;
        }
    }

    public virtual void jump()
    {
        if (!pfSound.jump.isPlaying)
            pfSound.jump.Play();

        animation.CrossFade("jump", 0.2F, PlayMode.StopAll);

        // No jump within 10 units of the top of the view; in the air only half the force is
        // applied.
        if (transform.position.y <= upperLimit - 10)
        {
            if (!isGrounded)
                rigidbody.AddForce(new Vector3(0, jumpForce / 2, 0));
            else
                rigidbody.AddForce(new Vector3(0, jumpForce, 0));
        }

        touch = false;
    }

    public virtual void coinAddition(float Multiple)
    {
        // Adds the distance bonus, then scales with truncation: defAddCoin 1, fallDistance 250,
        // coinAddDis 100 gives 1 + 3 = 4, and a Multiple of 0.5 makes 2.
        addCoin = (int)(defAddCoin + (Mathf.Ceil((float)((CameraDown)(cameraObj.GetComponent(typeof(CameraDown)))).fallDistance / coinAddDis)));
        addCoin = (int)(addCoin * Multiple);
        coin = coin + addCoin;
        ((CameraDown)(cameraObj.GetComponent(typeof(CameraDown)))).allCoin = ((CameraDown)(cameraObj.GetComponent(typeof(CameraDown)))).allCoin + addCoin;
        coinNumber();

    }

    public virtual void getCoin()
    {
        // Pickups are counted only while the coin sound is idle, at most one per clip; getCoinTime
        // raises the pitch, which shortens the clip.
        if (!pfSound.coin.isPlaying)
        {
            coinAddition(addCoinMultiple);
            pfSound.coin.pitch = (1f * getCoinTime);
            pfSound.coin.Play();
        }

        playerState.coin = true;
    }

    public virtual void therapy()
    {
        // Healing is gated the same way by the therapy sound.
        if (!pfSound.therapy.isPlaying)
        {
            ((HealthControl)(healthBar.GetComponent(typeof(HealthControl)))).health(1, 1);
            pfSound.therapy.pitch = (1f * therapyTime);
            pfSound.therapy.Play();
        }

        playerState.therapy = true;
        playerColor(Color.white);
    }

    public virtual void handAttack()
    {
        // One hit per contact: handAttack stays set until inAirStateOff clears it, and superman
        // ignores the hit.
        if (!playerState.superman && !playerState.handAttack)
        {
            // A shield layer absorbs the hit instead of health.
            if (playerState.cover)
            {
                coverDisable();
                playerState.handAttack = true;
            }
            else
            {
                playerState.handAttack = true;
                bool useProtect = false;
                // Costume pairs 9 and 12 block this hit after it is marked.
                if (
                    ((Costume_Control)(CostumeScript.GetComponent(typeof(Costume_Control)))).defaultHeadCostumeType == 9
                    && ((Costume_Control)(CostumeScript.GetComponent(typeof(Costume_Control)))).defaultBodyCostumeType == 9
                )
                {
                    useProtect = true;
                }

                if (
                    ((Costume_Control)(CostumeScript.GetComponent(typeof(Costume_Control)))).defaultHeadCostumeType == 12
                    && ((Costume_Control)(CostumeScript.GetComponent(typeof(Costume_Control)))).defaultBodyCostumeType == 12
                )
                {
                    useProtect = true;
                }

                if (!useProtect)
                {
                    pfSound.hurt.Play();
                    ((HealthControl)(healthBar.GetComponent(typeof(HealthControl)))).shake();
                    ((HealthControl)(healthBar.GetComponent(typeof(HealthControl)))).health(damege, 1);
                    if (!playerState.poison && !playerState.poisonBuff)
                        playerColor(Color.red);
                }
            }
        }
    }

    public virtual void beanAttack()
    {
        // Unlike handAttack there is no per-contact guard; each call can hit.
        if (!playerState.superman)
        {
            if (playerState.cover)
            {
                coverDisable();
            }
            else
            {
                bool useProtect = false;
                if (
                    ((Costume_Control)(CostumeScript.GetComponent(typeof(Costume_Control)))).defaultHeadCostumeType == 9
                    && ((Costume_Control)(CostumeScript.GetComponent(typeof(Costume_Control)))).defaultBodyCostumeType == 9
                )
                {
                    useProtect = true;
                }

                // Costume pairs 9 and 11 block bean hits.
                if (
                    ((Costume_Control)(CostumeScript.GetComponent(typeof(Costume_Control)))).defaultHeadCostumeType == 11
                    && ((Costume_Control)(CostumeScript.GetComponent(typeof(Costume_Control)))).defaultBodyCostumeType == 11
                )
                {
                    useProtect = true;
                }

                if (!useProtect)
                {
                    pfSound.hitPlayer.Play();
                    ((HealthControl)(healthBar.GetComponent(typeof(HealthControl)))).shake();
                    ((HealthControl)(healthBar.GetComponent(typeof(HealthControl)))).health(damege, 1);
                    if (!playerState.poison && !playerState.poisonBuff)
                        playerColor(Color.red);
                }
            }
        }
    }

    public virtual void rankAttack()
    {
        if (!playerState.superman)
        {
            if (playerState.cover)
            {
                coverDisable();
            }
            else
            {
                bool useProtect = false;
                if (
                    ((Costume_Control)(CostumeScript.GetComponent(typeof(Costume_Control)))).defaultHeadCostumeType == 9
                    && ((Costume_Control)(CostumeScript.GetComponent(typeof(Costume_Control)))).defaultBodyCostumeType == 9
                )
                {
                    useProtect = true;
                }

                // Costume pairs 9 and 4 block this hit; a smash in progress is cancelled either
                // way.
                if (
                    ((Costume_Control)(CostumeScript.GetComponent(typeof(Costume_Control)))).defaultHeadCostumeType == 4
                    && ((Costume_Control)(CostumeScript.GetComponent(typeof(Costume_Control)))).defaultBodyCostumeType == 4
                )
                {
                    useProtect = true;
                }

                if (!useProtect)
                {
                    pfSound.hitPlayer.Play();
                    ((HealthControl)(healthBar.GetComponent(typeof(HealthControl)))).shake();
                    ((HealthControl)(healthBar.GetComponent(typeof(HealthControl)))).health(damege, 1);
                    if (!playerState.poison && !playerState.poisonBuff) playerColor(Color.red);
                }
            }

            if (playerState.smashNow)
            {
                pfSound.collection.Stop();
                ((ShakePosition)(cameraObj.GetComponent(typeof(ShakePosition)))).shakeDisable();
                playerState.smashNow = false;
            }
        }

    }

    public virtual void ballAttack()
    {
        print("ballAttack");
        if (!playerState.superman)
        {
            if (playerState.cover)
            {
                coverDisable();
            }
            else
            {
                bool useProtect = false;
                if (
                    ((Costume_Control)(CostumeScript.GetComponent(typeof(Costume_Control)))).defaultHeadCostumeType == 9
                    && ((Costume_Control)(CostumeScript.GetComponent(typeof(Costume_Control)))).defaultBodyCostumeType == 9
                )
                {
                    useProtect = true;
                }

                // Costume pairs 9 and 4 block ball hits.
                if (
                    ((Costume_Control)(CostumeScript.GetComponent(typeof(Costume_Control)))).defaultHeadCostumeType == 4
                    && ((Costume_Control)(CostumeScript.GetComponent(typeof(Costume_Control)))).defaultBodyCostumeType == 4
                )
                {
                    useProtect = true;
                }

                if (!useProtect)
                {
                    pfSound.hitPlayer.Play();
                    ((HealthControl)(healthBar.GetComponent(typeof(HealthControl)))).shake();
                    ((HealthControl)(healthBar.GetComponent(typeof(HealthControl)))).health(damege, 1);
                    if (!playerState.poison && !playerState.poisonBuff)
                        playerColor(Color.red);
                }
            }
        }

    }

    public virtual void inWater()
    {
        // The splash sound plays once per water contact until inAirStateOff clears the flag.
        if (!playerState.inWater)
        {
            pfSound.inWater.Play();
            playerState.inWater = true;
        }
    }

    public virtual void thorn()
    {
        if (!playerState.thorn)
        {
            if (playerState.cover)
            {
                coverDisable();
                playerState.thorn = true;
            }
            else
            {
                playerState.thorn = true;

                // Damage is skipped only when both default costumes are 9.
                if (
                    ((Costume_Control)(CostumeScript.GetComponent(typeof(Costume_Control)))).defaultHeadCostumeType != 9
                    || ((Costume_Control)(CostumeScript.GetComponent(typeof(Costume_Control)))).defaultBodyCostumeType != 9
                )
                {
                    pfSound.thorn.Play();
                    ((HealthControl)(healthBar.GetComponent(typeof(HealthControl)))).shake();

                    ((HealthControl)(healthBar.GetComponent(typeof(HealthControl)))).health(damege, 1);
                    if (!playerState.poison && !playerState.poisonBuff)
                        playerColor(Color.red);
                }
            }
        }
    }

    /// <summary>
    /// Hit for touching the top of the view, once per pass through outScreen, then the platform
    /// being stood on is broken and the player is made airborne.
    /// </summary>
    public virtual void outSnHeigh()
    {
        if (!playerState.outScreen)
        {
            if (playerState.cover)
            {
                coverDisable();
                playerState.outScreen = true;
            }
            else
            {
                playerState.outScreen = true;
                // Like thorn, only the costume 9 pair avoids damage; the health text is reset when
                // the red tint is used.
                if (
                    ((Costume_Control)(CostumeScript.GetComponent(typeof(Costume_Control)))).defaultHeadCostumeType != 9
                    || ((Costume_Control)(CostumeScript.GetComponent(typeof(Costume_Control)))).defaultBodyCostumeType != 9
                )
                {
                    if (!pfSound.hurt.isPlaying) pfSound.hurt.Play();

                    ((HealthControl)(healthBar.GetComponent(typeof(HealthControl)))).shake();
                    ((HealthControl)(healthBar.GetComponent(typeof(HealthControl)))).health(damege, 1);

                    if (!playerState.poison && !playerState.poisonBuff)
                    {
                        playerColor(Color.red);
                        ((HealthControl)(healthBar.GetComponent(typeof(HealthControl)))).textChange(0);
                    }
                }
            }
        }
        
        try
        {
            if (!((PlatformControl)colObjParent.GetComponent(typeof(PlatformControl))).brokened)
            {
                ((PlatformControl)colObjParent.GetComponent(typeof(PlatformControl))).broken();
                colObjParent = null;
            }
        }
        catch (Exception e) {}

        inAirStateOff();
        isGrounded = false;
    }

    public virtual void MakeKinematic(bool onOff)
    {
        // onOff true hands the body to the ragdoll bones, with physics on and colliders enabled,
        // and makes the main rigidbody kinematic with its foot and body colliders off; false
        // reverses all of it.
        for (int i = 0; i < rigids.Length; i++)
        {
            ((Rigidbody)(rigids[i].GetComponent(typeof(Rigidbody)))).isKinematic = !onOff;
            ((Collider)(rigids[i].GetComponent(typeof(Collider)))).enabled = onOff;
        }

        ((Collider)(rigFoot.GetComponent(typeof(Collider)))).enabled = !onOff;
        ((Collider)(rigBody.GetComponent(typeof(Collider)))).enabled = !onOff;
        ((Rigidbody)(GetComponent(typeof(Rigidbody)))).isKinematic = onOff;

        // Leaving ragdoll mode snaps depth back to 0.
        if (!onOff)
        {
            Vector3 localPosition = transform.localPosition;
            localPosition.z = 0;
            transform.localPosition = localPosition;
        }
    }

    public virtual void superDownReset()
    {
        // After a dive, a fall faster than supermanNorFallSpeed is stopped so the player does not
        // keep the dive speed.
        if (superDown)
        {
            if (!(rigidbody.velocity.y >= supermanNorFallSpeed))
            {
                Vector3 velocity = rigidbody.velocity;
                velocity.y = 0;
                rigidbody.velocity = velocity;
            }
        }

        ((CameraDown)(cameraObj.GetComponent(typeof(CameraDown)))).fallSpeed = ((CameraDown)(cameraObj.GetComponent(typeof(CameraDown)))).fallSpeedTemp;
        superDown = false;
    }

    /// <summary>
    /// The camera falls at the player's current downward speed.
    /// </summary>
    public virtual void superDownAct()
    {
        ((CameraDown)(cameraObj.GetComponent(typeof(CameraDown)))).fallSpeed = -rigidbody.velocity.y;
    }

    public virtual void supermanAct()
    {
        bool reset = false;
        // Dive lasts until warningTime seconds before the end; the warning window then plays the
        // slower non-dive branch.
        if (Time.time - supermanStartTime <= supermanEndTime - warningTime)
            superDown = true;
        else
            superDown = false;

        if (superDown)
        {
            // Only a fall faster than 15 units a second flips playerG upside down and starts the
            // dive sound.
            if (rigidbody.velocity.y < -15)
            {
                {
                    Vector3 angles = playerG.transform.localEulerAngles;
                    angles.x = 0;
                    playerG.transform.localEulerAngles = angles;
                }
                {
                    Vector3 angles = playerG.transform.localEulerAngles;
                    angles.y = 0;
                    playerG.transform.localEulerAngles = angles;
                }
                {
                    Vector3 angles = playerG.transform.eulerAngles;
                    angles.z = -180F;
                    playerG.transform.eulerAngles = angles;
                }
                if (!pfSound.superDown.isPlaying) pfSound.superDown.Play();
            }
            isGrounded = false;

            // Every platform hit during the dive is broken and pays coins at half the multiple.
            try
            {
                if (!((PlatformControl)colObjParent.GetComponent(typeof(PlatformControl))).brokened)
                {
                    coinAddition((addCoinMultiple * 0.5f));
                    ((PlatformControl)colObjParent.GetComponent(typeof(PlatformControl))).broken();
                    colObjParent = null;
                }
            }
            catch (Exception e) {}
        }

        if (((CharacterControl)(GetComponent(typeof(CharacterControl)))).playerState.superman)
        {
            if (superDown)
            {
                // Fraction of the time left: end 10 s, elapsed 4 s gives 0.6. The target, camera y
                // plus viewportHeigh times supermanDisPos minus 0.9 times 0.6, climbs as the buff
                // runs out.
                float moveDown = (supermanEndTime - (Time.time - supermanStartTime)) / supermanEndTime;
                pfSound.superDown.pitch = UnityEngine.Random.Range(1.2f, 1.5f);
                Vector3 position = transform.position;
                position.y = Mathf.Lerp(
                    transform.position.y,
                    cameraObj.transform.position.y + viewportHeigh * (supermanDisPos - (0.9f * moveDown)),
                    Time.deltaTime * 10F
                );
                transform.position = position;

                ((ShakePosition)(cameraObj.GetComponent(typeof(ShakePosition)))).callShake(1f);

                Vector3 velocity = rigidbody.velocity;
                velocity.y = superDownMaxSpeed;
                rigidbody.velocity = velocity;
                superDownAct();
                ((CharacterControl)(GetComponent(typeof(CharacterControl)))).isGrounded = false;

                // Fire shows only while the forced velocity is below -20, so it depends on
                // superDownMaxSpeed.
                if (!(rigidbody.velocity.y >= -20))
                    ((ParticleOff)(fireParticle.GetComponent(typeof(ParticleOff)))).reset();
                else
                    ((ParticleOff)(fireParticle.GetComponent(typeof(ParticleOff)))).visible(false);
            }
            else
            {
                // In the warning window the dive effects stop and the camera returns to its normal
                // fall speed.
                pfSound.superDown.Stop();
                ((ShakePosition)(cameraObj.GetComponent(typeof(ShakePosition)))).shakeDisable();
                ((ParticleOff)(fireParticle.GetComponent(typeof(ParticleOff)))).visible(false);
                if (reset)
                {
                    Vector3 velocity = rigidbody.velocity;
                    velocity.y = 0;
                    rigidbody.velocity = velocity;
                    superDownSpeedTemp = 0;
                    ((CameraDown)(cameraObj.GetComponent(typeof(CameraDown)))).fallSpeed = ((CameraDown)(cameraObj.GetComponent(typeof(CameraDown)))).fallSpeedTemp;
                }
                else
                    ((CameraDown)(cameraObj.GetComponent(typeof(CameraDown)))).fallSpeed = ((CameraDown)(cameraObj.GetComponent(typeof(CameraDown)))).fallSpeedTemp;
            }
        }
    }

    public virtual void fakeDead()
    {
        // Fake death ragdolls the body on a timer; buffEndWarning ends it through fakeDeadDisable.
        fakeDeadStartTime = Time.time;
        playerState.fakeDead = true;
        ragdoll = true;
        MakeKinematic(true);
    }

    public virtual void fakeDeadDisable()
    {
        // The ragdoll moved without the root, so the root jumps to the leg before physics switches
        // back.
        transform.position = playerLeg.transform.position;
        playerState.fakeDead = false;
        ragdoll = false;
        MakeKinematic(false);
        playerState.deadOutScreen = false;

        // Pairs 20 and 21 revive through the rising return, and pair 3 through a superman change.
        if (
            ((Costume_Control)(CostumeScript.GetComponent(typeof(Costume_Control)))).defaultHeadCostumeType == 20
            && ((Costume_Control)(CostumeScript.GetComponent(typeof(Costume_Control)))).defaultBodyCostumeType == 20
        )
        {
            deadReturnAct();
        }

        if (
            ((Costume_Control)(CostumeScript.GetComponent(typeof(Costume_Control)))).defaultHeadCostumeType == 21
            && ((Costume_Control)(CostumeScript.GetComponent(typeof(Costume_Control)))).defaultBodyCostumeType == 21
        )
        {
            deadReturnAct();
        }

        if (
            ((Costume_Control)(CostumeScript.GetComponent(typeof(Costume_Control)))).defaultHeadCostumeType == 3
            && ((Costume_Control)(CostumeScript.GetComponent(typeof(Costume_Control)))).defaultBodyCostumeType == 3
        )
        {
            supermanChange();
        }
    }

    public virtual void deadReturnAct()
    {
        deadReturnParticle.Play();

        // The sound is skipped if superman is already active.
        if (!pfSound.supermanChange.isPlaying && !playerState.superman)
            pfSound.supermanChange.Play();

        playerState.deadReturn = true;
        deadReturnStartTime = Time.time;
        DeadReturnHalo.active = true;
        ((Light)(DeadReturnHalo.GetComponent(typeof(Light)))).range = 0;
        // Tilted pose for the rise; damege 0 makes hits harmless until deadReturnDisable.
        transform.localEulerAngles = new Vector3(-145, 180, 0);

        damege = 0;
    }

    public virtual void deadReturnDisable()
    {
        deadReturnTimeCount = 0;
        deadReturnParticle.Stop();
        playerState.deadReturn = false;
        pfSound.supermanChange.Stop();
        DeadReturnHalo.active = false;
        Time.timeScale = ((CameraDown)(cameraObj.GetComponent(typeof(CameraDown)))).baseTimeScale;
        damege = damegeTemp;
        ((HealthControl)(healthBar.GetComponent(typeof(HealthControl)))).health(healthMax, 0);
    }

    public virtual void deadCheck()
    {
        bool toLive = false;
        // Rabbit revival needs the out-of-screen death; samurai and devil revive from any death,
        // and devil first restores a health point.
        if (
            ((Costume_Control)(CostumeScript.GetComponent(typeof(Costume_Control)))).defaultHeadCostumeType == 20
            && ((Costume_Control)(CostumeScript.GetComponent(typeof(Costume_Control)))).defaultBodyCostumeType == 20
            && playerState.deadOutScreen && rabbitLife > 0
        )
        {
            fakeDead();
            rabbitLife--;
            toLive = true;
        }

        if (
            ((Costume_Control)(CostumeScript.GetComponent(typeof(Costume_Control)))).defaultHeadCostumeType == 21
            && ((Costume_Control)(CostumeScript.GetComponent(typeof(Costume_Control)))).defaultBodyCostumeType == 21
            && samuraiLife > 0
        )
        {
            fakeDead();
            samuraiLife--;
            toLive = true;
        }

        if (
            ((Costume_Control)(CostumeScript.GetComponent(typeof(Costume_Control)))).defaultHeadCostumeType == 3
            && ((Costume_Control)(CostumeScript.GetComponent(typeof(Costume_Control)))).defaultBodyCostumeType == 3
            && devilLife > 0
        )
        {
            ((HealthControl)(healthBar.GetComponent(typeof(HealthControl)))).health(1, 1);
            fakeDead();
            devilLife--;
            toLive = true;
        }

        // Without a revival the run ends; with one the red death tint is cleared.
        if (!toLive)
            dead();
        else
            playerColor(Color.white);
    }

    public virtual void dead()
    {
        playerState.dead = true;
        // The death sound plays only when the player has fallen below the bottom threshold.
        if (!pfSound.dead.isPlaying)
        {
            if (!(transform.position.y >= lowerLimit - playerHeight))
                pfSound.dead.Play();
        }

        if (!pfSound.noBlood.isPlaying)
        {
            pfSound.noBlood.pitch = UnityEngine.Random.Range(1f, 2f);
            pfSound.noBlood.Play();
        }

        pfSound.therapy.Stop();
        pfSound.broken.Stop();
        pfSound.jump.Stop();
        pfSound.coin.Stop();
        ((CameraDown)(cameraObj.GetComponent(typeof(CameraDown)))).fallSpeed = 0;
        ((CameraDown)(cameraObj.GetComponent(typeof(CameraDown)))).start = false;
        MakeKinematic(true);

        ReadWriteFile.saveScore(coin, "Coin");
        ((EffLink)(BuffObj.GetComponent(typeof(EffLink)))).reset();
        ((AudioVolume)(sound.GetComponent(typeof(AudioVolume)))).music.audio.Stop();
        
        // Saves the larger of the landing distance and the camera's distance.
        if (playerFallDis >= ((CameraDown)(cameraObj.GetComponent(typeof(CameraDown)))).fallDistance)
        {
            ReadWriteFile.saveScore(playerFallDis, "Distance");
            ((CameraDown)(cameraObj.GetComponent(typeof(CameraDown)))).updataData(coin, playerFallDis);
        }
        else
        {
            ReadWriteFile.saveScore(((CameraDown)(cameraObj.GetComponent(typeof(CameraDown)))).fallDistance, "Distance");
            ((CameraDown)(cameraObj.GetComponent(typeof(CameraDown)))).updataData(coin, ((CameraDown)(cameraObj.GetComponent(typeof(CameraDown)))).fallDistance);
        }
        
        // Buff cleanup here happens only for out-of-screen deaths.
        if (playerState.deadOutScreen)
        {
            poisonBuffDisable();
            coinBuffDisable();
            timeUpDisable();
            chaosDisable();
        }
        
        ((CameraDown)(cameraObj.GetComponent(typeof(CameraDown)))).dead();
        deadCount++;
    }

    /// <summary>
    /// Ends every effect that has a disable method reaching Time.timeScale, health or costume; each
    /// checks its own flag except deadReturnDisable and supermanChangeDisable, which always run.
    /// </summary>
    public virtual void disableEff()
    {
        poisonBuffDisable();
        coinBuffDisable();
        supermanDisable();
        timeUpDisable();
        chaosDisable();
        deadReturnDisable();
        supermanChangeDisable();
    }

    public virtual void getDefCostume()
    {
        defaultHeadCostumeType = ((Costume_Control)(CostumeScript.GetComponent(typeof(Costume_Control)))).defaultHeadCostumeType;
        defaultBodyCostumeType = ((Costume_Control)(CostumeScript.GetComponent(typeof(Costume_Control)))).defaultBodyCostumeType;
        headCostumeType = defaultHeadCostumeType;
        bodyCostumeType = defaultBodyCostumeType;
        ((Costume_Control)(CostumeScript.GetComponent(typeof(Costume_Control)))).costumeChange(headCostumeType, bodyCostumeType);
    }

    public virtual void breakPlatform()
    {
        try
        {
            // A platform is broken only once; broken then forces the airborne branch in PlayerAnim
            // until inAirStateOff clears it.
            if ((colObjParent != null) && !((PlatformControl)colObjParent.GetComponent(typeof(PlatformControl))).brokened)
            {
                isGrounded = false;
                ((PlatformControl)colObjParent.GetComponent(typeof(PlatformControl))).bombParticle = true;
                ((PlatformControl)colObjParent.GetComponent(typeof(PlatformControl))).broken();
                playerState.broken = true;
                pfSound.collection.Stop();
                breakParticleCount = 0;
            }
        }
        catch (Exception e) {}
    }

    public virtual void smashPlatform()
    {
        // The first call starts a smash and Update finishes it; a second call after the Smash clip
        // ends breaks the platform at once.
        if (!animation.IsPlaying("Smash"))
        {
            if (!playerState.smashNow)
            {
                breakStartTime = Time.time;
                handParticle.Play();
                pfSound.collection.Play();
                animation.CrossFade("Smash", 0.2F, PlayMode.StopAll);
                moveSlider = 0;
                Vector3 velocity = rigidbody.velocity;
                velocity.x = 0;
                rigidbody.velocity = velocity;
                playerState.smashNow = true;
            }
            else
                breakPlatform();
        }
    }

    public virtual void reset()
    {
        // The viewport is read first because the start height below depends on it.
        viewportLD = cameraObj.ViewportToWorldPoint(new Vector3(0, 0, cameraObj.nearClipPlane));
        viewportRU = cameraObj.ViewportToWorldPoint(new Vector3(1, 1, cameraObj.nearClipPlane));

        viewportHeigh = viewportRU.y - viewportLD.y;
        viewportWeigh = viewportRU.x - viewportLD.x;

        upperLimit = viewportRU.y; /* 可視範圍上方 */
        lowerLimit = viewportLD.y; /* 可視範圍下方 */

        ((HealthControl)healthBar.GetComponent(typeof(HealthControl))).textChange(0);
        // Back to physics-driven movement before the position and velocity are set.
        MakeKinematic(false);
        ragdoll = false;
        coin = 0;
        int i;
        // Digits past the ones digit are hidden before coinNumber redraws zero.
        for (i = 1; i < coinNumberObj.Length; i++)
            coinNumberObj[i].active = false;
        coinNumber();
        addCoin = defAddCoin;
        playerFallDis = 0;
        active = true;
        getDefCostume();
        isGrounded = false;
        slowSpeed = 1;

        Vector3 position = transform.position;
        // Starts 2% of the view height above the top: a view from 0 to 10 puts the player at 10.2.
        position.y = upperLimit + ((upperLimit - lowerLimit) * 0.02f);
        transform.position = position;

        rigidbody.velocity = new Vector3(0, 0, 0);
        Vector3 angles = transform.eulerAngles;
        angles.y = 180;
        transform.eulerAngles = angles;
        score = 0;
        plStart = false;
        platformEff = 0;
        flCount = 0;
        GroundedCount = 0;
        playerColor(Color.white);
        clothReset = false;
        // Effects are ended before the three rates and icons are restored, so the disable methods
        // do not overwrite them.
        disableEff();

        poisonTime = poisonDefTime;
        getCoinTime = getCoinDefTime;
        therapyTime = therapyDefTime;
        ((EffLink)(BuffObj.GetComponent(typeof(EffLink)))).reset();
        superDownReset();

        collideHead.active = true;
        ((AudioVolume)(sound.GetComponent(typeof(AudioVolume)))).music.audio.Play();
        moveDefSpeed = Mathf.Abs(moveDefSpeed);
        damege = damegeTemp;
        siwmerMaxFallSpeed = siwmerDefMaxFallSpeed;

        coverLife = 0;
        devilLife = devilDefLife;
        rabbitLife = rabbitDefLife;
        samuraiLife = samuraiDefLife;
        // resetPlayerState runs after disableEff, and the costume 17 dive flag is set after it.
        resetPlayerState();
        isGrounded = false;
        playerState.sideCollide = false;
        colObjParent = null;
        breakParticleCount = 0;
        handParticle.Clear();

        // Destroys the bursts spawned by smashes during the last run.
        if (delObj.length > 0)
        {
            foreach (GameObject o in delObj)
            {
                Destroy(o);
            }

            delObj = new UnityScript.Lang.Array();
        }

        if (((Costume_Control)(CostumeScript.GetComponent(typeof(Costume_Control)))).defaultHeadCostumeType == 17
            && ((Costume_Control)(CostumeScript.GetComponent(typeof(Costume_Control)))).defaultBodyCostumeType == 17)
            playerState.startSupermanDown = true;

        stopAllSound();
    }

    public virtual void OnCollisionEnter(Collision collision)
    {
        // Each contact stops the body before landing is judged.
        rigidbody.velocity = new Vector3(0, 0, 0);

        if (!ragdoll)
        {
            GameObject colObj = collision.collider.gameObject;

            if (((CameraDown)(cameraObj.GetComponent(typeof(CameraDown)))).start)
            {
                try
                {
                    colObjParent = collision.collider.transform.parent.gameObject;
                    // Reading platformType throws when the parent has no PlatformControl, which
                    // lands in the catch and clears colObjParent.
                    int colObjType = ((PlatformControl)(colObjParent.GetComponent(typeof(PlatformControl)))).platformType;
                }
                catch (Exception e)
                {
                    colObjParent = null;
                }

                pfSound.grounded.Play();
                foreach (ContactPoint contactPoint in collision.contacts)
                {
                    // A normal with y of at least 0.9 is a landing on top: grounded, a trap is
                    // requested and the side flag cleared; anything else is a side hit. The last
                    // contact in the list decides.
                    if (!(contactPoint.normal.y < 0.9f))
                    {
                        isGrounded = true;
                        ((RankTrapControl)(trapControlObj.GetComponent(typeof(RankTrapControl)))).createTrap();
                        collideHead.active = true;
                        playerState.sideCollide = false;
                    }
                    else
                    {
                        playerState.sideCollide = true;
                        isGrounded = false;
                    }
                }

                if (!playerState.dead && isGrounded)
                {
                    // Distance is the absolute local y times distanceResize, floored: y -123.4
                    // with a factor of 1 gives 123.
                    playerFallDis = (int)(Mathf.Floor(Mathf.Abs(transform.localPosition.y * ((CameraDown)(cameraObj.GetComponent(typeof(CameraDown)))).distanceResize)));
                    ((CameraDown)(cameraObj.GetComponent(typeof(CameraDown)))).PlayerFallDistance = playerFallDis;
                    ((CameraDown)(cameraObj.GetComponent(typeof(CameraDown)))).distanceChange();

                    if (colObjParent != null)
                    {
                        if (
                            ((Costume_Control)(CostumeScript.GetComponent(typeof(Costume_Control)))).defaultHeadCostumeType != 23
                            || ((Costume_Control)(CostumeScript.GetComponent(typeof(Costume_Control)))).defaultBodyCostumeType != 23
                        )
                        {
                            // Landing heals by resume unless both costumes are 23, the platform
                            // type is 9 or 7, or the platform was already stepped on.
                            if (((PlatformControl)(colObjParent.GetComponent(typeof(PlatformControl)))).platformType != 9 && ((PlatformControl)(colObjParent.GetComponent(typeof(PlatformControl)))).platformType != 7)
                            {
                                if (!((PlatformControl)(colObjParent.GetComponent(typeof(PlatformControl)))).steped)
                                    ((HealthControl)(healthBar.GetComponent(typeof(HealthControl)))).health(resume, 1);
                            }
                        }
                    }
                }
            }
            else
                isGrounded = true;

            animation.Play("grounded", PlayMode.StopAll);

            Vector3 velocity = rigidbody.velocity;
            velocity.y = 0;
            rigidbody.velocity = velocity;
        }
    }

    public virtual void OnCollisionExit(Collision collision)
    {
        bool isBall = false;
        for (int i = 0; i < ball.Length; i++)
        {
            if (collision.gameObject == ball[i])
            {
                isBall = true;
                break;
            }
        }

        // Leaving a ball or the bean keeps the grounded state; ragdoll contacts do not change it.
        if (collision.gameObject != bean && !isBall)
        {
            if (!ragdoll)
            {
                isGrounded = false;
            }
        }

        // Before the run starts, leaving anything clears the thorn and water flags.
        if (!((CameraDown)(cameraObj.GetComponent(typeof(CameraDown)))).start)
        {
            playerState.thorn = false;
            playerState.inWater = false;
        }

        colObjParent = null;
    }

    public virtual void Main()
    {
    }

}
