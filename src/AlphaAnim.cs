/*
 * Ping-pongs alphaColor between alphaRange.x and alphaRange.y with SmoothDamp each frame, then
 * writes it to the sprite color, the material's _TintColor or the material color, checked in that
 * order.
 */
using UnityEngine;

[System.Serializable]
public class AlphaAnim : MonoBehaviour {

	public Vector2 alphaRange;

	public float alphaSpeed;
	
	public bool tintColor;
	
	public bool useSprite;
	
	[HideInInspector]
	public bool alpha;
	
	private Vector2 alphaTemp;
	
	[HideInInspector]
	public float alphaColor;

	public virtual void Update (){
		swapValue(alphaRange.x, alphaRange.y);
	}
	
	public virtual void swapValue(float min, float max){
		
		// The direction flips only after the value passes a bound. Aiming past each bound
		// (max*1.05, min-0.1) lets SmoothDamp cross it; for a range of (0,1) the targets are 1.05
		// and -0.1.
		if(alphaColor>max) alpha = false;
		if(alphaColor<min) alpha = true;
		
		if(alpha) alphaColor = Mathf.SmoothDamp(alphaColor, max * 1.05f, ref alphaTemp.x, alphaSpeed);
		else alphaColor = Mathf.SmoothDamp(alphaColor, min - 0.1f, ref alphaTemp.x, alphaSpeed);
	
		if(useSprite){
			Color spriteColor = (GetComponent<SpriteRenderer>()).color;
			spriteColor.a = alphaColor;
			(GetComponent<SpriteRenderer>()).color = spriteColor;
		}
		else if(tintColor) renderer.material.SetColor("_TintColor", new Color(1,1,1,alphaColor));
		else{
			Color materialColor = renderer.material.color;
			materialColor.a = alphaColor;
			renderer.material.color = materialColor;
		}
	}

}
