/*
 * Builds a layer of background clouds at start. For each slot in cloneObject, BaseObject is copied
 * under the same parent and given a random roll and a random RotationAnim speed. The copy's first
 * child is then moved, rescaled and given a texture from the TextureSize component on textObj. The
 * template is destroyed afterwards, so only the copies remain.
 */
using UnityEngine;
using System;

[Serializable]
public class CloneBackCloud : MonoBehaviour
{

	public GameObject BaseObject;
	public GameObject textObj;
	/// <summary>
	/// Its inspector length sets how many clones Start makes; the entries are overwritten with the
	/// new copies.
	/// </summary>
	public GameObject[] cloneObject;

	public bool positionX;
	public bool positionY;
	public bool positionZ;
	public Vector2 positionXRange;
	public Vector2 positionYRange;
	public Vector2 positionZRange;
	public Vector2 sizeRange;
	
	private Vector3 childrenStartSize;
	private Vector3 childrenStartPos;
	private  Vector3 position;

	public Vector2 speedRange;

	public Vector2 reSize;
	public bool useId = false;
	private int textureIndex;

	public virtual void Start()
	{
		for (var i =  0 ; i < cloneObject.Length; i ++)
		{
			cloneObject[i] = (GameObject)Instantiate(BaseObject,  BaseObject.transform.position, BaseObject.transform.rotation);
			cloneObject[i].name = BaseObject.name + i;
			cloneObject[i].transform.parent = BaseObject.transform.parent;
			cloneObject[i].transform.localEulerAngles = new Vector3(cloneObject[i].transform.localEulerAngles.x, cloneObject[i].transform.localEulerAngles.y, UnityEngine.Random.Range(0f, 360f));
			cloneObject[i].GetComponent<RotationAnim>().rotateSpeed = UnityEngine.Random.Range(speedRange.x, speedRange.y);
			
			var c = cloneObject[i].transform.GetChild(0);
			c.name = BaseObject.transform.GetChild(0).name + i;
			
			// These are read from each fresh copy of the untouched template, so they equal the
			// template child's values, not those of earlier clones.
			childrenStartSize = c.transform.localScale;
			childrenStartPos = c.transform.localPosition;
			
			// Each enabled axis gets a random coordinate within its range; a disabled axis keeps
			// the template child's coordinate.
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
			
			// Each axis gets its own random factor from sizeRange, but x and y are replaced below
			// by the texture size, so only z keeps its factor.
			c.transform.localScale = new Vector3(childrenStartSize.x * UnityEngine.Random.Range(sizeRange.x, sizeRange.y), c.transform.localScale.y, c.transform.localScale.z);
			c.transform.localScale = new Vector3(c.transform.localScale.x, childrenStartSize.y * UnityEngine.Random.Range(sizeRange.x, sizeRange.y), c.transform.localScale.z);
			c.transform.localScale = new Vector3(c.transform.localScale.x, c.transform.localScale.y, childrenStartSize.z * UnityEngine.Random.Range(sizeRange.x, sizeRange.y));
			
			// With useId, clone i takes texture i, so texture must hold at least
			// cloneObject.Length entries; otherwise the integer Range picks from 0 to length minus
			// one.
			if (useId)
				textureIndex = i;
			else
				textureIndex = UnityEngine.Random.Range(0, textObj.GetComponent<TextureSize>().texture.Length);
			
			c.renderer.material.mainTexture = textObj.GetComponent<TextureSize>().texture[textureIndex];
			// Sets x and y to the texture's stored size times reSize, e.g. a size of (4, 2) with
			// reSize (0.5, 0.5) gives 2 by 1.
			c.transform.localScale = new Vector3(textObj.GetComponent<TextureSize>().textureSize[textureIndex].x * reSize.x, c.transform.localScale.y, c.transform.localScale.z);
			c.transform.localScale = new Vector3(c.transform.localScale.x, textObj.GetComponent<TextureSize>().textureSize[textureIndex].y * reSize.y, c.transform.localScale.z);
		}
		
		Destroy(BaseObject);
	}

	public virtual void Update()
	{
	}
}
