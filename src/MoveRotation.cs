using UnityEngine;

[System.Serializable]
public class MoveRotation : MonoBehaviour {

	private Vector2 startPos;
	public GameObject rotObj;	//rotate object
	
	public GameObject scaleTargetObj;	//target object is scaleRotate target scale
	public bool scaleRot;	//ScaleRotate is true!

	public virtual void Start (){
		startPos.x = transform.position.x;
		startPos.y = transform.position.y;
	}

	public virtual void Update (){
		if(scaleRot){ // Rotate by ratio of Scale!
			// Pi multiplies here instead of dividing, so the angle scales as 360·π times the
			// ratio.
			float rot = -360*scaleTargetObj.transform.localScale.y/rotObj.transform.localScale.x*3.1415926535f;
			rotObj.transform.localEulerAngles = new Vector3(rotObj.transform.localEulerAngles.x, rotObj.transform.localEulerAngles.y, rot);
		}else{
			// Spins rotObj with horizontal travel from the start: one turn per circumference
			// (its x scale times pi) rolled.
			float rot = -360 * (transform.position.x - startPos.x) / (rotObj.transform.localScale.x * 3.1415926535f);
			rotObj.transform.localEulerAngles = new Vector3(rotObj.transform.localEulerAngles.x, rotObj.transform.localEulerAngles.y, rot);
		}
	}
}
