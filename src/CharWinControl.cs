/*
 * Shows one character in a shop window. changeChar picks a texture from the TextureSizeChar arrays
 * on textureObj and toggles the sold-out mark. getPrice reads the price array with the same index,
 * so that index must be valid for every array used.
 */
using UnityEngine;

[System.Serializable]
public class CharWinControl : MonoBehaviour {
	public GameObject textureObj;
	public GameObject characterObj;
	[HideInInspector]
	public int characterNum;
	public GameObject soldOut;
	
	public virtual void Awake() {
		Vector3 angle=soldOut.transform.localEulerAngles;
		// Each window gets its own random tilt between -60 and 15 degrees.
		angle.z=Random.Range(-60f,15f);
		soldOut.transform.localEulerAngles=angle;
	}	
	
	public virtual void changeChar(int _charNum,bool buyed) {
		if(buyed){
			characterObj.renderer.material.mainTexture=(textureObj.GetComponent(typeof(TextureSizeChar)) as TextureSizeChar).character[_charNum];
			soldOut.active=true;
		}
		else{
			soldOut.active=false;
			// An unbought character uses its characterNoBuy texture only when its fbObj entry is
			// set; otherwise it looks the same as a bought one.
			if((textureObj.GetComponent(typeof(TextureSizeChar)) as TextureSizeChar).fbObj[_charNum])
				characterObj.renderer.material.mainTexture=(textureObj.GetComponent(typeof(TextureSizeChar)) as TextureSizeChar).characterNoBuy[_charNum];
			else
				characterObj.renderer.material.mainTexture=(textureObj.GetComponent(typeof(TextureSizeChar)) as TextureSizeChar).character[_charNum];
		}
		characterNum=_charNum;
	}
	public virtual float getPrice(int _charNum) {
		return (textureObj.GetComponent(typeof(TextureSizeChar)) as TextureSizeChar).characterPrice[_charNum];
	}
}
