/*
 * Fades a fire effect: both emitters lose emissionRate per second and switch off at zero, the
 * light dims alongside, and reset restores the values captured in Start.
 */
using UnityEngine;
using System;

[System.Serializable]
public class ParticleOff : MonoBehaviour {
	
public ParticleSystem fireParticle;

public ParticleSystem fireParticle1;

public Light fireLight;

private float defRate;

private float defRate1;

private float defLightIns;

public float emissionRate;

public virtual void  Start (){
defRate = fireParticle.emissionRate;
defRate1 = fireParticle1.emissionRate;
defLightIns = fireLight.intensity;
}


public virtual void  Update (){
fireParticle.emissionRate = fireParticle.emissionRate - emissionRate * Time.deltaTime;
if(fireParticle.emissionRate <= 0){
fireParticle.active = false;
}
fireParticle1.emissionRate = fireParticle1.emissionRate - emissionRate * Time.deltaTime;
if(fireParticle1.emissionRate <= 0){
fireParticle1.active = false;
}
// Dims by the starting intensity divided by the seconds the second emitter has left, so both
// finish together; e.g. intensity 2 with rate 50 falling at 10 per second leaves 5 seconds, so it
// drops 0.4 per second.
fireLight.intensity = fireLight.intensity - defLightIns / (fireParticle1.emissionRate / emissionRate) * Time.deltaTime;
if(!(fireLight.intensity > 0)){
fireLight.active = false;
}
}

public virtual void  visible ( bool   state  ){
fireParticle.active = state;
fireParticle1.active = state;
fireLight.active = state;
}

public virtual void  reset (){
visible(true);
	fireParticle.emissionRate = defRate;
	fireParticle1.emissionRate = defRate1;
	fireLight.intensity = defLightIns;
}
}
