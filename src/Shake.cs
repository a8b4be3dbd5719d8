/*
 * Jitters rotation by slerping toward the starting Euler angles plus a random offset drawn from
 * the three ranges. It acts on this transform alone, or on every transform in its hierarchy using
 * angles stored in Start.
 */
using UnityEngine;

[System.Serializable]
public class Shake : MonoBehaviour {
	
	private Vector3 offest;
	
	public bool useAllChirld;
	
	public bool smooth;
	public float speed;
	
	public Vector2 rotRangeX;
	public Vector2 rotRangeY;
	public Vector2 rotRangeZ;
	
	private Vector3 rand;
	
	private Transform[] allChildren;
	private Vector3[] childOffest;
	
	public virtual void Start (){
		offest = transform.localEulerAngles;
		// The list includes this object's own transform. Update walks the same list in the same
		// order and matches each entry to its stored angles by index.
		Component[] comp = gameObject.GetComponentsInChildren(typeof(Transform));
		childOffest = new Vector3[comp.Length];
		int index = 0;
		foreach(Transform child in comp){
			childOffest[index] = child.localEulerAngles;
			index++;
		}

	}
	
	// Update is called once per frame
	public virtual void Update (){

		if(smooth){
			// In smooth mode a new random target is drawn only when this comparison holds;
			// otherwise the previous target is kept.
			if(rand.z*0.9f<=transform.localEulerAngles.z+offest.z)
			rand = new Vector3(Random.Range(rotRangeX.x, rotRangeX.y), Random.Range(rotRangeY.x, rotRangeY.y), Random.Range(rotRangeZ.x, rotRangeZ.y));
		}
		else{
			rand = new Vector3(Random.Range(rotRangeX.x, rotRangeX.y), Random.Range(rotRangeY.x, rotRangeY.y), Random.Range(rotRangeZ.x, rotRangeZ.y));
		}

		if(useAllChirld){
		
			Component[] comp = GetComponentsInChildren(typeof(Transform));
			int index = 0;
			foreach(Transform child in comp){
				// Every child slerps from its own rotation toward its own offset plus the shake.
				child.localRotation = Quaternion.Slerp(child.localRotation, Quaternion.Euler(childOffest[index].x+rand.x, childOffest[index].y+rand.y, childOffest[index].z+rand.z), Time.deltaTime*speed);
				index++;
			}
			
		}
		else{
			transform.localRotation = Quaternion.Slerp(transform.localRotation, Quaternion.Euler(offest.x+rand.x, offest.y+rand.y, offest.z+rand.z), Time.deltaTime*speed);
		}
	}
}
