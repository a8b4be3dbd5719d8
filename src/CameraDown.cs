using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class CameraDown : MonoBehaviour 
{
	public int[] unlockStageScore;
	[HideInInspector]
	public int stage;
	
	//Game Start Speed
	public float fallSpeed = 0;
	[HideInInspector]
	public float fallSpeedTemp;
	
	//Mountain
	public GameObject m;
	public float mStartPos;
	
	//Platform
	public GameObject platformBase;
	public GameObject[] platform;
	
	[HideInInspector]
	public bool playerDead;
	
	//God_Hand
	public GameObject godHand;
	
	public GameObject boat;
	
	//Bean
	public GameObject bean;
	
	//Tower
	public GameObject tower;
	
	//Tako
	public GameObject tako;
	
	//Vine
	public GameObject vine;
	
	//Coin_TextureObj
	public GameObject coinTextureObj;
	//Distance_TextureObj
	public GameObject disTextureObj;
	//Player
	public GameObject player;
	//Rank_Trap
	public GameObject rankTrap;
	//Health_Bar
	public GameObject healthBar;
	public GameObject fileScript;
	public GameObject ball;
	public GameObject coin;
	public GameObject CostumeScript;
	public GameObject superManCloth;
	//All_Coin_Number_Obj
	//AllcoinNumberG necessary, to changes it transform, when display bigger than 5
	public GameObject allCoinG;
	public GameObject allCoinNumberObjG;
	//Object Array for allCoinNumberdisplay
	public GameObject[] allCoinNumberObj;
	//Dis_Number
	public GameObject disNumberG;
	public GameObject[] disNumber;
	
	//Bonus_Coin
	[HideInInspector]
	public int bonusCoin;
	[HideInInspector]
	public float bonusCoinMup;
	public GameObject bonusCoinNumberObjG;
	public GameObject[] bonusCoinNumberObj;
	
	private Vector3 disNumberStartSize;
	private Vector3 disNumberStartPos;
	public GameObject disNumberTarget;
	public GameObject deadParicle;
	
	//Record_Image
	public GameObject NewRecord;
	
	//Platform_Unlock_Image
	public GameObject unlockStageWin;
	public GameObject unlockStageJB;
	public GameObject unlockStagePt;
	
	//Character_Unlock_Image
	public GameObject[] unlockCharWin;
	
	public GameObject onlineSaveBtm;
	
	//Container
	public GameObject deadMenuG;
	
	public float disNumberMoveSpeed;
	
	//Floor
	public GameObject floor;
	
	[HideInInspector]
	public int PlayerFallDistance;
	[HideInInspector]
	public int fallDistance;
	
	public float distanceResize;

	private bool distanceChangeNow = false;
	private float defaultFallSpeed;
	
	//Camera Size
	[HideInInspector]
	public bool start = false;
	public float startSize;
	public float sizeChangeSpeed;
	
	private float menuSize;
	private float sizeVelocity;
	
	//Floor
	public float floorMoveSpeed;
	
	[HideInInspector]
	public int i = 0;
	
	[HideInInspector]
	public int allCoin;
	
	public float maxFallSpeed;
	public float fallSpeedUp;
	
	public float disChange;
	private float disCount = 0;
	
	private int bestDis;
	private int oldBestDis;
	
	public float baseTimeScale;
	
	[HideInInspector]
	public bool pause = false;
	private float timeScaleTemp;
	
	public float distanceNumberChangeSpeed;
	
	private bool newRecordUpdata = false;
	
	private float distanceChangeStartTime;
	
	private Array delCoinObj;
	
	[HideInInspector]
	public int platformBrokCount;
	
	[HideInInspector]
	public int supTimes;
	
	public GameObject facebookMenu;
	
	//The distance begain that other att show(Fall,jetFire and Fire, presume 10 times count)
	public int otherAttStartDis;
	
	
	//Change the boolean value after dead
	private bool deadComp = false;
	
	//Save dis number for update screen when game restat
	private int nowDeadDis;
	
	
	public GameObject frontCloudG;
	
	public int devilOnlockDis;
	
	public GameObject touchControlObj;
	
	public GameObject tutorialG;
	private bool showTutorial;
	
	/// <summary>
	/// Sets up the platform ring, loads per-stage and overall best distances and the coin total
	/// before any Start runs.
	/// </summary>
	public virtual void Awake() 
	{
		//No sleep timeout
		Screen.sleepTimeout = -1;
		
		//Unlocked stage for leaderBoard
		stage = ReadWriteFile.readFileToInt("Stage_Select");
		// Stages other than 0, 1 and 2 leave bestDis at 0, so any distance counts as a new record.
		switch (stage) 
		{
			case 0 :
				bestDis = ReadWriteFile.readFileToInt("Heave_Best_Distance");
				break;
			
			case 1 :
				bestDis = ReadWriteFile.readFileToInt("JB_Best_Distance");
				break;
			
			case 2 :
				bestDis = ReadWriteFile.readFileToInt("Pirate_Best_Distance");
				break;
		}
		
		// oldBestDis is the best over all three stages, and deadEndPlay compares it against
		// unlockStageScore to show an unlock only once.
		oldBestDis = ReadWriteFile.readFileToInt("Heave_Best_Distance");
		if (oldBestDis < ReadWriteFile.readFileToInt("JB_Best_Distance")) oldBestDis = ReadWriteFile.readFileToInt("JB_Best_Distance");
		if (oldBestDis < ReadWriteFile.readFileToInt("Pirate_Best_Distance")) oldBestDis = ReadWriteFile.readFileToInt("Pirate_Best_Distance");
		
		// Slot 0 must be the scene platform; the loop below fills slots 1 and up with copies and
		// writes over whatever the inspector put there.
		platform[0] = platformBase;
		
		//Create Platform
		for (i = 1; i < platform.Length; i ++) 
		{
			//Instantiate platform prefab
			platform[i] = (GameObject)Object.Instantiate(platformBase, new Vector3(-Screen.width * 3, 0f, 0f), Quaternion.identity);
			//Index the number for this platfrom, and set the name
			platform[i].GetComponent<PlatformControl>().platformNum = i;
			// The copies spawn far off to the left, at minus three screen widths, until
			// PlatformControl places them.
			platform[i].name = ("Platform" + i);
			platform[i].active = true;
			//Set the bef platform
			if (i != 0) platform[i].GetComponent<PlatformControl>().platformBef = platform[i - 1];
    	}
    	// This closes the ring: the first platform points back at the last, so each platform has a
    	// predecessor.
    	platform[0].GetComponent<PlatformControl>().platformBef = platform[platform.Length - 1];
    	
    	//Get default fall speed
		defaultFallSpeed = fallSpeed;
		//Get default camera size
		menuSize = Camera.main.orthographicSize;
		//Count all coin
		allCoin = ReadWriteFile.readFileToInt("AllCoin");
    }
	
	/// <summary>
	/// Runs again only on a scene load; in-game restarts go through reset() instead.
	/// </summary>
	public virtual void Start() 
	{
		//Get start base time scale
		Time.timeScale = baseTimeScale;
		//Get Mountain start position
		mStartPos = m.transform.localPosition.x;
		//Init
		platformBrokCount = 0;
		supTimes = 0;
		//Get start distance number object size and position
		disNumberStartSize = disNumberG.transform.localScale;
		// Keep the start scale and position of the distance number, because deadEndPlay doubles
		// the scale and dead() moves it.
		disNumberStartPos = disNumberG.transform.localPosition;
		
		//Disable all another coin number images
		for (int i = 1; i < allCoinNumberObj.Length; i++) allCoinNumberObj[i].active = false;
		
		//Disable the hole menu
		//The start boolean to check main menu node move to fron the screen
		start = false;
		//The puase boolean to control weather time scale including all game object
		pause = false;
		
		deadMenuG.active = false;
		
		//Fill fall speed with its default value
		fallSpeed = defaultFallSpeed;
		fallSpeedTemp = defaultFallSpeed;
		
		distanceChangeNow = false;
		
		//Disable upload to online save btm
		onlineSaveBtm.active = false;
		
		//Disable unlock image
		NewRecord.active = false;
		(NewRecord.GetComponent(typeof(SizeAnim)) as SizeAnim).always = false;
		unlockStageWin.active = false;
		for (int i = 0; i < unlockCharWin.Length; i++) if (unlockCharWin[i] != null) unlockCharWin[i].active = false;
		deadParicle.active = false;
		
		bonusCoinMup = 1f;
		
		//Init
		if (ReadWriteFile.checkFileExist("playTutorialReaded")) 
		{
			// The tutorial shows unless the flag file holds exactly 1, so a missing or damaged
			// file shows it again.
			if (ReadWriteFile.readFileToInt("playTutorialReaded") != 1) showTutorial = true;
			else showTutorial = false;
		}
		else showTutorial = true;
		
		if (showTutorial) tutorialG.active = true;
		else tutorialG.active = false;
	}
	
	/// <summary>
	/// Each frame this drives the dead-menu animation, the pause toggle, the speed ramp, the camera
	/// descent and restart input.
	/// </summary>
	public virtual void Update() 
	{
		if (playerDead) 
		{
			//Active dead menu
			if (!deadComp) dead();
		}
		else 
		{
			//Game statr trigger
			start = true;
		}
		
		if (Input.GetKeyDown(KeyCode.F1)) 
		{
			// F1 toggles pause by comparing with the base time scale, so any other scale counts as
			// paused.
			if (Time.timeScale == baseTimeScale) gamePause();
			else gamePauseDisable();
		}
		
		//Cotrol falling speed
		if (!pause) 
		{
			if (distanceChangeNow) distanceChange();
			
			// The speed steps up once each time fallDistance passes the next multiple of
			// disChange. With disChange 50 the steps come at 50, 100, 150 and so on.
			if (!(disChange * (disCount + 1) >= fallDistance)) 
			{
				// Speed only rises while below maxFallSpeed, so it can overshoot the cap by at
				// most one fallSpeedUp step.
				if (!(fallSpeed >= maxFallSpeed)) 
				{
					fallSpeedTemp += fallSpeedUp;
					fallSpeed = fallSpeedTemp;
					(player.GetComponent(typeof(CharacterControl)) as CharacterControl).siwmerMaxFallSpeed -= fallSpeedUp * 1.2f;
				}
				disCount++;
				
				// Past otherAttStartDis, each step adds 10 to each hazard's chance, up to 100,
				// which takes ten steps.
				if (fallDistance >= otherAttStartDis) 
				{
					if (godHand != null) if ((godHand.GetComponent(typeof(GodHand)) as GodHand).fallPassble < 100) (godHand.GetComponent(typeof(GodHand)) as GodHand).fallPassble += 10;
					if (boat != null) if ((boat.GetComponent(typeof(Boat)) as Boat).firePassble < 100) 
					{
						// Boat.screenSize runs only on the first step up from 0, before any fire
						// chance is added.
						if ((boat.GetComponent(typeof(Boat)) as Boat).firePassble == 0) (boat.GetComponent(typeof(Boat)) as Boat).screenSize();
						(boat.GetComponent(typeof(Boat)) as Boat).firePassble += 10;
					}
					//If Bean exist
					if (bean != null) 
					{
						if ((bean.GetComponent(typeof(Bean)) as Bean).fallPassble < 100) (bean.GetComponent(typeof(Bean)) as Bean).fallPassble += 10;
					}
				}
			}
			
			//If Enter or Q butten is pressed, return the hole game to default value
			if (Input.GetKeyDown(KeyCode.KeypadEnter) || Input.GetKeyDown(KeyCode.Q)) reset();
			
			//If start, camera szie chang to its begining setting, and
			//platform start, startfromt mountain floor little by little
			if (start) 
			{
				// Eases from the menu zoom to the play zoom; sizeVelocity holds the SmoothDamp
				// velocity between frames.
				Camera.main.orthographicSize = Mathf.SmoothDamp(Camera.main.orthographicSize, startSize, ref sizeVelocity, sizeChangeSpeed);
				
				//Platform
				for (i = 0; i < platform.Length; i ++) 
				{
					// A platform is reset only on its first started frame, so it is not rebuilt
					// every frame.
					if (!(platform[i].GetComponent(typeof(PlatformControl)) as PlatformControl).start) (platform[i].GetComponent(typeof(PlatformControl)) as PlatformControl).reset();
					(platform[i].GetComponent(typeof(PlatformControl)) as PlatformControl).start = true;
				}
				
				//Camera go to platform direction
				Vector3 _camPos = transform.localPosition;
				// The camera falls by fallSpeed scaled by deltaTime, so it stops when the time
				// scale is zero.
				_camPos.y = transform.localPosition.y - fallSpeed * Time.deltaTime;
				transform.localPosition = _camPos;
			}
			
			//If Enter butten is pressed, return the hole game to default value
			if (Input.GetKeyDown(KeyCode.KeypadEnter)) reset();
			
			//Touch to restart when the player is out of range or has no health
			if (start) 
			{
				for (i = 0; i < Input.touchCount; i++) 
				{
					if (Input.GetTouch(i).phase == TouchPhase.Began) 
					{
						// A new touch restarts only when the player is below lowerLimit or the
						// health reads -1.
						if (player.transform.position.y < (player.GetComponent(typeof(CharacterControl)) as CharacterControl).lowerLimit || (healthBar.GetComponent(typeof(HealthControl)) as HealthControl).getHealth() == -1) reset();
					}
				}
			}
		}
		
		// While the tutorial shows, the game is paused again every frame, and only hideTutorial
		// lifts it.
		if (showTutorial) gamePause();
	}
	
	/// <summary>
	/// Dismisses the tutorial and saves 1 so it does not show on later launches.
	/// </summary>
	public virtual void hideTutorial() 
	{
		showTutorial = false;
		tutorialG.active = false;
		gamePauseDisable();
		ReadWriteFile.writeFileInt(1, "playTutorialReaded");
	}
	
	//Give a puase to the hole game
	public virtual void gamePause() 
	{
		// The current scale is stored only when it is not already about zero, so pausing twice
		// keeps the real scale to restore.
		if (Time.timeScale >= 0.01f) timeScaleTemp = Time.timeScale;
		Time.timeScale = 0f;
		pause = true;
	}
	//Stop pause
	public virtual void gamePauseDisable() 
	{
		// Restores the last stored scale, which can be the focus-time scale, not always
		// baseTimeScale.
		Time.timeScale = timeScaleTemp;
		
		pause = false;
	}
	
	/// <summary>
	/// Takes the time scale on a focus change so a later gamePauseDisable brings back the right
	/// speed.
	/// </summary>
	public virtual void OnApplicationFocus(bool focusStatus) 
	{
		//If power the phone off, jjst need to update time scale
		if (Time.timeScale >= 0.01f) timeScaleTemp = Time.timeScale;
	}
	
	//Count and save all coin number
	public virtual void saveAllCoin() 
	{
		ReadWriteFile.writeFileInt(allCoin, "AllCoin");
	}
	
	public virtual void saveScoreOnApp42() 
	{
		// The distance is sent as a string, together with the current stage.
		FBLeaderBoard.GetInstance().SaveScore(string.Empty + nowDeadDis, stage);
	}
	
	/// <summary>
	/// Runs at the end of a run: saves the record and coins, posts the score and checks the
	/// character unlock counters.
	/// </summary>
	public virtual void updataData(int _coin, int _distance) 
	{
		int _charNum;
		
		//Save distance record to the file if it newer than the before record
		//Update all best recond, if new best
		nowDeadDis = _distance;
		// The record is kept per stage; only the file of the current stage is written.
		if (_distance > bestDis) 
		{
			switch (stage) 
			{
				case 0 :
					ReadWriteFile.writeFileInt(_distance, "Heave_Best_Distance");
					break;
				
				case 1 :
					ReadWriteFile.writeFileInt(_distance, "JB_Best_Distance");
					break;
					
				case 2 :
					ReadWriteFile.writeFileInt(_distance, "Pirate_Best_Distance");
					break;
			}
			bestDis = _distance;
			
			//Update facebook shared menu
			facebookMenu.active = true;
			
			newRecordUpdata = true;
		}
		
		// The score is sent only when there is a network and the player is signed in to Facebook,
		// whether or not it is a record.
		if (CheckNetwork.check()) if (FB.IsLoggedIn) FBLeaderBoard.GetInstance().SaveScore(string.Empty + _distance, stage);
		
		// The bonus rounds up: a distance of 37 with a multiplier of 1.5 gives 56 coins.
		bonusCoin = Mathf.CeilToInt(_distance * bonusCoinMup);
		allCoin += bonusCoin;
		ReadWriteFile.writeFileInt(allCoin, "AllCoin");
		
		//Unlock character
		Array _headBuyedArr = ReadWriteFile.readFileArrary("HeadBuyedList");
		Array _bodyBuyedArr = ReadWriteFile.readFileArrary("BodyBuyedList");
		
		//If no this two files, then write files up for future save
		if (_headBuyedArr == null) 
		{
			_headBuyedArr = new Array();
			_headBuyedArr.Add("1");
			_headBuyedArr.Add("1");
			
			for (i = 2; i < 25; i++) 
			{
				_headBuyedArr.Add("0");
			}
		}
		if (_bodyBuyedArr == null) 
		{
			_bodyBuyedArr = new Array();
			_bodyBuyedArr.Add("1");
			_bodyBuyedArr.Add("1");
			for (i = 2; i < 25; i++) 
			{
				_bodyBuyedArr.Add("0");
			}
		}
		
		
		
		// A run of distance 0 adds to a counter, and character 4 unlocks when that counter reaches
		// exactly 30.
		if (_distance == 0) 
		{
			int _zeroDead = ReadWriteFile.readFileToInt("ZeroDead");
			_zeroDead++;
			ReadWriteFile.writeFileInt(_zeroDead, "ZeroDead");
			if (_zeroDead == 30) 
			{
				_charNum = 4;
				_headBuyedArr[_charNum] = "1";
				_bodyBuyedArr[_charNum] = "1";
				ReadWriteFile.writeFile(_headBuyedArr, "HeadBuyedList");
				ReadWriteFile.writeFile(_bodyBuyedArr, "BodyBuyedList");
				unlockCharWin[_charNum].active = true;
				deadParicle.active = true;
			}
		}
		
		int _deadTimes = ReadWriteFile.readFileToInt("DeadCount");
		_deadTimes++;
		ReadWriteFile.writeFileInt(_deadTimes, "DeadCount");
		// This unlock fires only when the count is exactly 100, so it can trigger only once.
		if (_deadTimes == 100) 
		{
			_charNum = 23;
			_headBuyedArr[_charNum] = "1";
			_bodyBuyedArr[_charNum] = "1";
			ReadWriteFile.writeFile(_headBuyedArr, "HeadBuyedList");
			ReadWriteFile.writeFile(_bodyBuyedArr, "BodyBuyedList");
			unlockCharWin[_charNum].active = true;
			deadParicle.active = true;
		}
		
		
		// Character 3 unlocks when all three stage records reach devilOnlockDis, and only if it is
		// not already owned.
		if (ReadWriteFile.readFileToInt("Heave_Best_Distance") >= devilOnlockDis && ReadWriteFile.readFileToInt("JB_Best_Distance") >= devilOnlockDis && ReadWriteFile.readFileToInt("Pirate_Best_Distance") >= devilOnlockDis) 
		{
			_charNum = 3;
			
			if (!"1".Equals(_headBuyedArr[_charNum])) 
			{
				_headBuyedArr[_charNum] = "1";
				_bodyBuyedArr[_charNum] = "1";
				ReadWriteFile.writeFile(_headBuyedArr, "HeadBuyedList");
				ReadWriteFile.writeFile(_bodyBuyedArr, "BodyBuyedList");
				unlockCharWin[_charNum].active = true;
				deadParicle.active = true;
			}
		}
		
		int _brokenTimes = ReadWriteFile.readFileToInt("BrokenCount");
		
		// Broken platforms add up across runs; character 5 unlocks at 100 or more.
		_brokenTimes = _brokenTimes + platformBrokCount;
		ReadWriteFile.writeFileInt(_brokenTimes, "BrokenCount");
		if (_brokenTimes >= 100) 
		{
			_charNum = 5;
			
			if (!"1".Equals(_headBuyedArr[_charNum])) 
			{
				_headBuyedArr[_charNum] = "1";
				_bodyBuyedArr[_charNum] = "1";
				ReadWriteFile.writeFile(_headBuyedArr, "HeadBuyedList");
				ReadWriteFile.writeFile(_bodyBuyedArr, "BodyBuyedList");
				unlockCharWin[_charNum].active = true;
				deadParicle.active = true;
			}
		}
		
		// supTimes counts this run; adding the stored total makes it a lifetime count, and
		// character 24 unlocks at 100.
		supTimes = ReadWriteFile.readFileToInt("Superman_times") + supTimes;
		ReadWriteFile.writeFileInt(supTimes, "Superman_times");
		if (supTimes >= 100) 
		{
			_charNum = 24;
			
			if (!"1".Equals(_headBuyedArr[_charNum])) 
			{
				_headBuyedArr[_charNum] = "1";
				_bodyBuyedArr[_charNum] = "1";
				ReadWriteFile.writeFile(_headBuyedArr, "HeadBuyedList");
				ReadWriteFile.writeFile(_bodyBuyedArr, "BodyBuyedList");
				unlockCharWin[_charNum].active = true;
				deadParicle.active = true;
			}
		}
	}
	
	//Display the number PNGs except 0(0 is the default)
	public virtual void numberDisplay(int _num, GameObject[] obj, GameObject objG) 
	{
		// Padding to obj.Length makes the indexing below work. A number longer than obj.Length
		// keeps its extra leading digits, and the top of the string is read.
		string str = _num.ToString().PadLeft(obj.Length, '0');
		int[] digits = new int[obj.Length];
		
		for (int i = 0; i < obj.Length; i++) 
		{
			int.TryParse(string.Empty + str[obj.Length - 1 - i], out digits[i]);
		}
		
		//Get how many PNG Obj need activate excepted the ten grid
		for (int i = obj.Length - 1; i >= 1; i--) 
		{
			if (digits[i] > 0) 
			{
				Vector3 _objGPos = objG.transform.localPosition;
				// Shifts the group by half the width of the shown places. With a digit spacing of
				// 1 and three digits, i is 2 and the shift is 1.
				_objGPos.x = i * (obj[0].transform.localPosition.x - obj[1].transform.localPosition.x) / 2.0f;
				objG.transform.localPosition = _objGPos;
				
				for (int j = i; j >= 1; j--) 
				{
					obj[j].active = true;
				}
				break;
			}
		}
		
		//Display the PNGs that need activate
		for (int i = 0; i < obj.Length; i++) 
		{
			// Only active places get a new texture; places turned off by reset keep their old
			// image hidden.
			if (obj[i].active) obj[i].renderer.material.mainTexture = (disTextureObj.GetComponent(typeof(TextureSize)) as TextureSize).texture[digits[i]];
		}
	}
	
	//Bonus coin count
	public virtual void bonusCoinNumber() 
	{
		// Every place except the ones place is hidden first, and then only the needed places are
		// shown.
		string str = bonusCoin.ToString().PadLeft(bonusCoinNumberObj.Length, '0');
		int[] digits = new int[bonusCoinNumberObj.Length];
		
		for (int i = 0; i < bonusCoinNumberObj.Length; i++) 
		{
			int.TryParse(string.Empty + str[bonusCoinNumberObj.Length - 1 - i], out digits[i]);
			
			//Disable the ten's place
			if (i != 0) bonusCoinNumberObj[i].active = false;
		}
		
		//Display only two place
		for (int i = bonusCoinNumberObj.Length - 1; i >= 1; i--) 
		{
			if (digits[i] > 0) 
			{
				for (int j = i; j >= 1; j--) 
				{
					bonusCoinNumberObj[j].active = true;
				}
				break;
			}
		}
		
		for (int i = 0; i < bonusCoinNumberObj.Length; i++) 
		{
			if (bonusCoinNumberObj[i].active) bonusCoinNumberObj[i].renderer.material.mainTexture = (coinTextureObj.GetComponent(typeof(TextureSize)) as TextureSize).texture[digits[i]];
		}
	}
	
	//Show all coin found by player
	public virtual void allCoinNumber() 
	{
		//Turn coin number to the transform strin
		string str = allCoin.ToString().PadLeft(allCoinNumberObj.Length, '0');
		int[] digits = new int[allCoinNumberObj.Length];
		
		//We use this distance between the grid for change the allCoinNumberObjG transform x to fit it count digit
		float digitWidth = (allCoinNumberObj[0].transform.localPosition.x - allCoinNumberObj[1].transform.localPosition.x);
		
		for (int i = 0; i < allCoinNumberObj.Length; i++) 
		{
			//Parse the number from this coin number string
			int.TryParse(string.Empty + str[allCoinNumberObj.Length - 1 - i], out digits[i]);
		}
		
		//Get how many PNG Obj need activate excepted the first grid
		for (int i = allCoinNumberObj.Length - 1; i >= 1; i--) 
		{
			if (digits[i] > 0) 
			{
				//Set the distance for fitting to judge digit in the next part
				Vector3 groupPos = allCoinNumberObjG.transform.localPosition;
				groupPos.x = i * digitWidth;
				allCoinNumberObjG.transform.localPosition = groupPos;
				
				//Show the left coin number obj
				for (int j = i; j >= 1; j--) 
				{
					//Activate the least grids
					allCoinNumberObj[j].active = true;
					
					//Use position's cal to simple the changing when display range change
					//This will make the coin image simplly on the left side of the hole number
					//When the digit change, it will be fit to the scree on midle of background coin texture
					// The coin icon moves left by half the width of the shown places, so icon and
					// number stay centered together.
					Vector3 coinPos = allCoinG.transform.localPosition;
					coinPos.x = -digitWidth * i * 0.5f;
					allCoinG.transform.localPosition = coinPos;
				}
				break;
			}
		}
		
		// Unlike the other displays this sets every texture, even hidden places.
		for (int i = 0; i < allCoinNumberObj.Length; i++) 
		{
			allCoinNumberObj[i].renderer.material.mainTexture = (coinTextureObj.GetComponent(typeof(TextureSize)) as TextureSize).texture[digits[i]];
		}
	}
	
	/// <summary>
	/// Called every frame until the number reaches its target; deadComp stops further calls.
	/// </summary>
	public virtual void dead() 
	{
		(touchControlObj.GetComponent(typeof(TouchControl)) as TouchControl).showAd();
		
		playerDead = true;

		//Stop the camera falling
		fallSpeed = 0f;
		
		Vector3 _disPos = disNumberG.transform.position;
		// Moves part of the way toward the target each frame, so it slows as it gets close.
		_disPos.y = Mathf.Lerp(disNumberG.transform.position.y, disNumberTarget.transform.position.y, disNumberMoveSpeed * Time.deltaTime);
		disNumberG.transform.position = _disPos;
		
		deadMenuG.active = true;
		deadComp = false;
		bonusCoinNumberObjG.active = false;
		
		//Set midle mountain back to its original xpositon
		Vector3 _mPos = m.transform.localPosition;
		// The mountain follows the x offset of the distance number from its starting x.
		_mPos.x = mStartPos + disNumberG.transform.localPosition.x;
		m.transform.localPosition = _mPos;
		
		//When the distance number reaches its target, finish the dead menu
		if (Mathf.Abs(disNumberTarget.transform.position.y - disNumberG.transform.position.y) <= 0.01f) 
		{
			deadEndPlay();
			deadComp = true;
		}
		
		//Check net work connection and login to show save btm image
		if (CheckNetwork.check()) if (!FB.IsLoggedIn) onlineSaveBtm.active = true;
		else onlineSaveBtm.active = false;
		else onlineSaveBtm.active = false;
	}
	
	/// <summary>
	/// Doubles the distance number and shows the record and stage-unlock pictures once the number
	/// has arrived.
	/// </summary>
	public virtual void deadEndPlay() 
	{
		Vector3 _scale = disNumberG.transform.localScale;
		_scale.x = disNumberStartSize.x * 2;
		_scale.y = disNumberStartSize.y * 2;
		disNumberG.transform.localScale = _scale;
		
		if (newRecordUpdata) 
		{
			NewRecord.active = true;
			(NewRecord.GetComponent(typeof(SizeAnim)) as SizeAnim).always = true;
			unlockStageJB.active = false;
			unlockStagePt.active = false;
			// A stage unlock shows only when this run first crosses its threshold, compared with
			// the best from before the run.
			if (bestDis >= unlockStageScore[1] && oldBestDis < unlockStageScore[1]) 
			{
				unlockStageWin.active = true;
				unlockStageJB.active = true;
			}
			if (bestDis >= unlockStageScore[2] && oldBestDis < unlockStageScore[2]) 
			{
				unlockStageWin.active = true;
				unlockStagePt.active = true;
			}
			
			// When both stages unlock at once, the two pictures are stacked so they do not
			// overlap.
			if (unlockStagePt.active && unlockStageJB.active) 
			{
				Vector3 jbPos = unlockStageJB.transform.localPosition;
				jbPos.y = 4;
				unlockStageJB.transform.localPosition = jbPos;
				
				Vector3 ptPos = unlockStagePt.transform.localPosition;
				ptPos.y = -1.5f;
				unlockStagePt.transform.localPosition = ptPos;
				
				
				
			}
			// Raising oldBestDis here means the same unlock does not show again on later runs.
			if (bestDis > oldBestDis) oldBestDis = bestDis;
			deadParicle.active = true;
		}
		bonusCoinNumberObjG.active = true;
		bonusCoinNumber();
	}
	
	//Play the distance change number 
	public virtual void distanceChange() 
	{
		// Counts the shown distance up by one at a time toward PlayerFallDistance, held back by
		// distanceNumberChangeSpeed.
		if (fallDistance < PlayerFallDistance) 
		{
			//Delay the distance number change by its show speed
			if (Time.time - distanceChangeStartTime > distanceNumberChangeSpeed * Time.timeScale) 
			{
				distanceChangeStartTime = Time.time;
				fallDistance++;
			}
			distanceChangeNow = true;
		}
		else distanceChangeNow = false;
		
		//Update distance diaplay
		numberDisplay(fallDistance, disNumber, disNumberG);
	}
	
	/// <summary>
	/// Broken platforms keep their type.
	/// </summary>
	public virtual void changePlatformType(int type) 
	{
		for (int i = 0; i < platform.Length; i++) 
		{
			if (!(platform[i].GetComponent(typeof(PlatformControl)) as PlatformControl).brokened) (platform[i].GetComponent(typeof(PlatformControl)) as PlatformControl).changeplatformType(type);
		}
	}
	
	/// <summary>
	/// Only platforms that are neither hit nor broken flash.
	/// </summary>
	public virtual void platformFlash(bool _infor) 
	{
		for (int i = 0; i < platform.Length; i++) 
		{
			if (!(platform[i].GetComponent(typeof(PlatformControl)) as PlatformControl).collided && !(platform[i].GetComponent(typeof(PlatformControl)) as PlatformControl).brokened) (platform[i].GetComponent(typeof(PlatformControl)) as PlatformControl).platformFlash(_infor);
		}
	}
	
	//Reset all object to the start condition
	public virtual void reset() 
	{
		playerDead = false;
		
		disNumberG.transform.localScale = disNumberStartSize;
		disNumberG.transform.localPosition = disNumberStartPos;
		deadParicle.active = false;
		
		
		
		//Disable upload to online save btm
		onlineSaveBtm.active = false;
		
		//Disable unlock image
		NewRecord.active = false;
		(NewRecord.GetComponent(typeof(SizeAnim)) as SizeAnim).always = false;
		unlockStageWin.active = false;
		// This uses the field i, which other loops in this class also share, so it must not be
		// called from inside one of them.
		for (i = 0; i < unlockCharWin.Length; i++) if (unlockCharWin[i] != null) unlockCharWin[i].active = false;
		
		//Disable dead menu
		deadMenuG.active = false;
		
		//Disable bool for update new record(it just work for one time)
		newRecordUpdata = false;
		
		fallSpeed = defaultFallSpeed;
		fallSpeedTemp = defaultFallSpeed;
		
		//Retuen base time scale
		Time.timeScale = baseTimeScale;
		
		disCount = 0;
		
		pause = false;
		
		//Disable all another distance number image
		for (i = 1; i < disNumber.Length; i++) 
		{
			disNumber[i].active = false;
		}
		
		for (i = 1; i < bonusCoinNumberObj.Length; i++) 
		{
			bonusCoinNumberObj[i].active = false;
		}
		
		//Reset the distance number object position
		Vector3 _disNumberPos = disNumberG.transform.localPosition;
		_disNumberPos.x = 0f;
		disNumberG.transform.localPosition = _disNumberPos;
		
		//Reset the camera position to the default value
		Vector3 _camPos = transform.localPosition;
		_camPos.y = 0f;
		transform.localPosition = _camPos;
		
		//Reset distance
		fallDistance = 0;
		PlayerFallDistance = 0;
		
		distanceChangeNow = false;
		
		platformBrokCount = 0;
		supTimes = 0;
		
		//Reset platform
		start = false;
		// The zoom jumps back to the menu size, and Update eases it to startSize again once start
		// is set.
		Camera.main.orthographicSize = menuSize;
		for (i = 0; i < platform.Length; i ++) 
		{
			(platform[i].GetComponent(typeof(PlatformControl)) as PlatformControl).start = false;
			(platform[i].GetComponent(typeof(PlatformControl)) as PlatformControl).platform.renderer.enabled = false;
			(platform[i].GetComponent(typeof(PlatformControl)) as PlatformControl).platformRotUpper.active = false;
			(platform[i].GetComponent(typeof(PlatformControl)) as PlatformControl).platformRotLower.active = false;
			(platform[i].GetComponent(typeof(PlatformControl)) as PlatformControl).platformRotRotL.active = false;
			(platform[i].GetComponent(typeof(PlatformControl)) as PlatformControl).platformRotRotR.active = false;
			(platform[i].GetComponent(typeof(PlatformControl)) as PlatformControl).start = false;
		}
		
		//Reset plyaer position
		(player.GetComponent(typeof(CharacterControl)) as CharacterControl).reset();
		
		//Reset rank trap
		(rankTrap.GetComponent(typeof(RankTrapControl)) as RankTrapControl).reset();
		
		(healthBar.GetComponent(typeof(HealthControl)) as HealthControl).reset();
		
		(CostumeScript.GetComponent(typeof(Costume_Control)) as Costume_Control).reset();
		
		//Update distance tune display
		numberDisplay(fallDistance, disNumber, disNumberG);
		
		//hand
		if (godHand != null) 
		{
			(godHand.GetComponent(typeof(GodHand)) as GodHand).reset();
			(godHand.GetComponent(typeof(GodHand)) as GodHand).fallPassble = 0;
		}
		//boat
		if (boat != null) 
		{
			(boat.GetComponent(typeof(Boat)) as Boat).reset();
			(boat.GetComponent(typeof(Boat)) as Boat).firePassble = 0;
		}
		//bean
		if (bean != null) 
		{
			(bean.GetComponent(typeof(Bean)) as Bean).reset();
			(bean.GetComponent(typeof(Bean)) as Bean).fallPassble = 0;
		}
		//Tower
		if (tower != null) (tower.GetComponent(typeof(BGObjContorl)) as BGObjContorl).reset();
		//Tako
		if (tako != null) (tako.GetComponent(typeof(BGObjContorl)) as BGObjContorl).reset();
		//Vine
		if (vine != null) (vine.GetComponent(typeof(BGObjContorl)) as BGObjContorl).reset();
		
		//Cloud
		for (i = 0; i < frontCloudG.transform.childCount; i++) (frontCloudG.transform.GetChild(i).GetComponent(typeof(BgCloud)) as BgCloud).replace();
		
		//Reset camera shake
		(GetComponent(typeof(ShakePosition)) as ShakePosition).shakeDisable();
	}
}
