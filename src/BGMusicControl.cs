/*
 * Destroys each AudioSource on this object whose index differs from the stage held by the camera's
 * CameraDown.
 */
using UnityEngine;

[System.Serializable]
public class BGMusicControl : MonoBehaviour {
	
	public Camera cameraObj;
	
	public virtual void musicSelect(){
		for(int ii=0;ii<this.GetComponents(typeof(AudioSource)).Length;ii++){
			if((cameraObj.GetComponent<CameraDown>()).stage != ii){
	
				Destroy(this.GetComponents(typeof(AudioSource))[ii]);	
			}
		}
	}
}
