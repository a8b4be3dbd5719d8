/*
 * Returns the device's language code from Java's default Locale on Android, and "en" on every
 * other platform.
 */
using UnityEngine;

public class LocaleLanguage : MonoBehaviour {
	
	public static string getLanguage () {
		
		var defaultLanguage = "";
			
		if(Application.platform == RuntimePlatform.Android){
			var pluginClass = new AndroidJavaClass("java/util/Locale");
			var localeObject = pluginClass.CallStatic<AndroidJavaObject>("getDefault");
			defaultLanguage = localeObject.Call<string>("getLanguage");
		}
		else {
			defaultLanguage = "en";
		}
		
		return defaultLanguage;
	}
}
