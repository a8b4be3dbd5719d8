using UnityEngine;

[System.Serializable]
public class TextureSizeChar : MonoBehaviour {	
	
	/// <summary>
	/// Indices are expected to line up across character, characterNoBuy, characterPrice and fbObj.
	/// </summary>
	public Texture[] character;	//캐릭터 텍스쳐
	public Texture[] characterNoBuy;	//캐릭터 텍스쳐

	public float[]  characterPrice;	//캐릭터의 가격
	public bool[]  fbObj;				//페이스북 오브젝트 여부

}
