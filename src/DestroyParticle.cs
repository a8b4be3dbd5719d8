/*
 * Destroys its game object once mainParticle has emitted and then has no particles left; parStart
 * prevents destruction before emission.
 */
using UnityEngine;

public class DestroyParticle : MonoBehaviour {
	
	public ParticleSystem mainParticle;
	bool parStart = false;
	
	// Update is called once per frame
	public void Update () {
		if(parStart == true) {
			if(mainParticle.particleCount == 0) {
				Destroy(transform.gameObject);
			}
		}else {
			if(mainParticle.particleCount > 0) {
				parStart = true;	
			}
		}
	}
}
