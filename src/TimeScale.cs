using UnityEngine;

[System.Serializable]
public class TimeScale : MonoBehaviour {
	
	public float speed;
	
	// Use this for initialization
	public virtual void Start (){
		// This changes the global time scale for every script in the scene.
		Time.timeScale = speed;
	}
	
	// Update is called once per frame
	public virtual void Update (){
	
	}
}
