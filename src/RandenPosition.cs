/*
 * Fills cloneObject with copies of BaseObject under the same parent, each with a random texture, a
 * random z rotation, a position inside the enabled axis ranges and a scale inside sizeRange.
 */
using UnityEngine;

[System.Serializable]
public class RandenPosition : MonoBehaviour {

	public GameObject BaseObject;
	public GameObject[] cloneObject;
	public Texture[] objectTexture;
	
	public bool positionX;
	public bool positionY;
	public bool positionZ;
	
	public Vector2 positionXRange;
	public Vector2 positionYRange;
	public Vector2 positionZRange;
	public Vector2 sizeRange;
	
	private Vector3 startSize;
	private Vector3 StartPos;
	private Vector3 position;
	
	public virtual void Awake (){
		startSize = BaseObject.transform.localScale;
		StartPos = BaseObject.transform.localPosition;
		for (int a = 0; a<cloneObject.Length; a++){
			// Every slot is overwritten, so the array length set in the inspector decides how many
			// clones are made.
			cloneObject[a] = (GameObject)Instantiate(BaseObject, BaseObject.transform.position, BaseObject.transform.rotation);
			cloneObject[a].renderer.material.mainTexture = objectTexture[Random.Range(0, objectTexture.Length)];
			cloneObject[a].transform.parent = BaseObject.transform.parent;
			Vector3 euler = cloneObject[a].transform.localEulerAngles;
			euler.z = Random.Range(0, 360);
			cloneObject[a].transform.localEulerAngles = euler;
			// The clone's SizeAnim range is divided by the base scale; a value of 2 over a base
			// x-scale of 4 becomes 0.5.
			cloneObject[a].GetComponent<SizeAnim>().sizeRange.x = cloneObject[a].GetComponent<SizeAnim>().sizeRange.x/startSize.x;
			cloneObject[a].GetComponent<SizeAnim>().sizeRange.y = cloneObject[a].GetComponent<SizeAnim>().sizeRange.y/startSize.y;
			
			
			// An axis that is turned off keeps the base object's local position.
			if (positionX) position.x = Random.Range(positionXRange.x, positionXRange.y);
			else position.x = StartPos.x;
			if (positionY) position.y = Random.Range(positionYRange.x, positionYRange.y);
			else position.y = StartPos.y;
			if (positionZ) position.z = Random.Range(positionZRange.x, positionZRange.y);
			else position.z = StartPos.z;
			
			cloneObject[a].transform.localPosition = position;
			
			Vector3 newScale = cloneObject[a].transform.localScale;
			// Each axis draws its own factor, so clones can be stretched unevenly; a base x of 2
			// with a factor of 1.5 gives 3.
			newScale.x = startSize.x * Random.Range(sizeRange.x, sizeRange.y);
			newScale.y = startSize.y * Random.Range(sizeRange.x, sizeRange.y);
			newScale.z = startSize.z * Random.Range(sizeRange.x, sizeRange.y);
			cloneObject[a].transform.localScale = newScale;
		}
	}
	
	public virtual void Update (){
		
	}
}
