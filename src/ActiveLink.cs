using UnityEngine;

[System.Serializable]
public class ActiveLink : MonoBehaviour {

	public GameObject sourceObj;
	
	// Use this for initialization
	public virtual void Start (){
	}
	
	// Update is called once per frame
	public virtual void Update (){
		print(sourceObj.active);
		// Makes this object's active state match sourceObj's every frame.
		active = sourceObj.active;
	}
}
