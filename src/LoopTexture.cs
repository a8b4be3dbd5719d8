using UnityEngine;

[System.Serializable]
public class LoopTexture : MonoBehaviour {
	
	public Texture[] texture;
	public float speed;

	private int count;
	private int index;
	private float startTime;
	
	public virtual void Start (){
		index = 0;
		startTime = Time.time;
	}

	public virtual void Update (){
		// Set before the index advances, so each texture shows at least one frame and index is
		// back in range for the next one.
		renderer.material.mainTexture = texture[index];
		if(Time.time - startTime >= speed){
			index ++;
			startTime = Time.time;
		}

		if(index >= texture.Length)
			index = 0;
	}
}
