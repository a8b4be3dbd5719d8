/*
 * In Awake, applies texture, or spriteTexture if texture is unset, only when the camera's
 * CameraDown.stage equals this component's stage.
 */
using UnityEngine;

public class TextureByStage : MonoBehaviour {
	public Camera cameraObj;
	
	public int stage;
	
	public Texture texture;
	public Sprite spriteTexture;
	
	public void Awake() {
		if((cameraObj.GetComponent(typeof(CameraDown)) as CameraDown).stage == stage) {
			if(texture != null) {
				renderer.material.mainTexture = texture;
			}else if(spriteTexture != null) {
				(GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = spriteTexture;
			}
		}
	}
}
