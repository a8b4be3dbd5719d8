/*
 * Swaps the main texture on costumeObj's material to a head or body costume texture, taken from
 * TextureSizeCloth arrays on textureObj, and stores the chosen index for that slot.
 */
using UnityEngine;

[System.Serializable]
public class ClothControl : MonoBehaviour {
	
	public GameObject textureObj;	//헤드 텍스쳐 배열을 가지고있는 GameObject
	public GameObject costumeObj; 	//텍스쳐를 적용시킬 GameObject


	[HideInInspector]
	public int costumeHeadNum;		//헤드 인덱스
	[HideInInspector]
	public int costumeBodyNum;		//바디 인덱스
	
	

	public virtual void Start () {

	}
	
	//명령어로 수행할 함수
	public virtual void changeCostume(int _costumeNum, int _type, bool buyed){

		// _type 0 uses the head arrays and 1 the body arrays; any other value changes nothing, and
		// buyed picks the bought or not-bought array.
		if(_type == 0){
			if(buyed)
				costumeObj.renderer.material.mainTexture = textureObj.GetComponent<TextureSizeCloth>().head[_costumeNum];
			else 
				costumeObj.renderer.material.mainTexture = textureObj.GetComponent<TextureSizeCloth>().headNoBuy[_costumeNum];
				
			// The index is stored whether or not the costume is bought.
			costumeHeadNum = _costumeNum;

		}

		if(_type == 1){
			if(buyed)
				costumeObj.renderer.material.mainTexture = textureObj.GetComponent<TextureSizeCloth>().body[_costumeNum];
			else
				costumeObj.renderer.material.mainTexture = textureObj.GetComponent<TextureSizeCloth>().bodyNoBuy[_costumeNum];
				
			costumeBodyNum = _costumeNum;

		}
	}
}
