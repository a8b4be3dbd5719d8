/*
 * On start, picks one random texture and sets x and y scale to that texture's textureSize entry
 * times reSize; textureSize needs at least as many entries as randText.
 */
using UnityEngine;

[System.Serializable]
public class RandenTexture : MonoBehaviour {

	public Texture[] randText;
	public Vector2[] textureSize;
	public Vector2 reSize;
	
	public virtual void Start (){

		if(randText.Length>0){
			int rand = Random.Range(0, randText.Length);
			renderer.material.mainTexture = randText[rand];
			Vector3 newScale = transform.localScale;
			newScale.x = textureSize[rand].x * reSize.x;
			newScale.y = textureSize[rand].y * reSize.y;
			transform.localScale = newScale;
		}
	}
	
}
