/*
 * Pulses x and y scale back and forth between the two sizeRange values, which Awake turns into
 * absolute scales. Each call eases with SmoothDamp or with a fixed-fraction Lerp, at a speed
 * jittered on every call.
 */
using UnityEngine;

[System.Serializable]
public class SizeAnim : MonoBehaviour {
	
	public Vector2 sizeRange;
	
	public float scaleDefSpeed;
	private float scaleSpeed;
	
	private bool scaling;
	
	private Vector2 scale;
	
	public bool always;
	
	public bool notUseTime;
	
	public virtual void Awake (){
		// For example, a scale of 2 with a range of (0.8,1.2) becomes (1.6,2.4).
		sizeRange.x = transform.localScale.x*sizeRange.x;
		sizeRange.y = transform.localScale.y*sizeRange.y;
	}
	
	public virtual void Update (){
		if(always){
			// Random.Range with integer arguments excludes the maximum, so it returns 0 here, and
			// this holds once time is past zero.
			if(Time.time>Random.Range(0, 1)){
				swapValue(sizeRange.x, sizeRange.y);
			}
		}
	}

	public virtual void swapValue(float min, float max){

		// The direction flips within 5% of a bound, because the easing never lands exactly on it.
		if(transform.localScale.x>=max - Mathf.Abs(max)*0.05f) scaling = false;
		else if(transform.localScale.x<=min + Mathf.Abs(min)*0.05f) scaling = true;
		
		// The factor runs from 0.7 to 1.3, so a default of 0.2 gives 0.14 to 0.26.
		scaleSpeed = scaleDefSpeed * Random.Range(0.7f,1.3f);
		
		Vector3 newScale = transform.localScale;
		if(scaling){
			if(notUseTime){
				newScale.x = Mathf.Lerp(newScale.x, max, scaleSpeed);
				newScale.y = Mathf.Lerp(newScale.y, max, scaleSpeed);
			}
			else{
				newScale.x = Mathf.SmoothDamp(newScale.x, max, ref scale.x, scaleSpeed);
				newScale.y = Mathf.SmoothDamp(newScale.y, max, ref scale.y, scaleSpeed);
			}
		}
		else{
			if(notUseTime){
				newScale.x = Mathf.Lerp(newScale.x, min, scaleSpeed);
				newScale.y = Mathf.Lerp(newScale.y, min, scaleSpeed);
			}
			else{
				newScale.x = Mathf.SmoothDamp(newScale.x, min, ref scale.x, scaleSpeed);
				newScale.y = Mathf.SmoothDamp(newScale.y, min, ref scale.y, scaleSpeed);
			}
		}
		transform.localScale = newScale;
	}
}
