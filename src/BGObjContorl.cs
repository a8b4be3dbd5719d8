/*
 * Scrolls a stack of background parts upward at the camera's fall speed times speed, and wraps any
 * part that rises past the top back below the stack; reset restores their starting heights.
 */
using UnityEngine;

[System.Serializable]
public class BGObjContorl : MonoBehaviour {
	
	public GameObject player;

	public GameObject[] parts;
	public GameObject cameraObj;
	
	public float speed;
	private float partsHigh;
	private int moveID;
	
	private float[] startPos;
	
	public float limitOffset;
	
	public virtual void Start (){
		startPos = new float[this.parts.Length];
	    // The spacing comes from the first two parts, so there must be at least two and they are
	    // taken as evenly spaced.
	    partsHigh = this.parts[1].transform.localPosition.y - this.parts[0].transform.localPosition.y;
	    
	   	for(int i=0;i<this.parts.Length;i++){
			startPos[i] = this.parts[i].transform.localPosition.y;
	   	}
	}
	
	public virtual void Update (){
			
		for(int i=0;i<this.parts.Length;i++){
			Vector3 partPos = this.parts[i].transform.localPosition;
			partPos.y += (cameraObj.GetComponent<CameraDown>()).fallSpeed * speed * Time.deltaTime;
			this.parts[i].transform.localPosition = partPos;
			if(Time.frameCount % 2 == 0){
				// This is checked every other frame. With 3 parts 10 apart and an offset of 2, a
				// part above 22 drops by 30.
				if(this.parts[i].transform.localPosition.y > (this.parts.Length-1)*partsHigh + limitOffset){
					partPos = this.parts[i].transform.localPosition;
					partPos.y -= partsHigh * this.parts.Length; 
					this.parts[i].transform.localPosition = partPos;
				}
			}
		}
	}
	
	public virtual void reset(){
		for(int i=0;i<this.parts.Length;i++){
			Vector3 partPos = this.parts[i].transform.localPosition;
			partPos.y = startPos[i];
			this.parts[i].transform.localPosition = partPos;
		}
	}
	
	
	
}
