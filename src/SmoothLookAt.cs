/*
 * Each LateUpdate turns this object to face target, slerping at damping times frame time when
 * smooth is set and snapping with LookAt otherwise; with no target it does nothing.
 */
using UnityEngine;

[AddComponentMenu("Camera-Control/Smooth Look At")]

[System.Serializable]
public class SmoothLookAt : MonoBehaviour {
	public Transform target;
	public float damping = 6.0f;
	public bool smooth = true;
	
	// Very simple smooth lookat
	public virtual void LateUpdate (){
	   if(target){
	   		if(smooth){
			var rotation = Quaternion.LookRotation (target.position - transform.position);
	    	transform.rotation = Quaternion.Slerp (transform.rotation, rotation, Time.deltaTime * damping);
	    	}	
	    	else{
	    		transform.LookAt (target);
	    	}
	   }
	}
	
	public virtual void Start (){
	       // Make the rigid body not change rotation
	  	   if (rigidbody) 	rigidbody.freezeRotation = true;
	  	   
	}
}
