/*
 * Shows health as a row of pip objects that turn into view on gain and are hidden on loss. It
 * plays a heartbeat sound at low health and shakes the bar sideways when asked. health() turns
 * pips on or off and marks a change. Update then animates pip angles back to 0, drives the warning
 * sound and runs or settles the shake.
 */
using UnityEngine;

[System.Serializable]
public class HealthControl : MonoBehaviour {

	public GameObject[] blood;

	[HideInInspector]
	public int healthMax;
	/// <summary>
	/// Index of the highest lit pip, from -1 (none) to healthMax - 1, not a count.
	/// </summary>
	private int healthNow;
	private bool healthChangeNow;

	public GameObject sound;
	public float healthChangeSpeed;

	public int healthtest;
	private int i;

	public float shakeRange;
	public float shakeSpeed;
	public bool shaking;
	public int shakeCountMax;
	private bool rightMove;
	private int shakeCount;
	private Vector2 shakeVelocity;
	private float defaultPosX;

	public int waringBlood;
	private AudioSource heartSound;

	public virtual void Awake(){
		var soundList = sound.GetComponents(typeof(AudioSource));
		// The heartbeat is taken as the twelfth AudioSource on the sound object.
		heartSound = (AudioSource)soundList[11];

		// Set before reset(), because reset() refills to healthMax.
		healthMax = blood.Length;
		reset();
		defaultPosX = transform.localPosition.x;
		healthChangeNow = false;
	}

	public virtual void Update (){
		if(healthChangeNow){
			for(i = 0; i < blood.Length; i++){
				if(blood[i].active){ // health Change on&off Animaion
					// Turns each active pip back toward 0 degrees by healthChangeSpeed per frame.
					// Once it passes 0, the angle reads near 360, so the check above 100 snaps it
					// to exactly 0.
					if(blood[i].transform.localEulerAngles.y != 0){ // turn off turn
						float y = blood[i].transform.localEulerAngles.y - healthChangeSpeed;
						blood[i].transform.localEulerAngles = new Vector3(blood[i].transform.localEulerAngles.x, y, blood[i].transform.localEulerAngles.z);

						blood[i].transform.localScale = new Vector3(blood[i].transform.localScale.x, blood[i].transform.localScale.y, 1);

						if(blood[i].transform.localEulerAngles.y < 0||
							blood[i].transform.localEulerAngles.y > 100){
							blood[i].transform.localEulerAngles = new Vector3(blood[i].transform.localEulerAngles.x, 0, blood[i].transform.localEulerAngles.z);
						}
					}
				}

				// The animation is treated as finished when the last pip reads 0.
				if(i == blood.Length - 1)
					if(blood[i].transform.localEulerAngles.y == 0)
						healthChangeNow = false;
			}
		}

		if(healthNow > -1){ //Warning sound
			if(waringBlood >= healthNow){
				if(!heartSound.isPlaying){
					// Integer division: healthNow 0 gives pitch 2, and healthNow 1 or more gives
					// pitch 1.
					heartSound.pitch = 1 + 2 / (healthNow+2);
					heartSound.Play();
				}
			}else{
				heartSound.Stop();
			}
		}else{
			heartSound.Stop();
		}

		if(shaking){ // health is up!is true ShakeText @DB_UI.cs  ShakeEffect();
			shake();
		}else{
			float x = Mathf.SmoothDamp(transform.localPosition.x, defaultPosX, ref shakeVelocity.x, shakeSpeed);
			transform.localPosition = new Vector3(x, transform.localPosition.y, transform.localPosition.z);
		}
	}
	public virtual int getHealth(){
		return healthNow;
	}

	/// <summary>
	/// For a nonzero type, _health is a delta applied to the current count. Example: healthNow 4
	/// (five pips) and _health -2 give 3 pips, so index 2. Pips 4 and 3 are then turned off.
	/// </summary>
	public virtual void health(int _health, int type){ // type 0:nomal, 1:up +, -1:down -
		if(type != 0){ // Nomal type is hard health set! type is 0 or -1
			_health = healthNow + _health + 1;
		}

		//Clamp
		if(_health <= 0){
			_health = 0;
		}

		if(_health > healthMax){
			_health = healthMax;
		}

		_health--; // local i use -1 ~ healthMax-1 -1:none

		if(_health < healthNow){ // health down
			for(i = healthNow; i > _health; i--){
				// Hidden pips are left at 90 degrees, so when they are re-enabled, Update turns
				// them back into view.
				blood[i].transform.localEulerAngles = new Vector3(blood[i].transform.localEulerAngles.x, 90, blood[i].transform.localEulerAngles.z);
				
				blood[i].active = false;
			}
		}
		
		if(_health > healthNow){ // health up
			for(i = healthNow + 1; i <= _health; i++){
				blood[i].active = true;
			}
		}

		//health changing
		healthChangeNow = true;
		
		//hp save
		healthNow = _health;
	}

	public virtual void textChange(int type){ // CameraDown.cs textChange(); type is CameraDown.blurLight
		for(int i = 0; i < blood.Length; i++){ // originTexture is blood no blur texture
			blood[i].renderer.material.mainTexture = ((TextureSize)blood[i].GetComponent(typeof(TextureSize))).texture[type]; // originTexture is blood no blur texture
		}
	}

	/// <summary>
	/// Swings x between defaultPosX ± shakeRange, aiming 10% past each bound so the bound is
	/// crossed. One pass beyond the right bound counts one shake, and shaking stops at
	/// shakeCountMax.
	/// </summary>
	public virtual void shake(){ // Activationg bool is ShakeEffect()
		float maxX = defaultPosX + shakeRange;
		float minX = defaultPosX - shakeRange;
		if(transform.localPosition.x > maxX){
			rightMove = false;
			shakeCount ++; // Shake once is move Left and Right
		}
		if(transform.localPosition.x < minX){
			rightMove = true;
		}

		if(rightMove){
			float x = Mathf.SmoothDamp(transform.localPosition.x, maxX + shakeRange * 0.1f, ref shakeVelocity.x, shakeSpeed);
			transform.localPosition = new Vector3(x, transform.localPosition.y, transform.localPosition.z);
		}else{
			float x = Mathf.SmoothDamp(transform.localPosition.x, minX - shakeRange * 0.1f, ref shakeVelocity.x, shakeSpeed);
			transform.localPosition = new Vector3(x, transform.localPosition.y, transform.localPosition.z);
		}

		if(shakeCount == shakeCountMax){
			shaking = false;
			shakeCount = 0;
		}else{
			shaking = true;
		}
	}

	public virtual void reset(){ // restartGame Set!
		shaking = false;
		shakeCount = 0;
		health(healthMax, 0);
	}
}
