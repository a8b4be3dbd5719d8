/*
 * Makes this object follow target each frame, copying any chosen mix of position, rotation and
 * scale.
 */
using UnityEngine;

[System.Serializable]
public class Link : MonoBehaviour {

	public GameObject target;
	public bool Position;
	public bool PositionOffset;
	public bool Rotation;
	public bool Scale;

	private Vector3 offset;

	public virtual void Awake(){
		// The gap taken at Awake is kept when PositionOffset is set.
		offset = target.transform.position - transform.position;
	}

	public virtual void Update (){
		if(Position){
			if(PositionOffset){
				transform.position = target.transform.position - offset;
			}else{
				transform.position = target.transform.position;
			}
		}
		
		if(Rotation){
			transform.rotation = target.transform.rotation;
		}
		
		if(Scale){
			transform.localScale = target.transform.localScale;
		}
	}
}
