/*
 * Holds an inspector-set float array; the component has no logic.
 */
using UnityEngine;

[System.Serializable]
public class PlatformColideHeight : MonoBehaviour {
	public float[] platformColideHeigh;
}
