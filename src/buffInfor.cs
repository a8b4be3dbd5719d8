/*
 * Holds one integer per buff kind, serialized by Unity as a nested field.
 */
using UnityEngine;

[System.Serializable]
public class buffInfor {
	public int cover;
	public int chaos;
	public int superman;
	public int timeUp;
	public int coin;
	public int poison;
	public int effTimeUp = 0;
	public int effTimeSlow = 0;
}
