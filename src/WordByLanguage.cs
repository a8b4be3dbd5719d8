/*
 * In Awake, for zh or ja devices, sets the UILabel's font size when changeSize is on and its text
 * when the matching string is not empty; other languages keep the label unchanged.
 */
using UnityEngine;

public class WordByLanguage : MonoBehaviour {
	
	public string zhString;
	public string jaString;
	public bool changeSize = false;
	public int zhSize;
	public int jaSize;
	
	public void Awake () {
		
		var defaultLanguage = LocaleLanguage.getLanguage();
		
		if(defaultLanguage == "zh") {
			
			if(changeSize == true) (GetComponent(typeof(UILabel)) as UILabel).fontSize = zhSize;
			if(zhString != string.Empty) (GetComponent(typeof(UILabel)) as UILabel).text = zhString;
		}
		
		else if(defaultLanguage == "ja") {
			
			if(changeSize == true) (GetComponent(typeof(UILabel)) as UILabel).fontSize = jaSize;
			if(jaString != string.Empty) (GetComponent(typeof(UILabel)) as UILabel).text = jaString;
		}
	}
	
}
