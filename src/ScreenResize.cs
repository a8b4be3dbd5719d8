/*
 * Scales a set of objects down when the camera shows less than a reference area, and exposes the
 * viewport's top and bottom world y as upperLimit and lowerLimit.
 */
using UnityEngine;

public class ScreenResize : MonoBehaviour {
	
	public Camera cameraObj;
	
	public GameObject[] reSizeObj;
	public GameObject[] fixObj;
	
	private Vector3 viewportLD;
	private Vector3 viewportRU;
	private float viewportHeight;
	private float viewportWidth;
	
	[HideInInspector]
	public float upperLimit;
	[HideInInspector]
	public float lowerLimit;
	
	[HideInInspector]
	public float rightLimit;
	[HideInInspector]
	public float leftLimit;
	
	private float defaultHeight;
	private float defaultWidth;
	
	private Vector2 reSizeRatio;
	
	public void Awake() {
		reSize();
	}
	
	public void reSize() {
		// The reference area is 40 by 26.68629 at orthographic size 20, scaled linearly: size 10
		// gives 20 by 13.34.
		defaultHeight = 40.0f / (20/cameraObj.orthographicSize);
		defaultWidth = 26.68629f / (20/cameraObj.orthographicSize);
		
		viewportLD = cameraObj.ViewportToWorldPoint(new Vector3(0, 0, cameraObj.nearClipPlane));
		viewportRU = cameraObj.ViewportToWorldPoint(new Vector3(1, 1, cameraObj.nearClipPlane));
		
		viewportHeight = Mathf.Abs(viewportRU.y - viewportLD.y);
		viewportWidth= Mathf.Abs(viewportRU.x - viewportLD.x);
		
		upperLimit = viewportRU.y;
		lowerLimit = viewportLD.y;
		
		if(viewportHeight < defaultHeight || viewportWidth < defaultWidth) {
			
			// Uses the ratio of the tighter axis so both fit: a 20 by 11.25 view at size 10 gives
			// width factor 1.19 above height factor 1, so the scale becomes 11.25/13.34, about
			// 0.84.
			if(((defaultHeight*1.0f) / (viewportHeight*1.0f)) > ((defaultWidth*1.0f) / (viewportWidth*1.0f))) {
				
				reSizeRatio = new Vector2(viewportHeight/defaultHeight, viewportHeight/defaultHeight);
				
			}else {
				reSizeRatio = new Vector2(viewportWidth/defaultWidth, viewportWidth/defaultWidth);	
			}
			
			for(var i = 0; i < reSizeObj.Length; i++) { 
			
				reSizeObj[i].transform.localScale = new Vector3(reSizeRatio.x, reSizeRatio.y, 1);
			}
			
			fixPos();
		}
	}
	
	public void fixPos() {
		for(var i = 0; i < fixObj.Length; i++) {
			
			Vector3 fixedPos = fixObj[i].transform.position;
			// Divides each fixed object's world y by the scale ratio, about 1.19x for a 0.84
			// ratio.
			fixedPos.y = fixObj[i].transform.position.y * (1.0f/reSizeRatio.y);
			fixObj[i].transform.position = fixedPos;
			
		}
	}
	
	public void Update () {
	
	}
}
