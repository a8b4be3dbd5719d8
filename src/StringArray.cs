/*
 * Holds an inspector-set array of strings and has no behaviour.
 */
using UnityEngine;

public class StringArray : MonoBehaviour {
	
	public string[] word;
	
}
