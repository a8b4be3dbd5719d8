/*
 * Every frame, copies each source object's world rotation and position onto the target at the same
 * index, so target needs at least as many entries as source.
 */
using UnityEngine;
using System;

[Serializable]
public class AniTrandfor : MonoBehaviour
{
	public GameObject[] source;
	public GameObject[] target;
	
	public virtual void Start()
	{
		
	}

	public virtual void Update()
	{
		for (var i =  0 ; i < source.Length; i ++)
		{
			target[i].transform.rotation = source[i].transform.rotation;
			target[i].transform.position = source[i].transform.position;
		}
	}
}
