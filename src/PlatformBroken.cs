/*
 * Shows or hides a broken-platform object, texturing it and each child from the same table slot;
 * the stage comes from the camera's CameraDown, not from PlatformControl.
 */
using UnityEngine;

[System.Serializable]
public class PlatformBroken : MonoBehaviour {
	public Camera cameraObj;
public GameObject platformParent;
public GameObject platform;
public GameObject textureObj;

private int platformTypeMax;
private int stage;
// Use this for initialization
public virtual void Start(){
platformTypeMax = ((PlatformControl)platformParent.GetComponent(typeof(PlatformControl))).platformTypeMax;
stage = ((CameraDown)cameraObj.GetComponent(typeof(CameraDown))).stage;
}

public virtual void  show ( int   type  ){
gameObject.active = true;
renderer.material.mainTexture = ((TextureSize)textureObj.GetComponent(typeof(TextureSize))).texture[type + (stage * platformTypeMax)];
for(int i = 0; i < transform.GetChildCount(); i++){
// Each child reads its own PlatformBroken textureObj but uses this object's stage and
// platformTypeMax for the index.
transform.GetChild(i).renderer.material.mainTexture = ((TextureSize)((PlatformBroken)transform.GetChild(i).GetComponent(typeof(PlatformBroken))).textureObj.GetComponent(typeof(TextureSize))).texture[type + (stage * platformTypeMax)];
}
}

public virtual void  hide (){
gameObject.active = false;
}
}
