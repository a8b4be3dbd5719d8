/*
 * Runs the coin shop screen: it loads the saved coin total, lists three products with prices and
 * handles touch or mouse presses on its buttons. A buy press asks IABAndriodControl for a purchase
 * and sets a flag that Update polls each frame; once the product is reported, buySuce raises the
 * target total, saves it, plays effects and consumes the product. Update counts the shown total up
 * to that target, and exit saves it and loads a scene chosen through sceneState.
 */
using UnityEngine;

public class CoinShop : MonoBehaviour {
	
	public GameObject sound;
	public Camera cameraObj;
	public GameObject allCoinObj;
	
	public GameObject fileScript;
	public GameObject yes;
	public GameObject no;
	public GameObject warningWin;
	public GameObject buyUpperBtm;
	public GameObject buyMiddleBtm;
	public GameObject buyLowerBtm;
	public float[] prodPrice;
	
	private int buyBtmID;
	
	public GameObject exit;
	
	private Transform _object;
		
	private int allCoin;
	private int coinPrice;
	private int i;
	private AudioSource btmPushed;
	private AudioSource buySd1;
	private AudioSource buySd2;
	
	//button scaling
	public Vector2 scaleSize;
	private Vector3 scaleTemp;
	//mouse drag
	private Vector3 csOldPos;
	private Vector3 csStartPos;
	private float movePos;//total move distance
	private float moveUnit;//mouse move distance per frame
	
	//Word
	public UILabel introLabel;
	public UILabel[] priceLabel;
	public GameObject priceCoinIcon;
	
	public GameObject allCoinNumberObjG;
	
	//product ID
	public string[] productName;
	public int[] addCoins;
	private bool callCharNew = false;
	
	public void Start () {		
		var audios = sound.GetComponents(typeof(AudioSource));
		btmPushed = audios[0] as AudioSource;
		buySd1 = audios[1] as AudioSource;
		buySd2 = audios[2] as AudioSource;
		
		// Changes the global physics gravity, which applies to every rigidbody, not only this
		// screen's.
		Physics.gravity = new Vector3(0, -40, 0);
		
		allCoin = ReadWriteFile.readFileToInt("AllCoin");
		coinToBe = allCoin;
		(allCoinObj.GetComponent(typeof(AllCoinDisplay)) as AllCoinDisplay).allCoinNumDisplay(allCoin);
		reset();
	}
	
	
	public ParticleSystem coinParticle;
	
	string nowBuyProductName;
	bool buyStateCheck = false;
	int coinToBe;
	private GameObject sceneStage;
	
	public void Update () {	
		touchCheck();
		
		if(Input.GetKeyDown(KeyCode.Escape)) {
			warningWin.active = true;
		}
		
		//IAB
		if(buyStateCheck && IABAndriodControl.checkHasProductNew(productName[buyBtmID])) {
			buySuce();
			buyStateCheck = false;
		}
		
		// Counts up 100 per frame and clamps: from 250 toward 500 it shows 350, 450, then 500.
		if(allCoin < coinToBe) {
			
			allCoin += 100;
			
			if(allCoin > coinToBe) {
				
				allCoin = coinToBe;
				
			}
			
			(allCoinNumberObjG.GetComponent(typeof(AllCoinDisplay)) as AllCoinDisplay).allCoinNumDisplay(allCoin);
		}
	}
	
	public void btmAction(Transform _object) {
		Ray ray = cameraObj.ScreenPointToRay(Input.mousePosition);
		GameObject btmObj = _object.gameObject;

		if(btmObj == yes) {
			Application.Quit();
		}else if(btmObj == no) {
			warningWin.active = false;
		}else if (btmObj == buyUpperBtm) {
			buyBtmID = 0;
			buy();
		}else if(btmObj == buyMiddleBtm) {
			buyBtmID = 1;
			buy();
		}else if(btmObj == buyLowerBtm) {
			buyBtmID = 2;
			buy();
		}else if(btmObj == exit) {
			// Saves the target rather than the shown count, so coins still counting up are kept.
			save(coinToBe);	
				
			GameObject sceneStateObj = GameObject.Find("sceneState");
				
			if(sceneStateObj != null) {
				int backToScene = (sceneStateObj.GetComponent(typeof(sceneState)) as sceneState).getPrevScene();
					
				// When getBackToChar is true it is cleared and load number 4 is set; otherwise the
				// getPrevScene value is set. Both paths load scene 3, and without a sceneState
				// object scene 0 loads.
				if((sceneStateObj.GetComponent(typeof(sceneState)) as sceneState).getBackToChar() == true) {
					(sceneStateObj.GetComponent(typeof(sceneState)) as sceneState).setBackToChar(false);
					(sceneStateObj.GetComponent(typeof(sceneState)) as sceneState).setLoadNum(4);
					Application.LoadLevel(3);
						
				}else {
			
					(sceneStateObj.GetComponent(typeof(sceneState)) as sceneState).setLoadNum(backToScene);
					Application.LoadLevel(3);
		
				}
			}else {
				
				Application.LoadLevel(0);
				
			}
 		}
	}
	
	public void buySuce() {
		//save file to get All coin
		coinToBe += addCoins[buyBtmID];
		save(coinToBe);	
		
		buySd1.Play();
		buySd2.Play();
		
		coinParticle.Clear();
		coinParticle.Play();
		
		(allCoinNumberObjG.GetComponent(typeof(AllCoinDisplay)) as AllCoinDisplay).allCoinNumDisplay(allCoin);
		// Larger packs give more particles: 100, 250 or 400 for IDs 0, 1 and 2.
		coinParticle.maxParticles = 100 + buyBtmID*150;

		//IAB
		IABAndriodControl.consumePurches(productName[buyBtmID]);

	}
	
	public void buy () {
		//IAB
		IABAndriodControl.consumePurches(productName[buyBtmID]);
		IABAndriodControl.purchase(productName[buyBtmID]);
		buyStateCheck = true;

	}
	
	public void save (int coin) {
		ReadWriteFile.writeFileInt(coin, "AllCoin");	
	}
	
	//touch function
	
	public void touchCheck () {
		RaycastHit hit;
		Ray ray = cameraObj.ScreenPointToRay(Input.mousePosition);
	
		// A mouse press is taken only with no active touch and nothing already held; the hit
		// transform becomes the held button.
		if (Input.GetMouseButtonDown(0) && (Input.touchCount == 0) && (_object == null) && Physics.Raycast (ray, out hit,  float.PositiveInfinity)){
			_object = hit.transform;   
			scaleTemp = _object.localScale;
			
			btmPushed.Play();
		}
		
		if (Input.touchCount > 0 && (_object == null) && Physics.Raycast (ray, out hit,  float.PositiveInfinity)){
			_object = hit.transform;
			scaleTemp = _object.localScale;
			
			btmPushed.Play();
		}
		
		if(_object != null) {
			if(Input.touchCount <= 1) {	
				if(Input.touchCount > 0) {
					if(Input.GetTouch(0).phase == TouchPhase.Ended)
						btmAction(_object);
				}else if(Input.GetMouseButtonUp(0)){
					btmAction(_object);
				}
			}
			
			// Scale is rebuilt from scaleTemp each frame, so the press scaling does not compound
			// while held.
			_object.localScale = new Vector3(scaleTemp.x * scaleSize.x, _object.localScale.y, _object.localScale.z);
			_object.localScale = new Vector3(_object.localScale.x, scaleTemp.y * scaleSize.y, _object.localScale.z);
		}
		
		if (Input.GetMouseButtonUp(0)) {
			if(_object != null)
				_object.localScale = scaleTemp;

			_object = null;
		}
	}
	
	
	public void reset () {	
		
		// Fixed at three, so productName, priceLabel and prodPrice each need at least three
		// entries.
		for(int i = 0; i < 3; i++) {
			
			string price = "error";
			price = IABAndriodControl.getProductPrice(productName[i]);
			
			// An "error" price falls back to the inspector price shown in US dollars.
			if(price == "error") {
				priceLabel[i].text = "[-]US$" + prodPrice[i];
			}else {
				priceLabel[i].text = "[-]" + price;
			}
			
			IABAndriodControl.consumePurches(productName[i]);
		}
		
		warningWin.active = false;
		
		_object = null;
	}
}
