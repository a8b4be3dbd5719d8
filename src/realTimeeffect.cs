/*
 * Sets each rotationObj's local rotation from the current clock time on the enabled axes, plus
 * hourOffset hours and, when offset is set, each object's starting angles. It runs once in Start,
 * or every frame when alwaysUpdate is set.
 */
using UnityEngine;

[System.Serializable]
public class realTimeeffect : MonoBehaviour {

	public GameObject[] rotationObj;
	public GameObject[] alphaObj;
	
	private float time;
	
	public bool rotationX;
	public bool rotationY;
	public bool rotationZ;
	
	public int hourOffset;
	
	public bool offset;
	public bool alwaysUpdate;
	
	private Vector3[] offsetRot;

	private Vector3 rotation;
	
	public virtual void Awake (){
		
		// Awake records the starting angles before Start's first rotation overwrites them.
		offsetRot = new Vector3[rotationObj.Length];
		for(int a = 0;a<rotationObj.Length;a++){
			offsetRot[a] = rotationObj[a].transform.localEulerAngles;
		}
	}
	
	public virtual void Start (){
		rotateSun();
	}
	
	public virtual void Update (){
	   if(alwaysUpdate)  rotateSun();
	}
	
	public virtual void rotateSun() {
		for(int a=0;a<rotationObj.Length;a++){
			// 15 degrees per hour, 0.25 per minute and 1/240 per second make one full turn per
			// day; 6:30:00 gives 97.5 degrees.
			if(rotationX) rotation.x = 15 * System.DateTime.Now.Hour + 0.25f * System.DateTime.Now.Minute + 0.004166667f * System.DateTime.Now.Second + hourOffset*15;
			else rotation.x = 0;
			
			if(rotationY) rotation.y = 15 * System.DateTime.Now.Hour + 0.25f * System.DateTime.Now.Minute + 0.004166667f * System.DateTime.Now.Second + hourOffset*15;
		    else rotation.y = 0;
		    
			if(rotationZ) rotation.z = 15 * System.DateTime.Now.Hour + 0.25f * System.DateTime.Now.Minute + 0.004166667f * System.DateTime.Now.Second + hourOffset*15;
			else rotation.z = 0;
			
			if(offset) 	rotationObj[a].transform.localRotation = Quaternion.Euler(rotation.x + offsetRot[a].x, rotation.y + offsetRot[a].y, rotation.z + offsetRot[a].z);
			else rotationObj[a].transform.localRotation = Quaternion.Euler(rotation.x, rotation.y, rotation.z);
			
		}
	}
}
