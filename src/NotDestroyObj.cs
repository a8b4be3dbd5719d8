/*
 * On Awake, detaches each listed object to the scene root, as DontDestroyOnLoad needs, and keeps
 * it alive across scene loads.
 */
using UnityEngine;

public class NotDestroyObj : MonoBehaviour {
	
	public GameObject[] notDestroyObj;
	public int destroyOnLevel;
	
	public void Awake () {
		for(var i = 0; i < notDestroyObj.Length; i++) {
			notDestroyObj[i].transform.parent = null;
			DontDestroyOnLoad(notDestroyObj[i].transform.gameObject);
		}
	}
	
	public void Start () {
		
	}
	
	public void Update () {
		if(Application.loadedLevel == destroyOnLevel) deleteObj();
	}
	
	public void deleteObj () {
	
	}
}
