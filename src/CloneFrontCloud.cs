/*
 * Builds a layer of foreground clouds at start by copying BaseObject once per cloneObject slot
 * under the same parent. Each copy gets a random roll, optional random position, random scale and
 * a texture from textObj's TextureSize. Unlike the background cloner, the copy itself is changed
 * rather than its child. Its texture index is passed to its BgCloud, and BaseObject is destroyed
 * at the end.
 */
using UnityEngine;
using System;

[Serializable]
public class CloneFrontCloud : MonoBehaviour
{

	public GameObject BaseObject;
	public GameObject textObj;
	/// <summary>
	/// Its inspector length sets how many copies Start makes; the entries are overwritten with the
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
	
	private  Vector3 position;
	public Vector2 alphaRange;
	public Vector2 speedRange;

	public Vector2 reSize;

	public bool useId = false;
	private int textureIndex;

	public virtual void Start()
	{
		for (var i =  0 ; i < cloneObject.Length; i ++) {
			cloneObject[i] = (GameObject)Instantiate(BaseObject,  BaseObject.transform.position, BaseObject.transform.rotation);
			cloneObject[i].name = BaseObject.name + i;
			cloneObject[i].transform.parent = BaseObject.transform.parent;
			cloneObject[i].transform.localEulerAngles = new Vector3(cloneObject[i].transform.localEulerAngles.x, cloneObject[i].transform.localEulerAngles.y, UnityEngine.Random.Range(0f, 360f));

			// The copy is created at the template's world position and then given the same parent,
			// so its localPosition matches the template's. A disabled axis keeps that value.
			if (positionX)
				position.x = UnityEngine.Random.Range(positionXRange.x, positionXRange.y);
			else
				position.x = cloneObject[i].transform.localPosition.x;
			
			if (positionY)
				position.y = UnityEngine.Random.Range(positionYRange.x, positionYRange.y);
			else
				position.y = cloneObject[i].transform.localPosition.y;
			
			if (positionZ)
				position.z = UnityEngine.Random.Range(positionZRange.x, positionZRange.y);
			else
				position.z = cloneObject[i].transform.localPosition.z;
			
			cloneObject[i].transform.localPosition = position;
			
			// The three random factors are independent, so proportions change; x and y are then
			// replaced by texture size times reSize.
			cloneObject[i].transform.localScale = new Vector3(cloneObject[i].transform.localScale.x * UnityEngine.Random.Range(sizeRange.x, sizeRange.y), cloneObject[i].transform.localScale.y, cloneObject[i].transform.localScale.z);
			cloneObject[i].transform.localScale = new Vector3(cloneObject[i].transform.localScale.x, cloneObject[i].transform.localScale.y * UnityEngine.Random.Range(sizeRange.x, sizeRange.y), cloneObject[i].transform.localScale.z);
			cloneObject[i].transform.localScale = new Vector3(cloneObject[i].transform.localScale.x, cloneObject[i].transform.localScale.y, cloneObject[i].transform.localScale.z * UnityEngine.Random.Range(sizeRange.x, sizeRange.y));
			
			// With useId, copy i takes texture i, so texture must hold at least cloneObject.Length
			// entries.
			if (useId)
				textureIndex = i;
			else
				textureIndex = UnityEngine.Random.Range(0, textObj.GetComponent<TextureSize>().texture.Length);
			
			cloneObject[i].renderer.material.mainTexture = textObj.GetComponent<TextureSize>().texture[textureIndex];
			// For example, a stored size of (4, 2) with reSize (0.5, 0.5) makes the copy 2 by 1 in
			// x and y.
			cloneObject[i].transform.localScale = new Vector3(textObj.GetComponent<TextureSize>().textureSize[textureIndex].x * reSize.x, cloneObject[i].transform.localScale.y, cloneObject[i].transform.localScale.z);
			cloneObject[i].transform.localScale = new Vector3(cloneObject[i].transform.localScale.x, textObj.GetComponent<TextureSize>().textureSize[textureIndex].y * reSize.y, cloneObject[i].transform.localScale.z);

			// Passes the chosen texture index to the copy's BgCloud component.
			cloneObject[i].GetComponent<BgCloud>().setId(textureIndex);
		}
		
		Destroy(BaseObject);
	}

	public virtual void Update()
	{
	}
}
