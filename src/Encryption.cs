/*
 * randName maps each character of name found in stringMap to the character at the same index in
 * stringPWMap; other characters are dropped.
 */
using UnityEngine;

public class Encryption : MonoBehaviour {

	static public string stringMap = "abcdefghijklmnopqrstuvwxyz- ABCDEFGHIJKLMNOPQRSTUVWXYZ&-+~";
	static public string stringPWMap = "zxcvbnmlkjhgfdsaqwertyASuiopDFGDASDFGHJKLPOIUYTREWQZXCVBNM";
	
	static public string randName (string name) {
		string tempName = string.Empty;
		
		for(var i = 0; i < name.Length; i++) {
			for(var j = 0; j < stringMap.Length; j++)
				if(name[i] == stringMap[j])
					tempName += stringPWMap[j];
		}
		
		return tempName;
	}
}
