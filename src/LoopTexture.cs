using UnityEngine;

[System.Serializable]
public class LoopTexture : MonoBehaviour {
	
	public Texture[] texture;
	public float speed;

	private int count;
	private int i;
	private float startTime;
	
	public virtual void Start (){
		i = 0;
		startTime = Time.time;
	}

	public virtual void Update (){
		// Set before the index advances, so each texture shows at least one frame and i is back in
		// range for the next one.
		renderer.material.mainTexture = texture[i];
		if(Time.time - startTime >= speed){
			i ++;
			startTime = Time.time;
		}

		if(i >= texture.Length)
			i = 0;
	}
}
