/*
 * Spins an object about each enabled local axis at rotateSpeed degrees per second, optionally on
 * top of its starting rotation.
 */
using UnityEngine;

[System.Serializable]
public class RotationAnim : MonoBehaviour {

	public float		rotateSpeed				= 1.0f;						//旋轉速度
	
	public bool			rotationX				= false;					//x軸旋轉
	public bool			rotationY				= false;					//y軸旋轉
	public bool			rotationZ				= false;					//z軸旋轉
	
	public bool			offset					= false;					//是否偏移
	private	Vector3 	offsetRot				= new Vector3(0,0,0);		//偏移角度
	private Vector3		rotation				= new Vector3(0,0,0);		//旋轉速度
	
	// Use this for initialization
	public void Start () {
		
		//取得偏移初始值
		offsetRot	= transform.localEulerAngles;
	}
	
	// Update is called once per frame
	public void Update () {
		
		// Disabling an axis resets its accumulated angle to 0, so re-enabling it starts that spin
		// again from the offset.
		if(rotationX)		rotation.x	+= rotateSpeed * Time.deltaTime;
		else				rotation.x	= 0;
		
		if(rotationY)		rotation.y	+= rotateSpeed * Time.deltaTime;
		else				rotation.y	= 0;
		
		if(rotationZ)		rotation.z	+= rotateSpeed * Time.deltaTime;
		else				rotation.z	= 0;
		
		//是否有角度偏移
		if(offset) {
			// With offset on, the angles captured in Start are added, so the spin continues from
			// the object's placed orientation instead of snapping to zero.
			transform.localRotation	= Quaternion.Euler(rotation.x+offsetRot.x
													  ,rotation.y+offsetRot.y
													  ,rotation.z+offsetRot.z);
		}else {
			
			//完成旋轉
			transform.localRotation	= Quaternion.Euler(rotation.x
													  ,rotation.y
													  ,rotation.z);
		}
		
	}																										//沿指定軸旋轉物件
}
