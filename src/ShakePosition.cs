/*
 * Jitters an object's local position around the spot it held at Start, on each enabled axis.
 * callShake picks a random target within the per-axis ranges, scales it by an intensity and eases
 * the position toward it. It also sets shake, after which Update repeats callShake each frame with
 * the stored intensity until shakeDisable clears the flag.
 */
using UnityEngine;

[System.Serializable]
public class ShakePosition : MonoBehaviour {

	private	Vector3 		offset;
	
	public bool				smooth;
	public float			speed				= 42.816f;			//速度
	
	public bool				shakeX				= false;			//x軸震動
	public bool				shakeY				= false;			//y軸震動
	public bool				shakeZ				= false;			//z軸震動
	
	public Vector2			potRangeX			= new Vector2(-10, 10);	//x軸範圍
	public Vector2			potRangeY			= new Vector2(-10, 10);	//y軸範圍
	public Vector2			potRangeZ			= new Vector2(-1, 1);		//z軸範圍
	
	private	Vector3			rand;							//隨機位置
	
	public	bool			shake				= false;			//啟動震動
	
	[HideInInspector]
	public	float			intstyTemp;
	
	// Use this for initialization
	public void Start () {
	
		offset			= transform.localPosition;
	}
	
	// Update is called once per frame
	public void Update () {
		
		//碰到震動，開啟並取得目前要震動的強度
		if(shake)	callShake(intstyTemp);
	}
	
	public void shakeDisable () {
		
		shake			= false;
	}														//關閉震動
	
	public void callShake	(	float intensity) {
	
		intstyTemp		= intensity;
		
		//震動是否平滑
		if(smooth){
			
			//平滑陣容逼近目標隨機座標
			if(rand.z*0.9f<=transform.localEulerAngles.z+offset.z) {
				
				// In smooth mode, a new target is drawn only when this comparison of rand.z
				// against the z Euler angle plus offset.z holds; otherwise the previous target is
				// kept.
				rand		= new Vector3(Random.Range(potRangeX.x, potRangeX.y)		//亂距
									 ,Random.Range(potRangeY.x, potRangeY.y)
									 ,Random.Range(potRangeZ.x, potRangeZ.y));
			}
			
		}else {
			
			//直接取得隨機點
			rand		= new Vector3(Random.Range(potRangeX.x, potRangeX.y)			//亂距
								 ,Random.Range(potRangeY.x, potRangeY.y)
								 ,Random.Range(potRangeZ.x, potRangeZ.y));
		}
		
		//開始震動
		if(shakeX) {
			Vector3 tempPos					= transform.localPosition;
			// A Lerp by deltaTime*speed moves a fraction of the remaining distance. With the
			// default speed of 42.816 at 60 fps, that fraction is about 0.71. Because Lerp clamps
			// t at 1, frames longer than about 23 ms jump straight to the target.
			tempPos.x						= Mathf.Lerp(transform.localPosition.x
														 ,offset.x+(rand.x*intstyTemp)
														 ,Time.deltaTime*speed);		//湊至目標點
			transform.localPosition			= tempPos;
		}
		
		if(shakeY) {
			Vector3 tempPos					= transform.localPosition;
			tempPos.y						= Mathf.Lerp(transform.localPosition.y
														 ,offset.y+(rand.y*intstyTemp)
														 ,Time.deltaTime*speed);		//湊至目標點
			transform.localPosition			= tempPos;
		}
		
		if(shakeZ) {
			Vector3 tempPos					= transform.localPosition;
			tempPos.z						= Mathf.Lerp(transform.localPosition.z
														 ,offset.z+(rand.z*intstyTemp)
														 ,Time.deltaTime*speed);		//湊至目標點
			transform.localPosition			= tempPos;
		}
		
		shake			= true;
	}														//得到震動Packer
}
