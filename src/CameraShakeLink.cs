/*
 * Each frame, copies the source camera's ShakePosition intstyTemp and shake values onto every
 * target camera's ShakePosition, so all targets shake in step with the source.
 */
using UnityEngine;

[System.Serializable]
public class CameraShakeLink : MonoBehaviour {
	public GameObject sourceCamera;
	public GameObject[] targetCamera;
	
	public virtual void Update() 
	{
		// Each target must carry a ShakePosition component.
		for (int i = 0; i < targetCamera.Length; i++) 
		{
			(targetCamera[i].GetComponent(typeof(ShakePosition)) as ShakePosition).intstyTemp = (sourceCamera.GetComponent(typeof(ShakePosition)) as ShakePosition).intstyTemp;
			(targetCamera[i].GetComponent(typeof(ShakePosition)) as ShakePosition).shake = (sourceCamera.GetComponent(typeof(ShakePosition)) as ShakePosition).shake;
		}
	}
}
