/*
 * At start, copies the current stage's block of textures and sizes from TextureSize into this
 * object's arrays.
 */
using UnityEngine;

[System.Serializable]
public class RotatePlatform : MonoBehaviour {

	public Camera cameraObj;
	
	public Texture[] platformTexture;
	public Vector2[] platformTextSize;
	
	public GameObject textureObj;
	// Use this for initialization
	public void Start () {
		
		int stageNumTemp										= cameraObj.GetComponent<CameraDown>().stage;
	
		//開新的陣列，設定平台貼圖
			for(int i = 0; i < platformTexture.Length; i++) {
				
				// The inspector-set length of platformTexture is the block size. For example,
				// stage 1 with 4 textures reads entries 4 to 7.
				platformTexture[i]			= textureObj.GetComponent<TextureSize>().texture[i+stageNumTemp*platformTexture.Length];
				
			}
			
			platformTextSize			= new Vector2[platformTexture.Length];
			
			//設定平台貼圖大小
			for(int s = 0; s < platformTexture.Length; s++) {
				
				// Entries with no texture keep a zero size.
				if(platformTexture[s] != null) {
					
					platformTextSize[s].x	= textureObj.GetComponent<TextureSize>().textureSize[s+stageNumTemp*platformTexture.Length].x;
					platformTextSize[s].y	= textureObj.GetComponent<TextureSize>().textureSize[s+stageNumTemp*platformTexture.Length].y;
				}
				
			}
	}
	
	// Update is called once per frame
	public void Update () {
	
	}
}
