using UnityEngine;

[System.Serializable]
public class AdwhirlVponControl : MonoBehaviour {
	public adwhirlAdPosition adPos1;
	public adwhirlAdPosition adPos2;
	public bool startHideBanner=false;
	public GameObject adwhirlObj; 
	public bool jaShow = false;
	
	/// <summary>
	/// Maps the position enum to the numbers changePos passes through, as listed in AdwhirlVpon; an
	/// unmapped value gives 0.
	/// </summary>
	public virtual int checkPostion (adwhirlAdPosition type){
		switch(type){
			case adwhirlAdPosition.TOP:
				return 48;
			case adwhirlAdPosition.BOTTOM:
				return 80;
			case adwhirlAdPosition.LEFT:
				return 3;
			case adwhirlAdPosition.CENTER:
				return 17;
			case adwhirlAdPosition.RIGHT:
				return 5;
			case adwhirlAdPosition.CENTER_VERTICAL:
				return 16;
			case adwhirlAdPosition.CENTER_HORIZONTAL:
				return 1;
			case adwhirlAdPosition.FILL_VERTICAL:
				return 112;
			case adwhirlAdPosition.FILL_HORIZONTAL:
				return 7;
			case adwhirlAdPosition.FILL:
				return 119;
			default:
				return 0;
		}
	}
				
	
	// Use this for initialization
	public virtual void Start () {
		adwhirlObj = GameObject.Find("AdwhirlVpon");
		// Japanese users are skipped unless this component's own jaShow is set, separately from
		// the banner object's flag.
		if(LocaleLanguage.getLanguage()!="ja" || jaShow){
			// Needs an object named AdwhirlVpon already in the scene; without one nothing happens.
			if(adwhirlObj!=null){
				if(startHideBanner){
					(adwhirlObj.GetComponent(typeof(AdwhirlVpon)) as AdwhirlVpon).hideAd();
				}
				else{
					(adwhirlObj.GetComponent(typeof(AdwhirlVpon)) as AdwhirlVpon).showAd();
				}
				(adwhirlObj.GetComponent(typeof(AdwhirlVpon)) as AdwhirlVpon).changePos(checkPostion(adPos1),checkPostion(adPos2));
			}
		}
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
	}
}
