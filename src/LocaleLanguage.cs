using UnityEngine;

public class LocaleLanguage : MonoBehaviour {
	
	public static string getLanguage () {
		
		var defaultLanguage = "";
			
		if(Application.platform == RuntimePlatform.Android){
			var pluginClass = new AndroidJavaClass("java/util/Locale");
			var localeObject = pluginClass.CallStatic<AndroidJavaObject>("getDefault");
			var language = localeObject.Call<string>("getLanguage");
			defaultLanguage = language;
		}
		else {
			defaultLanguage = "en";
		}
		
		return defaultLanguage;
	}
}
