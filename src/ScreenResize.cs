using UnityEngine;

public class ScreenResize : MonoBehaviour {
	
	public Camera cameraObj;
	
	public GameObject[] reSizeObj;
	public GameObject[] fixObj;
	
	private Vector3 viewportLD;
	private Vector3 viewportRU;
	private float viewportHeigh;
	private float viewportWeigh;
	
	[HideInInspector]
	public float upperLimit;
	[HideInInspector]
	public float lowerLimit;
	
	[HideInInspector]
	public float rightLimit;
	[HideInInspector]
	public float leftLimit;
	
	private float defaultHeigh;
	private float defaultWeight;
	
	private Vector2 reSizeRatio;
	
	public void Awake() {
		reSize();
	}
	
	public void reSize() {
		defaultHeigh = 40.0f / (20/cameraObj.orthographicSize);
		defaultWeight = 26.68629f / (20/cameraObj.orthographicSize);
		
		viewportLD = cameraObj.ViewportToWorldPoint(new Vector3(0, 0, cameraObj.nearClipPlane));
		viewportRU = cameraObj.ViewportToWorldPoint(new Vector3(1, 1, cameraObj.nearClipPlane));
		
		viewportHeigh = Mathf.Abs(viewportRU.y - viewportLD.y);
		viewportWeigh= Mathf.Abs(viewportRU.x - viewportLD.x);
		
		upperLimit = viewportRU.y;
		lowerLimit = viewportLD.y;
		
		if(viewportHeigh < defaultHeigh || viewportWeigh < defaultWeight) {
			
			if(((defaultHeigh*1.0f) / (viewportHeigh*1.0f)) > ((defaultWeight*1.0f) / (viewportWeigh*1.0f))) {
				
				reSizeRatio = new Vector2(viewportHeigh/defaultHeigh, viewportHeigh/defaultHeigh);
				
			}else {
				reSizeRatio = new Vector2(viewportWeigh/defaultWeight, viewportWeigh/defaultWeight);	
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
			fixedPos.y = fixObj[i].transform.position.y * (1.0f/reSizeRatio.y);
			fixObj[i].transform.position = fixedPos;
			
		}
	}
	
	public void Update () {
	
	}
}
