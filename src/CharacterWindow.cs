/*
 * Runs a character selection and purchase screen. It builds a scrollable row of character cards
 * from one template and shows the name, ability text, unlock terms and price of the selected card.
 * Each frame touchCheck raycasts to pick a held object, drags and snaps the row, and on release
 * passes the object to btmAction, which buys, answers the warning dialog, exits or selects a card.
 * Ownership is kept in charBuyedList as strings, loaded by reset and written by save together with
 * the coin total. The price value picks the unlock route: coins, an in-app product, Facebook
 * requests or posts, or mission progress.
 */
using UnityEngine;

[System.Serializable]
public class CharacterWindow : MonoBehaviour
{
	public GameObject sound ;//音效
	

	/// <summary>
	/// Each language file is split on newlines in Start, so line N of the file is the text for
	/// character number N.
	/// </summary>
	public TextAsset howToGetTxtEn ;
    public TextAsset howToGetTxtZh;
    public TextAsset howToGetTxtJa;

    private string[] howToGetTxt ;
	
	public TextAsset abilityTxtEn ;
    public TextAsset abilityTxtZh;
    public TextAsset abilityTxtJa;

	private string[] abilityTxt ;
	
	public GameObject allCoinObj;
	public GameObject nameString ;//文字表格
	public Camera cameraObj ;//攝影機
	public GameObject fileScript ;//檔案紀錄裝置
	public GameObject characterG;//角色組
	public GameObject characterBaseObj ;//角色樣本
	public GameObject characterInforObj ;//角色資訊
	
	/// <summary>
	/// Its length sets how many characters exist. Slot 0 is the template itself and the other slots
	/// are filled by showCharacter.
	/// </summary>
	public GameObject[] characterObj ;//角色物件暫放陣列
	
	public GameObject MaskL ;
	public GameObject MaskR ;
	public GameObject yes ;	
	public GameObject no ;
	public GameObject warningWin ;
	public GameObject CostumePlaneG ;
	   
	public GameObject fbBtm ;
    public GameObject noFbIcon;
    public GameObject likeBtm;
    public GameObject noLikeIcon ;
	
	public GameObject buyBtm ;
	public GameObject nobuyIcon ;
	
	public GameObject missionLevelG ;
	public GameObject[] star;
	public GameObject[] noStar;
	
	public GameObject clearIcon ;
	
	public GameObject exit ;//離開鈕
	
	public Vector2 scaleRange ;
	/// <summary>
	/// Ray origin recorded when a card press begins. touchCheck compares it with clickSen to tell a
	/// tap from a drag.
	/// </summary>
	public Vector3 moveCheck;
	private bool pushCheck;
	public float clickSen;
	private bool moved ;
	
	/// <summary>
	/// Offset from the pointer ray to the row position at press time, so that dragging keeps the
	/// grabbed point under the pointer.
	/// </summary>
	private Vector3 csOffSet;
	private Transform  heldObject;
	
	/// <summary>
	/// clickCharacter swaps charNum with oldCharNum when the selected card is tapped again.
	/// </summary>
	private int charNum ;//角色編號
	private int newBuyCharNum ;
	private int nowCharNum ;//現在的角色物件碼
	private int oldCharNum ;
	private Vector3 charObjStartPos;
	
	public GameObject allCoinNumberObjG;//總錢幣數字物件組

	/// <summary>
	/// Element N holds "1" when character N is owned. charBuyCheck treats any other value as not
	/// owned.
	/// </summary>
	public UnityScript.Lang.Array charBuyedList ;//角色購買陣列
	private int allCoin ;//總錢幣數量
	private int coinPrice ;
	private int i;
	private bool clickCosPlane ;
	private AudioSource btmPushed ;
	private AudioSource buyError ;
	private AudioSource soldOutSd ;
	
	/// <summary>
	/// Multiplier applied to the held object's scale while it is pressed. scaleTemp holds the scale
	/// to restore on release.
	/// </summary>
	public Vector2 scaleSize ;
	private Vector3 scaleTemp;
	
	private Vector3 csOldPos;
	
	private bool pushWork;
	private Vector3 csStartPos ;
	private float movePos ;
	/// <summary>
	/// World width of one card, taken from the template's lossyScale.x. Snap targets and scroll
	/// limits are multiples of it.
	/// </summary>
	private float moveUnit;
	
	private int charNumTemp;
	
	public UILabel nameLabel;
	public UILabel introLabel;
	public UILabel howToGetLabel;
	public UILabel priceLabel ;
	
	public GameObject priceCoinIcon;
	public GameObject soldOut ;
	public GameObject quitWord ;
	public GameObject coinEnoughWord ;
	public GameObject changeNewWord ;
	
	
	/// <summary>
	/// While true, Update drives soldAni each frame. Otherwise the sold stamp is held at
	/// soldOutDefSize.
	/// </summary>
	private bool callSoldAni ;
	private bool soldAniBack ;
	private Vector3 soldOutDefSize;
	private float timeCount ;
	private float startTime;
	private float deleyTime ;
	
	/// <summary>
	/// Store product id per character index. An empty string marks a character with no product, and
	/// netCheckBuyedList skips it.
	/// </summary>
	public string[] productName ;
	private bool callCharNew ;
	private string nowBuyProductName ;
	private bool buyStateCheck ;
	
	[HideInInspector]
	public GameObject sceneStage;
	
	private int rqCount;
	private int postCount ;
	/// <summary>
	/// Best distance each of the three stages must reach before it counts toward character 3's
	/// mission.
	/// </summary>
	public int devilOnlockDis;
	public string likeUrl ;
	
	/// <summary>
	/// On Android, reset queries the store for ownership when this is set. checkPurchaseFail
	/// additionally enables the payment-failure popup.
	/// </summary>
	public bool netCheckPurchase ;
	public bool checkPurchaseFail ;
	
	public GameObject payFailWin ;
	public UILabel payFailLb;
	public GameObject payFailExit;
	private bool purchFail ;
	/// <summary>
	/// Indices whose saved ownership disagreed with the store during netCheckBuyedList.
	/// </summary>
	private UnityScript.Lang.Array purchFailId;
	
	private bool callRq;
	
	public GameObject tutorialG ;
	
	/// <summary>
	/// Runs before Start, so the template's local position is captured before showCharacter lays
	/// clones out relative to it.
	/// </summary>
	public void Awake() {
		charObjStartPos = characterBaseObj.transform.localPosition ;
	}
	
	public void Start()
	{   fbInit();
		payFailWin.active = false ;
		purchFailId = new UnityScript.Lang.Array() ;
		// The language code chooses both the text assets and the letter spacing of the two
		// description labels.
		string lan = LocaleLanguage.getLanguage() ;
		//load txt
		if(lan == "en"){
		howToGetTxt = howToGetTxtEn.text.Split(char.Parse("\n")) ;
		abilityTxt = abilityTxtEn.text.Split(char.Parse("\n")) ;
        introLabel.spacingX = 0;
        howToGetLabel.spacingX = 0;
            
        }else if(lan == "zh"){
		howToGetTxt = howToGetTxtZh.text.Split(char.Parse("\n")) ;
		abilityTxt = (abilityTxtZh.text.Split(char.Parse("\n"))) ;
            introLabel.spacingX = 8;
            howToGetLabel.spacingX = 8;
            
        }else if(lan == "ja"){
		howToGetTxt = howToGetTxtJa.text.Split(char.Parse("\n")) ;
		abilityTxt = (abilityTxtJa.text.Split(char.Parse("\n"))) ;
            introLabel.spacingX = 4;
            howToGetLabel.spacingX = 4;
            
        }
		
		// Component order matters here: the first three AudioSources become the press, error and
		// sold-out sounds.
		Component[] tempAdo = sound.GetComponents(typeof(AudioSource));
		btmPushed = (AudioSource)tempAdo[0];
		buyError = (AudioSource)tempAdo[1];
		soldOutSd = (AudioSource)tempAdo[2];
		
		// The coin total is loaded before reset so that buy can spend against it.
		allCoin = ReadWriteFile.readFileToInt("AllCoin");//總錢幣數
		((AllCoinDisplay)allCoinObj.GetComponent(typeof(AllCoinDisplay))).allCoinNumDisplay(allCoin);//最上方錢幣數量更新
		
		// Default stamp scale is captured before any animation changes it. Update and soldAni
		// restore or scale relative to it.
		soldOutDefSize = soldOut.transform.localScale ;
		
		reset() ;
		
		// These counters are read only on Android. Elsewhere they start at 0 and grow only through
		// fbRequsetCallback.
		if(Application.platform == RuntimePlatform.Android){	
			rqCount = ReadWriteFile.readFileToInt("RequestCount");
			postCount = ReadWriteFile.readFileToInt("FacebookPostCount"); 
		}
		
		// The tutorial shows unless the flag file holds 1. touchCheck writes 1 the first time the
		// row is dragged.
		if(ReadWriteFile.checkFileExist("CharTutorialReaded")){
			if(ReadWriteFile.readFileToInt("CharTutorialReaded") != 1){
				tutorialG.active = true ;
			}else{
				tutorialG.active = false ;
			}
		}else{
				tutorialG.active = true ;
			}
		
	}    
	public void Update()
	{
		if(callSoldAni){
			soldAni();	
		}else{
			soldAniBack=false;
			soldOut.transform.localScale = soldOutDefSize ;
			
		}
		
		// FBFN's post flag is consumed once and cleared. The post counter is then persisted, the
		// progress label refreshed and the Facebook unlocks rechecked.
		if(Application.platform == RuntimePlatform.Android)
		   if(FBFN.getPSState()){
		   		postCount++;
		 	 		ReadWriteFile.writeFileInt(postCount,"FacebookPostCount");
		   		FBFN.setPSState(false) ;
		   		priceLabel.text = FacebookCheck() ;
		   		FacebookClearCheck() ;
			}
		
		// Escape opens the warning window with the quit message, so the yes button will quit the
		// application.
		if (Input.GetKeyDown(KeyCode.Escape)) {
		        quitWord.active = true ;
				coinEnoughWord.active = false ;
                changeNewWord.active = false;
                warningWin.active = true ;
	    }	
		
		if(callCharNew){
			callChanegeNew(deleyTime);	
		}
		// A started store purchase is polled every frame until the helper reports the product as
		// owned.
		if(buyStateCheck && IABAndriodControl.checkHasProductNew(nowBuyProductName)){
			buySuce();
			buyStateCheck = false ;
		}
			touchCheck();
	}
	
	public void publishStory()
     {
         FBFN.publishStory("Infinite Down","How long can you fall?");
     }
	
	
	
	//將角色位置與目標移動位置對位
	public void fixChPosAct()
	{
		if(!(characterG.transform.position.x > 0)){
				Vector3 chPos = characterG.transform.position;
				// The Lerp factor 10*deltaTime closes about a sixth of the remaining gap per frame
				// at 60 fps.
				chPos.x = Mathf.Lerp(characterG.transform.position.x, 0, 10 * Time.deltaTime);//向點移動
				characterG.transform.position = chPos;
				movePos = 0 ;
		}else if(!(characterG.transform.position.x < (characterObj.Length-3) * moveUnit)){
			Vector3 chPos = characterG.transform.position;
			chPos.x = Mathf.Lerp(characterG.transform.position.x, (characterObj.Length-3) * moveUnit, 10 * Time.deltaTime);//向點移動
			characterG.transform.position = chPos;
			movePos = (characterObj.Length-3) * moveUnit ;
		}else{
			Vector3 chPos = characterG.transform.position;
			chPos.x = Mathf.Lerp(characterG.transform.position.x, movePos, 10 * Time.deltaTime);//向點移動
			characterG.transform.position = chPos;
		}
		
	}
	
	//存至背景控制物件
	public void savePos()
	{  

		sceneStage = GameObject.Find("sceneState");
		if(sceneStage != null)
		{ 
		((sceneState)sceneStage.GetComponent(typeof(sceneState))).setCharSelect(charNum);
		((sceneState)sceneStage.GetComponent(typeof(sceneState))).setCharGPos(characterG.transform.position.x);
		}
	}
	
	//按鈕功能觸碰後處理
	public void btmAction(Transform _object){

        Ray ray = cameraObj.ScreenPointToRay(Input.mousePosition);  //滑鼠位置
         GameObject obj = _object.gameObject;   //取出點到的物件
		
		if(obj == payFailExit){
			payFailWin.active = false ;
			// Saving here persists the purchase list that netCheckBuyedList replaced with the
			// store's view.
			save() ;
		}else   if(obj == yes){//警告視窗確認鈕功能
			   if(quitWord.active)Application.Quit();
				if(coinEnoughWord.active){
					savePos();
					goToCoinShop();
				}
                if (changeNewWord.active)
                {
                    // Equips the last bought character as both the head and the body costume.
                    ReadWriteFile.writeFileInt(newBuyCharNum, "nowHeadCostumeType");
                    ReadWriteFile.writeFileInt(newBuyCharNum, "nowBodyCostumeType");
                }    
        
            warningWin.active = false;  
               
		}else if(obj == no){//警告視窗取消鈕功能
           		warningWin.active = false;  
			   
		}else if(obj == likeBtm || obj == fbBtm || obj == buyBtm){//無別的動作時按下的功能
			buy();	
           
		}else if(obj == exit)//離開鈕功能
		{
   			savePos();//儲存目前角色位置
			save();//儲存購買紀錄檔

            sceneStage = GameObject.Find("sceneState");
            if (sceneStage != null)
            {
                int stageLevelTemp = ((sceneState)sceneStage.GetComponent(typeof(sceneState))).getPrevScene();
                ((sceneState)sceneStage.GetComponent(typeof(sceneState))).setLoadNum(stageLevelTemp);
                
                Application.LoadLevel(3);
            }
            else
            {
                Application.LoadLevel(0);
            }
		}else if(_object.gameObject != MaskL && _object.gameObject != MaskR && _object.tag == characterBaseObj.tag){//角色本身功能
			 clickCharacter();
		}
	}

    

    //前往購買錢幣
    public void goToCoinShop() {
        sceneStage = GameObject.Find("sceneState");
        // Without the scene state (as on the exit path) the coin shop is loaded directly.
        if(sceneStage == null) {
            Application.LoadLevel(6);
            return;
        }
        ((sceneState)sceneStage.GetComponent(typeof(sceneState))).setBackToChar(true) ;
        ((sceneState)sceneStage.GetComponent(typeof(sceneState))).setLoadNum(6);
        Application.LoadLevel(3); 
	}
	//Facebook讚購買確認
	//檢查讚數決定購買按鈕能夠購買與否
	public void FacebookClearCheck() {
		if(postCount >= 1 && !charBuyCheck(12)){
			if(charNum != 12){
				oldCharNum = charNum ;
				charNum = 12 ;
				facebookSoldOut();
			}
			buySuce();
		}
		if(rqCount >= 50 && !charBuyCheck(15)){
			if(charNum != 15){
				oldCharNum = charNum ;
				charNum = 15 ;
				facebookSoldOut();
			}
			buySuce();
		}
		
		if(rqCount >= 40 && !charBuyCheck(7)){
			if(charNum != 7){
				oldCharNum = charNum ;
				charNum = 7 ;
				facebookSoldOut();
			}
			buySuce();
		}
		
		if(rqCount >= 30 && !charBuyCheck(8)){
			if(charNum != 8){
		 		oldCharNum = charNum ;
				charNum = 8 ;
				facebookSoldOut();
			}		
			buySuce();
		}
		
	}
	
	//顯示請求與分享的數量
	public string FacebookCheck() {
		string priceStringTemp = null ;
			switch(charNum){
			case 7:
					// Case 7 shows the raw count. The other cases show 9999+ once the count passes
					// 9999.
					priceStringTemp = "[3b5998]" + ReadWriteFile.readFileToInt("RequestCount") + "[000000]/[ffffff]40" ;
				break ;
				case 8:
					if(ReadWriteFile.readFileToInt("RequestCount") <= 9999)
					priceStringTemp = "[3b5998]" +ReadWriteFile.readFileToInt("RequestCount")+"[000000]/[ffffff]30";
					else
					priceStringTemp = "[3b5998]" + "9999+"+"[000000]/[ffffff]30";
				break ;
				case 12:
					if(ReadWriteFile.readFileToInt("FacebookPostCount") <= 9999)
					priceStringTemp = "[3b5998]" + ReadWriteFile.readFileToInt("FacebookPostCount")+"[000000]/[ffffff]1";
					else
					priceStringTemp = "[3b5998]" + "9999+"+"[000000]/[ffffff]1";
				break ;
				case 15:
				if(ReadWriteFile.readFileToInt("RequestCount") <= 9999)
					priceStringTemp = "[3b5998]" + ReadWriteFile.readFileToInt("RequestCount")+"[000000]/[ffffff]50"; 
				else
					priceStringTemp = "[3b5998]" + "9999+"+"[000000]/[ffffff]50"; 
				break ;
			}
		return priceStringTemp ;
	}
	
	/// <summary>
	/// Lights a per-character number of star objects: all for 3, one for 4, four for 5, two for 23
	/// and three for 24. Other characters leave the stars as they are.
	/// </summary>
	public void missionLevel(){
		switch(charNum){
			case 3://運動明星
				for(int i = 0; i < star.Length ; i++)
					star[i].active = true ;
				break ;
			case 4://重力加速
				for(int i = 0; i < star.Length ; i++)
					if(i<1)
						star[i].active = true ;
					else
						star[i].active = false ;
				break;
			case 5://肥丁飛樂堡
				for(int i = 0; i < star.Length ; i++)
					if(i<4)
						star[i].active = true ;
					else
						star[i].active = false ;
				break ;
			case 23://新手
				for(int i = 0; i < star.Length ; i++)
					if(i<2)
						star[i].active = true ;
					else
						star[i].active = false ;
				break ;
			case 24://愛國心
				for(int i = 0; i < star.Length ; i++)
					if(i<3)
						star[i].active = true ;
					else
						star[i].active = false ;
				break ;			
		}
	}
	
	/// <summary>
	/// Builds the mission progress label. Case 3 counts the stages whose best distance reaches
	/// devilOnlockDis; for example, bests of 500, 1200 and 900 with a threshold of 800 give "2/3".
	/// The other cases read a counter capped for display at 9999+.
	/// </summary>
	public string missionCheck(){
		string priceStringTemp = null;
		switch(charNum){
			case 3://運動明星
				int stagesReached = 0 ;
				if(ReadWriteFile.readFileToInt("Heave_Best_Distance") >= devilOnlockDis)stagesReached++ ;
				if(ReadWriteFile.readFileToInt("JB_Best_Distance") >= devilOnlockDis)stagesReached ++;
				if(ReadWriteFile.readFileToInt("Pirate_Best_Distance") >= devilOnlockDis)stagesReached ++;
				priceStringTemp = "[ff0000]" + stagesReached + "[000000]/[ffffff]3";
				break ;
			case 4://重力加速
				if(ReadWriteFile.readFileToInt("ZeroDead") <= 9999)
					priceStringTemp = "[ff0000]" + ReadWriteFile.readFileToInt("ZeroDead")+"[000000]/[ffffff]30";
				else
					priceStringTemp = "[ff0000]" + "9999+" +"[000000]/[ffffff]30";
				break;
			case 5://肥丁飛樂堡
				if(ReadWriteFile.readFileToInt("BrokenCount") <= 9999)
					priceStringTemp = "[ff0000]" + ReadWriteFile.readFileToInt("BrokenCount")+"[000000]/[ffffff]100";
				else 
					priceStringTemp = "[ff0000]" + "9999+" + "[000000]/[ffffff]100" ;
				break ;
			case 23://新手
				if(ReadWriteFile.readFileToInt("DeadCount") <= 9999)
					priceStringTemp = "[ff0000]"+ReadWriteFile.readFileToInt("DeadCount")+"[000000]/[ffffff]100";
				else
					priceStringTemp = "[ff0000]" + "9999+"+"[000000]/[ffffff]100" ;
				break;
			case 24://愛國心
				if(ReadWriteFile.readFileToInt("Superman_times")<= 9999)
					priceStringTemp = "[ff0000]" + ReadWriteFile.readFileToInt("Superman_times")+"[000000]/[ffffff]100";
				else	
					priceStringTemp = "[ff0000]" + "9999+"+"[000000]/[ffffff]100";
				break ;
		}
		return priceStringTemp ;
	}
	
	//公開故事時的背跪圖片
	public void facebookSoldOut() {
		characterInforObj.renderer.material.mainTexture =((CharWinControl)characterObj[charNum].GetComponent(typeof(CharWinControl))).characterObj.renderer.material.mainTexture ;//人物外型
		changeIntroLabel(charNum) ;//說明label
		callSoldAni = false ;
	}
	
	//選角後設定背景
	public void clickCharacter()
	{
		if(heldObject != null) 
			charNumTemp = ((CharWinControl)heldObject.gameObject.GetComponent(typeof(CharWinControl))).characterNum;
		else
			charNumTemp = 0 ;
		if(charNum == charNumTemp){	
			charNum = oldCharNum ;
			oldCharNum = charNumTemp ;
		}else{
			oldCharNum = charNum ;
			charNum = charNumTemp ;
		}
		
		soldOut.active = charBuyCheck(charNum);	
		
		// Copies the z rotation of the card's own stamp so the large stamp matches it.
		Vector3 angles =soldOut.transform.localEulerAngles;	
		angles.z = ((CharWinControl)characterObj[charNum].GetComponent(typeof(CharWinControl))).soldOut.transform.localEulerAngles.z ;//將背景繩型置於角色圖片後方
		soldOut.transform.localEulerAngles = angles ;

				                                   
		float priceTemp = ((CharWinControl)characterObj[charNum].GetComponent(typeof(CharWinControl))).getPrice(charNum);
		// Price -2 marks a mission unlock and -1 a Facebook unlock. Any other value shows the buy
		// button, or its owned variant once bought.
		if(priceTemp == -2){	       
			if(soldOut.active)
				btmState(clearIcon);
			else{
				priceLabel.text = missionCheck() ;
				btmState(missionLevelG) ;
			}
		}else if(priceTemp == -1 ){
			if(soldOut.active)
				btmState(noFbIcon) ;
			else{
				btmState(fbBtm);
				priceLabel.text = FacebookCheck() ;
			}
		}else{
			if(soldOut.active)
				btmState(nobuyIcon);
			else
				btmState(buyBtm) ;
		}               
		
		characterInforObj.renderer.material.mainTexture =((CharWinControl)characterObj[charNum].GetComponent(typeof(CharWinControl))).characterObj.renderer.material.mainTexture ;//人物外型
		changeIntroLabel(charNum) ;//說明label
		
		callSoldAni = false ;
	}

	public void changeIntroLabel(int _charNum ) {//改變說明
		// Name, ability and how-to-get texts are indexed by character number, so each source needs
		// an entry for every character.
		nameLabel.text = ((StringArray)(nameString.GetComponent(typeof(StringArray)))).word[_charNum];
		introLabel.text = abilityTxt[_charNum];
		howToGetLabel.text = howToGetTxt[_charNum];
		changePriceLabel(_charNum) ;
	}
	
	/// <summary>
	/// Chooses the price label text by price value. The coin icon is shown only in the final
	/// branch, for prices of 1 or more.
	/// </summary>
	public void changePriceLabel(int _charNum) {//改變價格說明
		string priceString = null;

		float tempPrice = ((CharWinControl)characterObj[_charNum].GetComponent(typeof(CharWinControl))).getPrice(_charNum);
		priceCoinIcon.active = false ;
		if(tempPrice == -2){
					priceString = missionCheck();
				missionLevel();
		}else if(tempPrice == -1){
					priceString = FacebookCheck() ;
		}else if(tempPrice == 0){
				//unlock
				if(LocaleLanguage.getLanguage() == "zh") priceString = "[2bca00]免費";
				else if(LocaleLanguage.getLanguage() == "ja") priceString = "[2bca00]無料";
				else priceString = "[2bca00]Free";
		}else if(tempPrice < 1){
                string priceStringTemp = "error" ;
                priceStringTemp = IABAndriodControl.getProductPrice(productName[_charNum]);
                print("priceStringTemp" + (tempPrice));

                if (priceStringTemp == "error") if (_charNum == 18) priceString = "[-]US$2.00"; else priceString = "[-]US$" + tempPrice; else priceString = "[-]" + priceStringTemp;
		}else{
				priceString = "[e5a500]"+tempPrice;
				priceCoinIcon.active = true;
		}
		
		priceLabel.text = priceString ;
		
		
	}
	


	/// <summary>
	/// A simple timer. The first call records the start time, and Update keeps calling with the
	/// stored deleyTime until it elapses; then the change-to-new prompt opens. From soldAni this
	/// happens about 0.5 s after the sound.
	/// </summary>
	public void callChanegeNew(float time) {
		
		 deleyTime = time ;
		if(!callCharNew){
			startTime = Time.time ;
			callCharNew = true;
		}
		if(!(Time.time - startTime <= time)){
		callCharNew = false ;
		quitWord.active = false ;
		coinEnoughWord.active = false ;
		changeNewWord.active = true ;
		warningWin.active = true ;
		}
	}
	

	
	//物件點擊的特效
	public void soldAni(){
		if(!soldAniBack){
		   if(soldOut.transform.localScale.x < soldOutDefSize.x*1.45f ){
				Vector3 soldScale = soldOut.transform.localScale;
				soldScale.x = Mathf.Lerp(soldScale.x,soldOutDefSize.x*1.5f,Time.deltaTime*12) ;
				soldScale.y = Mathf.Lerp(soldScale.y,soldOutDefSize.y*1.5f,Time.deltaTime*12) ;
				soldOut.transform.localScale = soldScale;
			}else
				soldAniBack = true ;
		}else{
			soldOutSd.Play() ; 
			callSoldAni =false ;
			soldAniBack = false ;
            callChanegeNew(0.5f);
            
        }
			
			
		
	}
    
	//購買成功
	public void buySuce(){
		
		charBuyedList[charNum] = "1" ;
		newBuyCharNum = charNum ;
		
		save() ;
		soldOut.active = charBuyCheck(charNum);
		((CharWinControl)characterObj[charNum].GetComponent(typeof(CharWinControl))).changeChar(charNum,charBuyCheck(charNum)) ;

		characterInforObj.renderer.material.mainTexture =((CharWinControl)characterObj[charNum].GetComponent(typeof(CharWinControl))).characterObj.renderer.material.mainTexture ;//人物外型
		
      callSoldAni= true;
        soldOut.transform.localScale = new Vector3(0,0,0) ;
		
		float priceTemp = ((CharWinControl)characterObj[charNum].GetComponent(typeof(CharWinControl))).getPrice(charNum);
		if(priceTemp == -2){	       
				btmState(clearIcon) ;//點選角色之後更動按鈕模式
		}else if(priceTemp == -1 ){
				btmState(noFbIcon) ;
		}else{
					btmState(nobuyIcon) ;
		}
	}
	
	//購買與求分享或qq的按鈕功能
	public void buy(){
		float priceTemp = -1;
		string priceString = null ;
		
		priceTemp = ((CharWinControl)characterObj[charNum].GetComponent(typeof(CharWinControl))).getPrice(charNum);
		if(priceTemp == -1){
				if(CheckNetwork.check()){
					if(charNum == 12 )
						publishStory() ;
					else
						callFBRequest();
				}else{
					AndroidMes.print("Can not connect to the Network.");
				}
		}else if(priceTemp < 1)
				{
					IABAndriodControl.purchase(productName[charNum]);
			   	   nowBuyProductName = productName[charNum];
					buyStateCheck = true ;
		}else if(allCoin >= priceTemp){//檢查目前總錢幣是否足夠
					
					// Coins are rounded up: a price of 99.5 with 120 coins spends 100 and leaves
					// 20. buySuce's save persists the new total.
					allCoin = allCoin - Mathf.CeilToInt(priceTemp) ;//使用金錢
					((AllCoinDisplay)allCoinNumberObjG.GetComponent(typeof(AllCoinDisplay))).allCoinNumDisplay(allCoin);//更新最上層錢幣顯示
					buySuce();
		}else{
					buyError.Play() ;
					quitWord.active = false ;
					coinEnoughWord.active = true ;
					changeNewWord.active = false;
					warningWin.active = true ;//出現儲金頁面警告
		}
	
	}
	
	//存檔
	public void save(){
		ReadWriteFile.writeFile(charBuyedList,"HeadBuyedList") ;
		ReadWriteFile.writeFile(charBuyedList,"BodyBuyedList") ;
		ReadWriteFile.writeFileInt(allCoin,"AllCoin") ;
		
	}
	
	//回傳購買陣列對應號碼內是否為購買物件
	public bool charBuyCheck(int num){
		return (object.Equals(charBuyedList[num], "1"))?true:false ;
	}
	
	//顯示角色
	public void showCharacter()
	{
		characterObj[0] = characterBaseObj ;//角色物件第一個為吳樣本
		((CharWinControl)characterObj[0].GetComponent(typeof(CharWinControl))).changeChar(0,true) ;
		
		characterObj[0].transform.name = "character0";//給予相對應的編號
		
		for(int i=1 ; i < characterObj.Length ; i++){
			
			characterObj[i] = (GameObject)Instantiate(characterBaseObj,characterBaseObj.transform.position,characterBaseObj.transform.rotation) ;//產生物件
			characterObj[i].transform.parent = characterBaseObj.transform.parent ;//位置為第一個的子物件
			Vector3 charPos = characterObj[i].transform.localPosition;
			charPos.x = charObjStartPos.x-characterObj[i].transform.lossyScale.x*1*i;
			characterObj[i].transform.localPosition = charPos;//改變位置
			characterObj[i].transform.localScale = characterBaseObj.transform.localScale ;
			((CharWinControl)characterObj[i].GetComponent(typeof(CharWinControl))).changeChar(i,charBuyCheck(i)) ;//微變角色設定
			
			characterObj[i].transform.name = "character"+i ;
		}
		
		moveUnit = characterObj[0].transform.lossyScale.x ;

	}
	
	//更動購買鈕狀態
	public void btmState(GameObject obj){
		GameObject[] btm = new GameObject[]{buyBtm,nobuyIcon,fbBtm,noFbIcon,missionLevelG,clearIcon,likeBtm,noLikeIcon};
		print(obj) ;
		for(int i = 0 ; i < btm.Length ; i ++)
			if(obj != null)
				if(obj != btm[i])
					btm[i].active = false ;
				else
					obj.active = true ;
			else
				btm[i].active = false ;
	}
	//滑鼠觸碰事件
	public void touchCheck() {
		
		RaycastHit hit;
        Ray ray = cameraObj.ScreenPointToRay(Input.mousePosition);
		
		if (Input.GetMouseButtonDown(0)&&Input.touchCount==0){	
			if (heldObject == null){
				csOldPos = characterG.transform.position ;
				if (Physics.Raycast(ray, out hit,Mathf.Infinity)){
						heldObject = hit.transform;
						if(heldObject.tag == "NotTouch"){heldObject = null ;}else{
							csStartPos = ray.origin ;
							csOffSet = csOldPos - ray.origin ;
							scaleTemp =  heldObject.localScale;
							btmPushed.Play();			
						}
						
					}
			}
		}	
		if(Input.touchCount > 0)
		{
			csOldPos = characterG.transform.position ;
			if (heldObject == null){
				if (Physics.Raycast(ray, out hit,Mathf.Infinity)){
							heldObject = hit.transform;
						if(heldObject.tag == "NotTouch"){heldObject = null ;}else{
							csStartPos = ray.origin ;
							csOffSet = csOldPos - ray.origin ;
							scaleTemp =  heldObject.localScale;
							btmPushed.Play();	
						}
				}
			}
			

		}
		

		if(heldObject){
			
			if(heldObject.tag == characterBaseObj.tag){
			charNumTemp = ((CharWinControl)heldObject.gameObject.GetComponent(typeof(CharWinControl))).characterNum;
			Vector3 objScale = heldObject.localScale;
			objScale.x = scaleTemp.x*scaleSize.x;
			objScale.y = scaleTemp.y*scaleSize.y;
			heldObject.localScale = objScale;
			if( !moved && pushCheck)
			pushWork = true;
			else
			pushWork = false;
			}else{
			Vector3 objScale = heldObject.localScale;
			objScale.x = scaleTemp.x*scaleSize.x;
			objScale.y = scaleTemp.y*scaleSize.y;
			heldObject.localScale = objScale;
			pushWork = true;
			}
			
			if(pushWork&&(Input.touchCount <= 1)){
			  if(Input.touchCount>0) {
		        if(Input.GetTouch(0).phase == TouchPhase.Ended) {
		           btmAction(heldObject);               
		        }     
		      }else{
				  
				if (Input.GetMouseButtonUp(0)){
					btmAction(heldObject);
				}
				
		 }   
			}
		}
		
		// On mouse up the row target snaps to a card boundary. With moveUnit 2 and row x 5.3, a
		// leftward drag gives 4, a rightward drag gives 6, and a move under 0.1 rounds 2.65 to 3,
		// giving 6.
		if (Input.GetMouseButtonUp(0))//滑鼠抬起時
				{
				if(heldObject != null){
				heldObject.localScale = scaleTemp;
					if(heldObject.tag == characterBaseObj.tag){
									if(!( Mathf.Abs(ray.origin.x - csStartPos.x) < 0.1f)){
										if(ray.origin.x - csStartPos.x < 0)
											movePos = moveUnit * Mathf.FloorToInt(characterG.transform.position.x/moveUnit) ;
										else
											movePos = moveUnit * Mathf.CeilToInt(characterG.transform.position.x/moveUnit) ;
									}else{
										movePos=  moveUnit*Mathf.Round(characterG.transform.position.x/moveUnit) ;
									}
					}
					
				}		
					
					
					heldObject = null;
					pushCheck=false;
					moved = false ;
					pushWork = false ;
		        }
		
		// While a card is held the row follows the pointer's x. Otherwise fixChPosAct eases it
		// toward movePos.
		if(heldObject && heldObject.tag == characterBaseObj.tag)
			{
				Vector3 chPos = characterG.transform.position;
				chPos.x = ray.origin.x + csOffSet.x;//毗鄰滑鼠移動
				characterG.transform.position = chPos;
			}
		if(heldObject){
			if(heldObject.tag == characterBaseObj.tag)
				{
				if(!pushCheck){
				moveCheck=ray.origin;
				pushCheck = true ;
				}
					// The first movement beyond clickSen marks the press as a drag, cancels the
					// tap and permanently dismisses the tutorial.
					if(!((moveCheck - ray.origin).magnitude <= clickSen))
					{
					moved = true;
					pushWork = false;
					tutorialG.active = false ;
					ReadWriteFile.writeFileInt(1,"CharTutorialReaded");
					}
				}
			}else{			
			fixChPosAct();
			}
		}

//connt check Purchase pic and set pic
    public void netCheckBuyedList()
    {
		UnityScript.Lang.Array charBuyedListTemp  = null ;
		charBuyedListTemp = new UnityScript.Lang.Array() ;
		for(i=0 ; i < characterObj.Length ; i++)
			charBuyedListTemp[i] = charBuyedList[i] ;
			if(CheckNetwork.check()){
	            for (i = 0; i < characterObj.Length; i++)
	            {
	                if (productName[i] != "")
	                {
	                    try
	                    {   
	                        if(IABAndriodControl.checkHasProductNew(productName[i]))
	                        {
	                            charBuyedList[i] = "1";
								charBuyedListTemp[i] = "1";
	                        }
	                        else
	                          charBuyedListTemp[i] = "0";

	                    }
	                    catch (System.Exception)
	                    {
	                    	if(Application.platform == RuntimePlatform.Android)
								AndroidMes.print("Can not connect to the Network.");
							else
								print("Not Andriod");
	                    } 
	                }
	            }

				// Example: a saved "1" that the store reports as not owned differs from the copy.
				// Its name goes into the popup, and the whole list is replaced by the copy.
				if(checkPurchaseFail){
				string charName = null ;
				for(i=0 ; i < characterObj.Length ; i++){
					if(productName[i] != "" && !object.Equals(charBuyedList[i], charBuyedListTemp[i])){
						purchFailId.Add(i);
						purchFail = true ;
					}
				}
				
				for(int j = 0 ; j < purchFailId.Count ; j++){
					charName += ((StringArray)nameString.GetComponent(typeof(StringArray))).word[((int)purchFailId[j])] ;
					if(j != purchFailId.Count-1)charName +=",";
				}

		                if(purchFail){
		                    payFailWin.active = true ;
		                    string currLan = LocaleLanguage.getLanguage() ;
		                    if(currLan == "en")
		                    payFailLb.text = "[ff0000]Payment of "+charName+" is failed!\n[-]Please check your email.";
		                    else if(currLan == "zh")
		                    payFailLb.text = "[ff0000]"+charName+"的付款失敗。\n[-]請確認你的電子郵件。";
		                    else if(currLan == "ja")
		                    payFailLb.text = "[ff0000]"+charName+"の支払いが失敗しました !\n[-]電子メールをご確認ください。";

                			AndroidMes.print("Payment of "+charName+" is failed!");

							for(int j = 0 ; j < characterObj.Length ; j++)
							charBuyedList[j] = charBuyedListTemp[j] ;
				}



				}
			}
				// Cards with a product are redrawn from the possibly updated list.
				for (i = 0; i < characterObj.Length; i++)
		               if(productName[i] != "")
						((CharWinControl)characterObj[i].GetComponent(typeof(CharWinControl))).changeChar(i,charBuyCheck(i)) ;

    }
	
	/// <summary>
	/// Logs in first when either the SDK or the FBFN wrapper reports no login. callRq makes the
	/// login callback continue with the request.
	/// </summary>
	public void callFBRequest () {
        if (!FB.IsLoggedIn||!FBFN.IsLoggedIn())
        {
			callRq = true ;
            fbLogin();
        }
        else
        {
            fBRequest();
        }
    }

    //Login check the function will call when login success
    public void fbLogin()
    {
        FB.Login("email", fBLoginCallback);
    }

    //callback of the facebook login
    public void fBLoginCallback(FBResult response)
    {
        if (FB.IsLoggedIn)
        {
        	if(callRq)
            	fBRequest();
            print("FBLoginId:" + FB.UserId);
        }
        else
        {
            AndroidMes.print("User cancelled login");
            print("User cancelled login");
        }
    }

    /// <summary>
    /// Sends an app request with default options. The result arrives in fbRequsetCallback.
    /// </summary>
    public void fBRequest()
    {
        string message = "Inifinite Down";
        string[] suggestedIds = null;
        string reqFilters = "[\"all\",\"app_users\",\"+requestedId+\"]";
        string data = "{}";
        string title = string.Empty;
        string objectId = string.Empty;
        string actionType = string.Empty;
        string[] recipients = null;
        int limit = 0;
        FB.AppRequest(message, suggestedIds, reqFilters, recipients, limit,
            data, title, fbRequsetCallback);
    }

    /// <summary>
    /// Adds the number of recipients in the response's "to" array to rqCount, then persists it and
    /// rechecks unlocks. Example: 28 plus 3 recipients gives 31, which passes the 30 threshold and
    /// grants character 8.
    /// </summary>
    public void fbRequsetCallback( FBResult request)//callback of the facebook request
    {
        SimpleJSON.JSONNode jsonData = SimpleJSON.JSON.Parse(request.Text); //seperate the string to array
        int countRq = jsonData["to"].Count;

        if (jsonData["error"] != null)
            AndroidMes.print("Can not connect to network");
        else if (countRq > 0)
        {

            AndroidMes.print("Requset Sended");
            callRq = false ;
            rqCount += countRq;
            ReadWriteFile.writeFileInt(rqCount, "RequestCount");
            priceLabel.text = FacebookCheck();
            FacebookClearCheck();
        }
        else
        {
        	AndroidMes.print("Requset cancelled");
        }
    }

    /// <summary>
    /// Called first in Start so the SDK is initialised before any login or request.
    /// </summary>
    public void fbInit()
    {
        FB.Init(OnInitComplete, OnHideUnity, "fb");
    }

    public void OnInitComplete()
    {
    }

    public void OnHideUnity( bool isGameShown)
    {
        AndroidMes.print("Is game showing? " + isGameShown);
        print("Is game showing? " + isGameShown);
    }

	/// <summary>
	/// Loads ownership or creates it with characters 0 and 1 owned. A shorter saved list is padded
	/// with "0", and characters 0 and 1 are forced to owned. Builds the cards, optionally checks
	/// the store, then restores the previous selection.
	/// </summary>
	public void reset () {
		callRq = false ;
		charBuyedList = ReadWriteFile.readFileArrary("HeadBuyedList") ;// load角色購買記錄
		if(charBuyedList == null){
			charBuyedList = new UnityScript.Lang.Array();
			
			charBuyedList.Add("1") ;//設定初始角色
			charBuyedList.Add("1") ;
			for(i=2; i < characterObj.Length ; i++)
				charBuyedList.Add("0") ;
			
		}else{
			if(charBuyedList.length < characterObj.Length){//當角色數量大於記錄時，多加空位
				print("HeadBuyedList array not enough "+charBuyedList.length) ;
				for(i = charBuyedList.length  ; i < characterObj.Length;i++)
					charBuyedList[i] = "0" ;
			}
				
			charBuyedList[0] = "1" ;
			charBuyedList[1] = "1" ;
		}
		showCharacter();//顯示角色
		
		if(Application.platform == RuntimePlatform.Android)
		if(netCheckPurchase)
		netCheckBuyedList();

		nowBuyProductName = string.Empty ;
		
		
		sceneStage = GameObject.Find("sceneState");
		if(sceneStage != null)
		{
			// The saved selection is set as heldObject so that clickCharacter picks that card.
			// Without sceneState, heldObject stays null and card 0 is chosen.
			heldObject = characterObj[((sceneState)sceneStage.GetComponent(typeof(sceneState))).getCharSelect()].transform;//輸入物件位置
			Vector3 chPos = characterG.transform.position;
			chPos.x = ((sceneState)sceneStage.GetComponent(typeof(sceneState))).getCharGPos();
			characterG.transform.position = chPos;
			movePos = characterG.transform.position.x ;
		}
		
		clickCharacter();//執行角色物件選取設定
		
		clickCosPlane = false ;
		warningWin.active = false ;
		// Cleared so that touchCheck does not treat the restored card as being held.
		heldObject = null ;
	}
	
}
