using UnityEngine;

[System.Serializable]
public class AdMobControl : MonoBehaviour {
	public bool startHide;
	// Use this for initialization
	public virtual void Start () {
		// Runs once on scene start, so the banner state follows this flag each time a scene
		// holding this object loads.
		if (startHide)
			AdvertisementHandler.HideAds();
		else
			AdvertisementHandler.ShowAds();
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
	}
}
