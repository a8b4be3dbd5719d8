/*
 * Start records that the opening played and restores normal time; opEnd sets the sceneState load
 * number to 0 if that object exists and loads scene 3.
 */
using UnityEngine;

[System.Serializable]
public class OpeningControl : MonoBehaviour {
	
	// Ues this for initialization
	public virtual void Start (){
		ReadWriteFile.writeFileInt(1,"Opening_Played");
		Time.timeScale = 1;
	}
	
	public virtual void opEnd (){
		var sceneStateObj = GameObject.Find("sceneState");
		if(sceneStateObj != null){
			(sceneStateObj.GetComponent<sceneState>()).setLoadNum(0);
		}
		Application.LoadLevel(3);
	}
}
