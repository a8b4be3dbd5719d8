/*
 * Tilts this object to follow the device accelerometer. Each frame, every enabled axis takes one
 * normalized acceleration component, scales it by a sensitivity and clamps it to a range. The
 * result is added to the starting local angles, and the rotation is slerped toward that target. A
 * disabled axis is set to 0, so the object settles back to its start angle on that axis.
 */
using UnityEngine;

[System.Serializable]
public class GravityRotation : MonoBehaviour {

	public float sensitiveX;
	public float sensitiveY;
	public float sensitiveZ;
	
	public bool rotationX;
	public bool rotationY;
	public bool rotationZ;
	
	public bool zTox;
	public bool xInY;

	public Vector2 rotationXRange;
	public Vector2 rotationYRange;
	public Vector2 rotationZRange;

	public float smoothTime;

	private Vector3 offset;
	private Vector3 rotation;

	public virtual void Start (){
		// Local angles at start; every target rotation is built relative to these.
		offset = transform.localEulerAngles;
	}

	public virtual void Update (){
		// With xInY, sideways tilt drives the y rotation, still using sensitiveX and
		// rotationXRange. Forward tilt drives x, using sensitiveY and rotationYRange.
		if(xInY){
			if(rotationX){
				rotation.y = Input.acceleration.normalized.x * sensitiveX;
				rotation.y = Mathf.Clamp(rotation.y, rotationXRange.x, rotationXRange.y);
			}else{ rotation.y = 0;}

			if(rotationY){
				rotation.x = Input.acceleration.normalized.y * sensitiveY;
				rotation.x = Mathf.Clamp(rotation.x, rotationYRange.x, rotationYRange.y);
			}else{ rotation.x = 0;}
		}else{
			if(rotationX){
				if(Input.acceleration.normalized.x < 0){
					rotation.x = Input.acceleration.normalized.x * sensitiveX;
				}else{
					rotation.x = Input.acceleration.normalized.x * sensitiveX;
				}
				// Example: normalized x 0.5 times sensitiveX 40 gives 20, which a range of (-15,
				// 15) clamps to 15.
				rotation.x = Mathf.Clamp(rotation.x, rotationXRange.x, rotationXRange.y);
			}else{ rotation.x = 0;}
			
			if(rotationY){
				if(Input.acceleration.normalized.y < 0){
					rotation.y = Input.acceleration.normalized.y * sensitiveY;
				}else{
					rotation.y = Input.acceleration.normalized.y * sensitiveY;
				}
				rotation.y = Mathf.Clamp(rotation.y, rotationYRange.x, rotationYRange.y);

			}else{ rotation.y = 0;}
		}
		
		// With zTox, roll is driven by the x component instead of z.
		if(zTox){
			if(rotationZ){
				if(Input.acceleration.normalized.x < 0){
					rotation.z = Input.acceleration.normalized.x * sensitiveZ;
				}else{
					rotation.z = Input.acceleration.normalized.x * sensitiveZ;
				}
				rotation.z = Mathf.Clamp(rotation.z, rotationZRange.x, rotationZRange.y);
			}else{ rotation.z = 0;}
		}else{
			if(rotationZ){
				if(Input.acceleration.normalized.z < 0){
					rotation.z = Input.acceleration.normalized.z * sensitiveZ;
				}else{
					rotation.z = Input.acceleration.normalized.z * sensitiveZ;
				}
				rotation.z = Mathf.Clamp(rotation.z, rotationZRange.x, rotationZRange.y);
			}else{ rotation.z = 0;}
		}

		// smoothTime acts as a rate, so a larger value reaches the target faster.
		transform.localRotation = Quaternion.Slerp(transform.localRotation, Quaternion.Euler(rotation.x + offset.x, rotation.y + offset.y, rotation.z + offset.z), Time.deltaTime * smoothTime);
	}
}
