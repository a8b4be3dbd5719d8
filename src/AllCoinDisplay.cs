/*
 * Shows a number as a row of digit objects, slot 0 being the units digit. Awake stores the group
 * and icon x positions; each allCoinNumDisplay call restores them, hides leading zeros, shifts the
 * group by the shown width and, for type 0, moves the icon half as far the other way, then sets
 * each slot's digit texture.
 */
using UnityEngine;

public class AllCoinDisplay : MonoBehaviour {
	
	public GameObject allCoinG;
	public GameObject allCoinNumG;
	public GameObject[] allCoinNum;
	public GameObject coinTextureObj;
	
	//0:main; 1:main Shop; 2:other
	public int type;
	
	//global offset
	private float allCoinGOffset;
	private float allCoinNumGOffset;
	
	public void Awake () {
		allCoinGOffset = allCoinG.transform.localPosition.x;
		allCoinNumGOffset = allCoinNumG.transform.localPosition.x;
	}
	
	public void allCoinNumDisplay (int _num) {
		string allCoinStr = _num.ToString().PadLeft(allCoinNum.Length, '0');
		var allCoinNumber = new int[allCoinNum.Length];
		var wordDis = allCoinNum[0].transform.localPosition.x - allCoinNum[1].transform.localPosition.x;
		
		//reset number g, and the centred coin icon
		Vector3 numGPos = allCoinNumG.transform.localPosition;
		numGPos.x = allCoinNumGOffset;
		allCoinNumG.transform.localPosition = numGPos;
		if(type == 0) {
			Vector3 coinGPos = allCoinG.transform.localPosition;
			coinGPos.x = allCoinGOffset;
			allCoinG.transform.localPosition = coinGPos;
		}
		
		for(int i = 0; i < allCoinNum.Length; i++) {
			// With five slots, 307 pads to "00307" and reads as [7,0,3,0,0]; longer numbers keep
			// only their last digits.
			int.TryParse("" + allCoinStr[allCoinStr.Length-1-i], out allCoinNumber[i]);
			
			if(i != 0) {
				allCoinNum[i].active = false;	
			}
		}
		
		// For 307 the highest non-zero digit is at i = 2, so slots 1 and 2 show and the group
		// moves 2*wordDis; slot 0 is never hidden.
		for(int i = allCoinNum.Length-1; i >= 1; i--) {
			
			if(allCoinNumber[i] > 0) {
				if(type != 1) {
					Vector3 alignPos = allCoinNumG.transform.localPosition;
					alignPos.x = i*wordDis + allCoinNumGOffset;
					allCoinNumG.transform.localPosition = alignPos;
				}
				
				for(var j = i; j >= 1; j--) {
					
					allCoinNum[j].active = true;
					
					//stage 0:center align; stage 1:fixed
					if(type == 0) {
						Vector3 coinGPos = allCoinG.transform.localPosition;
						coinGPos.x = -wordDis*i*0.5f + allCoinGOffset;
						allCoinG.transform.localPosition = coinGPos;
					}
				}
				
				break;
			}
		}
		
		for(int i = 0; i < allCoinNum.Length; i++) {
			
			allCoinNum[i].renderer.material.mainTexture = (coinTextureObj.GetComponent(typeof(TextureSize)) as TextureSize).texture[allCoinNumber[i]];
		}
	}
}
