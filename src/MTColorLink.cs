/*
 * Copies body's material colour onto this renderer's material every frame.
 */
using UnityEngine;

[System.Serializable]
public class MTColorLink : MonoBehaviour {

	public GameObject body;

	public virtual void awake(){
		renderer.material.color = body.renderer.material.color;
	}
	public virtual void Update (){
		renderer.material.color = body.renderer.material.color;
	}
}
