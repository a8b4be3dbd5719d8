/*
 * Each frame, copies the target's local y and z Euler angles and its negated x angle onto this
 * object, cancelling the target's x tilt while following its other axes.
 */
using UnityEngine;

[System.Serializable]

public class UnRotation : MonoBehaviour {

    public GameObject target;

	// Use this for initialization
	public virtual void Start () {
	
	}
	
	// Update is called once per frame
	public virtual void Update () {
        Vector3 angles = transform.localEulerAngles;
        angles.x = -target.transform.localEulerAngles.x ;
        transform.localEulerAngles = angles;
        angles = transform.localEulerAngles;
        angles.y = target.transform.localEulerAngles.y;
        transform.localEulerAngles = angles;
        angles = transform.localEulerAngles;
        angles.z = target.transform.localEulerAngles.z ;
        transform.localEulerAngles = angles;
	}
}
