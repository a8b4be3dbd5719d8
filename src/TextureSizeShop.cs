/*
 * Switches this object's texture to a head (_type 0) or body (_type 1) costume, taken from the
 * bought or not-bought array by the buyed flag, and records the chosen index; other _type values
 * do nothing.
 */
using UnityEngine;

public class TextureSizeShop : MonoBehaviour {
	
	public GameObject buyTick;
	
	public Texture[] head;
	public Texture[] body;
	
	public Texture[] headNoBuy;
	public Texture[] bodyNoBuy;
	
	[HideInInspector]
	public int costumeHeadNum;
	[HideInInspector]
	public int costumeBodyNum;
	
	public int[] headPrice;
	public int[] bodyPrice;
	
	public void Start () {
	
	}
	
	public void changeCostume (int _costumeNum, int _type, bool buyed) {
		if(_type == 0) {
			
			if(buyed == true) {
			
				renderer.material.mainTexture = head[_costumeNum];
				
			}else {
				
				renderer.material.mainTexture = headNoBuy[_costumeNum];
				
			}
			
			costumeHeadNum = _costumeNum;
		}
		
		if(_type == 1) {
		
			if(buyed == true) {
				
				renderer.material.mainTexture = body[_costumeNum];
			
			}else {
				
				renderer.material.mainTexture = bodyNoBuy[_costumeNum];
				
			}
			
			costumeBodyNum = _costumeNum;
		}
	}
	
	public void buyTickChange (bool _buy) {
		// Only ever shows the tick; reset is what hides it.
		if(_buy == true) 
			buyTick.active = true;	
	}
	
	public void reset () {
		buyTick.active = false;	
	}
	
}
