/*
 * Shows a textured backdrop sized from a texture table and placed on top of a platform; Start
 * caches the type count and stage from PlatformControl and hides the renderer until show is
 * called.
 */
using UnityEngine;

[System.Serializable]
public class PlatformBack : MonoBehaviour {
	public Camera cameraObj;
public GameObject platformParent;
public GameObject platform;
public GameObject textureObj;

private int platformTypeMax;
private int stage;
// Use this for initialization
public virtual void Start(){
platformTypeMax = ((PlatformControl)platformParent.GetComponent(typeof(PlatformControl))).platformTypeMax;
stage = ((PlatformControl)platformParent.GetComponent(typeof(PlatformControl))).stage;
hide();
}

public virtual void  show ( int   type  ){
// The slot is type + stage * platformTypeMax, e.g. type 3 at stage 1 with 12 types gives 15; an
// empty slot leaves scale, position and renderer unchanged.
if(((TextureSize)textureObj.GetComponent(typeof(TextureSize))).texture[type + (stage * platformTypeMax)] != null){
Vector3 vect = transform.localScale;
vect.x = (1.0f * ((TextureSize)textureObj.GetComponent(typeof(TextureSize))).textureSize[type + (stage * platformTypeMax)].x)/((PlatformControl)platformParent.GetComponent(typeof(PlatformControl))).textReSize.x;
transform.localScale = vect;
vect = transform.localScale;
vect.y = (1.0f * ((TextureSize)textureObj.GetComponent(typeof(TextureSize))).textureSize[type + (stage * platformTypeMax)].y)/((PlatformControl)platformParent.GetComponent(typeof(PlatformControl))).textReSize.y;
transform.localScale = vect;
vect = transform.localScale;
// Only the width is multiplied by platformScale, after both axes were set from texture size over
// textReSize.
vect.x = transform.localScale.x * ((PlatformControl)platformParent.GetComponent(typeof(PlatformControl))).platformScale;
transform.localScale = vect;
vect = transform.localPosition;
// Lifts the object by half its own height plus half the platform's so the edges meet, then adds a
// per-texture offset.
vect.y = (transform.localScale.y / 2) + (platform.transform.localScale.y / 2) + ((TextureSize)textureObj.GetComponent(typeof(TextureSize))).textureOffset[type + (stage * platformTypeMax)];
transform.localPosition = vect;
renderer.enabled = true;
renderer.material.mainTexture = ((TextureSize)textureObj.GetComponent(typeof(TextureSize))).texture[type + (stage * platformTypeMax)];
}
}

public virtual void  hide (){
renderer.enabled = false;
}
}
