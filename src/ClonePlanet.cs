/*
 * In Awake, copies BaseObject once per cloneObject slot and names the copies Plane0, Plane1 and so
 * on. Each copy's first child gets a texture or a random colour, a position and a uniform random
 * size. The copy's RotationAnim speed then drops with the square of the child's distance from its
 * parent origin. The template is destroyed at the end.
 */
using UnityEngine;
using System;

[Serializable]
public class ClonePlanet : MonoBehaviour
{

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
	public Vector2 RotSpeedRange;

	private Vector3 childrenStartSize;
	private Vector3 childrenStartPos;
	private Vector3 startSize;
	private Vector3 StartPos;
	private Vector3 position;
	
	public float RotSppedUnit;

	public bool useTexture;
	public bool useRandColor;
	
	public virtual void Awake()
	{
		startSize = BaseObject.transform.localScale;
		StartPos = BaseObject.transform.localPosition;
		
		for (var i =  0 ; i < cloneObject.Length; i ++)
		{
			cloneObject[i] = (GameObject)Instantiate(BaseObject,  BaseObject.transform.position, BaseObject.transform.rotation);
			cloneObject[i].transform.parent = BaseObject.transform.parent;
			
			cloneObject[i].name = "Plane"+i;
			cloneObject[i].transform.localEulerAngles = new Vector3(cloneObject[i].transform.localEulerAngles.x, cloneObject[i].transform.localEulerAngles.y, UnityEngine.Random.Range(0f, 360f));

			var c = cloneObject[i].transform.GetChild(0);
			childrenStartSize = c.transform.localScale;
			childrenStartPos = c.transform.localPosition;
			
			// useTexture takes precedence over useRandColor; with neither set, the child keeps the
			// template's material.
			if (useTexture)
				c.renderer.material.mainTexture = objectTexture[UnityEngine.Random.Range(0, objectTexture.Length)];
			else if (useRandColor)
				c.renderer.material.color = new Color(UnityEngine.Random.Range(0f, 1f), UnityEngine.Random.Range(0f, 1f), UnityEngine.Random.Range(0f, 1f), 1);
			
			if (positionX)
				position.x = UnityEngine.Random.Range(positionXRange.x, positionXRange.y);
			else
				position.x = childrenStartPos.x;
			
			if (positionY)
				position.y = UnityEngine.Random.Range(positionYRange.x, positionYRange.y);
			else
				position.y = childrenStartPos.y;
			
			if (positionZ)
				position.z = UnityEngine.Random.Range(positionZRange.x, positionZRange.y);
			else
				position.z = childrenStartPos.z;
			
			c.transform.localPosition = position;

			var size = UnityEngine.Random.Range(sizeRange.x, sizeRange.y);
			// One random factor scales all three axes from the child's starting x scale, e.g. x
			// scale 2 and factor 1.5 give (3, 3, 3).
			c.transform.localScale = childrenStartSize.x * new Vector3(size, size, size);
			
			// This is the sum of absolute coordinates, not straight-line distance: (3, -4, 0)
			// gives 7.
			var distance = Mathf.Abs(c.transform.localPosition.x) + Mathf.Abs(c.transform.localPosition.y) + Mathf.Abs(c.transform.localPosition.z);
			
			// Clamps the distance to at least 1, and the negated test also catches NaN. Children
			// near the origin therefore get exactly RotSppedUnit instead of a larger value.
			if (!(distance >= 1.0f))
				distance = 1.0f;
			
			// For example, a distance of 7 gives RotSppedUnit / 49.
			cloneObject[i].GetComponent<RotationAnim>().rotateSpeed = RotSppedUnit / (distance * distance);
		}
		
		Destroy(BaseObject);
	}
	
	public virtual void Update()
	{
		
	}
}
