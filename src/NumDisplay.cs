/*
 * Shows a number as a row of digit objects, slot 0 being the units digit: the saved AllCoin total
 * or coinValue at Awake, or any value later passed to updataNum. Positions are read and written in
 * local space when useLocate is set and in world space otherwise. Each draw hides leading zeros,
 * shifts the group for left or centre alignment and textures the visible slots.
 */
using UnityEngine;

public class NumDisplay : MonoBehaviour {
	
	public GameObject coinG;
	public GameObject numberTexture;
	public GameObject coinNumberG;
	public GameObject[] coinNumber;
	public GameObject fileScript;
	
	public bool useAllCoin;
	public int coinValue;
	
	private int allCoin;

	//global offset
	private float coinGOffset;
	private float coinNumGOffset;
	
	//0:main; 1:main Shop; 2:other
	public int type;
		
	//object position align
	public align alignType;
	public bool useLocate = false;
	private float wordDis;
	
	public void Awake () {
		
		if(useLocate) {
			// Spacing is an absolute value, so alignment shifts always go toward positive x;
			// coinNumber needs at least two slots.
			wordDis = Mathf.Abs(coinNumber[0].transform.localPosition.x - coinNumber[1].transform.localPosition.x);
			coinGOffset = coinG.transform.localPosition.x;
			coinNumGOffset = coinNumberG.transform.localPosition.x;
		}else {
			wordDis = Mathf.Abs(coinNumber[0].transform.position.x - coinNumber[1].transform.position.x);
			coinGOffset = coinG.transform.position.x;
			coinNumGOffset = coinNumberG.transform.position.x;
		}
		
		if(useAllCoin) {
			allCoin = ReadWriteFile.readFileToInt("AllCoin");
			
			numberDisplay(allCoin, coinNumber, coinNumberG);
		}else {
			numberDisplay(coinValue, coinNumber, coinNumberG);
			
		}
	}
	
	public void updataNum (int num) {
		numberDisplay(num, coinNumber, coinNumberG);
	}
	
	public void numberDisplay (int _num, GameObject[] obj, GameObject objG) {
		string allCoinStr = _num.ToString().PadLeft(obj.Length, '0');
		var allCoinNumber = new int[obj.Length];
		
		for(int i = 0; i < obj.Length; i++) {
			int.TryParse("" + allCoinStr[allCoinStr.Length-1-i], out allCoinNumber[i]);
			
			if(i != 0) {
				obj[i].active = false;	
			}
		}
		
		// For 45 in four slots, digits are [5,4,0,0] and i = 1: left puts the group at wordDis,
		// centre at 0.5*wordDis, plus coinNumGOffset in world mode, where the coin icon goes to
		// coinGOffset - 0.5*wordDis. With one digit nothing moves, so the group keeps its last
		// position.
		for(int i = obj.Length-1; i >= 1; i--) {
			
			if(allCoinNumber[i] > 0) {
				//stage 0:left align; stage 1:center
				if(alignType == align.Left) {
					
					if(useLocate) {
						Vector3 localPos = objG.transform.localPosition;
						localPos.x = i*wordDis;
						objG.transform.localPosition = localPos;
					}else {
						Vector3 worldPos = objG.transform.position;
						worldPos.x = i*wordDis + coinNumGOffset;
						objG.transform.position = worldPos;
					}
				}else if(alignType == align.Center) {
					
					if(useLocate) {
						Vector3 localPos = objG.transform.localPosition;
						localPos.x = +0.5f*i*wordDis;
						objG.transform.localPosition = localPos;
					}else {
						Vector3 worldPos = objG.transform.position;
						worldPos.x = +0.5f*i*wordDis + coinNumGOffset;
						objG.transform.position = worldPos;
						
						Vector3 coinGPos = coinG.transform.position;
						coinGPos.x = -wordDis*i*0.5f + coinGOffset;
						coinG.transform.position = coinGPos;
					}
				}
				
				for(var j = i; j >= 1; j--) {
					obj[j].active = true;
				}
				
				break;
			}
		}
		
		for(int i = 0; i < obj.Length; i++) {
			if(obj[i].active == true) {
				// Without numberTexture, the TextureSize on this object supplies the digit
				// textures.
				if(numberTexture == null) {
					obj[i].renderer.material.mainTexture = (GetComponent(typeof(TextureSize)) as TextureSize).texture[allCoinNumber[i]];
				}else {
					obj[i].renderer.material.mainTexture = (numberTexture.GetComponent(typeof(TextureSize)) as TextureSize).texture[allCoinNumber[i]];
				}
			}
		}
	}
}
