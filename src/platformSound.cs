/*
 * Bundles AudioSource references, one per game event, into a serializable container that Unity
 * shows and saves as a single nested field.
 */
using UnityEngine;

[System.Serializable]
public class platformSound {
	/// <summary>
	/// No field has an initializer, so each reference is null until it is assigned in the Inspector
	/// or by code.
	/// </summary>
	public AudioSource chaos;
	public AudioSource timeUp;
	public AudioSource therapy;
	public AudioSource therapyBuff;
	public AudioSource broken;
	public AudioSource poison;
	public AudioSource thorn;
	public AudioSource jump;
	public AudioSource dead;
	public AudioSource coin;
	public AudioSource superman;
	public AudioSource superDown;
	public AudioSource supermanChange;
	public AudioSource hurt;
	public AudioSource grounded;
	public AudioSource noBlood;
	public AudioSource inWater;
	public AudioSource cover;
	public AudioSource coverDisable;
	public AudioSource hitPlayer;
	public AudioSource effTimeUp;
	public AudioSource effTimeSlow;
	public AudioSource collection;
	public AudioSource punch;
	public AudioSource bomb;
}
