/*
 * Groups GameObject references under one serializable field, so they are assigned together in
 * Unity's Inspector.
 */
using UnityEngine;

[System.Serializable]
public class parts{
	public GameObject head;
	public GameObject body;
	public GameObject handL;
	public GameObject handR;
	public GameObject legL;
	public GameObject legR;
	public GameObject girlBoobL;
	public GameObject girlBoobR;
	public GameObject kGirlBoobL;
	public GameObject kGirlBoobR;
}
