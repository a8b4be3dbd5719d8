/*
 * Keeps one Android banner alive across scene loads. Awake marks the object to survive loads.
 * Start builds and sets up the shared Java banner only when it finds exactly one tagged object;
 * otherwise it calls deleteObj. The create, show, hide and changePos methods forward to that Java
 * object, but they skip the call when the device language is "ja" unless jaShow is set. They rely
 * on Start having created the banner first.
 */
using UnityEngine;

[System.Serializable]
public class AdwhirlVpon : MonoBehaviour {
	// One banner for the app, shared by every copy, so whichever copy deleteObj keeps can use it.
	private static AndroidJavaObject adwhirlVpon;//unity class
	public string adwhirlKey;
	public bool jaShow = false;
	
	public virtual void Awake (){ 
		Object.DontDestroyOnLoad(transform.gameObject);
	}
	
	public virtual void deleteObj (){
		// Keeps the first object in the returned array and destroys every later one.
		GameObject[] bannerObjs=GameObject.FindGameObjectsWithTag("AdwhirlVpon");
		if(bannerObjs.Length>1){
			for(int i=1;i<bannerObjs.Length;i++){
				MonoBehaviour.print("Delete:" + bannerObjs[i]);
				Object.Destroy(bannerObjs[i]);
			}
		}
	}
	
	public virtual void Start () {
		GameObject[] bannerObjs=GameObject.FindGameObjectsWithTag("AdwhirlVpon");
		
		// If a scene load brings in a second tagged copy, the count is 2, so the copies are
		// trimmed instead of a second Java banner being made.
		if(bannerObjs.Length==1){
			if(LocaleLanguage.getLanguage()!="ja" || jaShow){
				adwhirlVpon =new AndroidJavaObject ("com.android.vpon.adon.AdwhirlControl");
				adwhirlVpon.Call ("setupAd", adwhirlKey);
				adwhirlVpon.Call ("createAD");
				// Places the banner using the TOP and CENTER values from the table below.
				adwhirlVpon.Call ("changePos", 48,17);
			}
		}
		else
			deleteObj();
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
	}
	
	//changePos
	//AdwhirlAdPosition.TOP 48
	//AdwhirlAdPosition.BOTTOM 80
	//AdwhirlAdPosition.LEFT 3
	//AdwhirlAdPosition.CENTER 17
	//AdwhirlAdPosition.RIGHT 5
	//AdwhirlAdPosition.CENTER_VERTICAL 16
	//AdwhirlAdPosition.CENTER_HORIZONTAL 1
	//AdwhirlAdPosition.FILL_VERTICAL 112
	//AdwhirlAdPosition.FILL_HORIZONTAL 7
	//AdwhirlAdPosition.FILL 119
	public virtual void createAD ()
	{
		if(LocaleLanguage.getLanguage()!="ja" || jaShow){
			adwhirlVpon.Call ("createAD");
		}
	}
	public virtual void showAd (){
		if(LocaleLanguage.getLanguage()!="ja" || jaShow){
			adwhirlVpon.Call ("showAd");
		}
	}
	public virtual void hideAd (){
		if(LocaleLanguage.getLanguage()!="ja" || jaShow){
			adwhirlVpon.Call ("hideAd");
		}
	}
	public virtual void changePos (int pos1,int pos2) {
		if(LocaleLanguage.getLanguage()!="ja" || jaShow){
			adwhirlVpon.Call ("changePos", pos1, pos2);
		}
	}
}
