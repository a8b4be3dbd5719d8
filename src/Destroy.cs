/*
 * Removes its own game object at start unless the CameraDown stage matches this stage value.
 */
using UnityEngine;

[System.Serializable]
/// <summary>
/// Destroy.
/// </summary>
public class Destroy : MonoBehaviour
{
	// camera obj
	public Camera cameraObj;
	public int stage = 1;

	public void  Start()
	{
		if ((cameraObj.GetComponent(typeof(CameraDown)) as CameraDown).stage != stage)
			Destroy(transform.gameObject);
	}

	public void  Update()
	{
	}
}
