/*
 * Stores the cloth's mesh and attachment response at Start. reset disables the InteractiveCloth,
 * clears and reassigns that mesh, then sets enabled from active.
 */
using UnityEngine;

[System.Serializable]
public class SuperManCloth : MonoBehaviour {

	public GameObject activeTarget;	
	public Mesh meshObj;
	
	public bool	test;
	private float attachmentResponseBase;
	
	public void Start () {
		
		meshObj					= GetComponent<InteractiveCloth>().mesh;
	    attachmentResponseBase	= GetComponent<InteractiveCloth>().attachmentResponse;
	}
	
	public void reset () {
		
		//CAPE
		GetComponent<InteractiveCloth>().enabled			= false;
		GetComponent<InteractiveCloth>().mesh				= null;
		
		GetComponent<InteractiveCloth>().mesh				= meshObj;
		GetComponent<InteractiveCloth>().enabled			= active;
		
	}
}
