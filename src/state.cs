/*
 * Holds boolean condition flags that Unity serializes and shows together as one nested Inspector
 * field.
 */
using UnityEngine;

[System.Serializable]
public class state {
	public bool hurt;
	public bool broken;
	public bool poison;
	public bool poisonBuff;
	public bool therapy;
	public bool thorn;
	public bool inWater;
	public bool coin;
	public bool dead;
	public bool outScreen;
	public bool handAttack;
	public bool cover;
	public bool coverNow;
	public bool superman;
	public bool supermanChange;
	public bool startSupermanDown;
	public bool chaos;
	public bool timeUp;
	public bool coinBuff;
	public bool deadReturn;
	public bool fakeDead;
	public bool deadOutScreen;
	/// <summary>
	/// These initializers equal the default that the other flags get, so every flag starts false
	/// unless serialized data overrides it.
	/// </summary>
	public bool effTimeUp = false;
	public bool effTimeSlow = false;
	public bool smashNow = false;
	public bool sideCollide = false;
}
