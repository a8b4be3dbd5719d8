/*
 * Each frame, scales this object's x and y by the main camera's current orthographic size divided
 * by CameraDown's startSize. For example, a size of 10 against a start of 5 doubles the scale; z
 * is left unchanged.
 */
using UnityEngine;

[System.Serializable]
public class ReSizeWithCamera : MonoBehaviour {

	public Camera	cameraObj;
	
	// Use this for initialization
	public void Start () {
	
	}
	
	// Update is called once per frame
	public void Update () {
		
		//調整物件大小比例
		Vector3 tempScale			= this.transform.localScale;
		tempScale.x					= Camera.main.orthographicSize/cameraObj.GetComponent<CameraDown>().startSize;
		this.transform.localScale	= tempScale;
		tempScale					= this.transform.localScale;
		tempScale.y					= Camera.main.orthographicSize/cameraObj.GetComponent<CameraDown>().startSize;
		this.transform.localScale	= tempScale;
	}
}
