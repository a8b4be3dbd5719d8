/*
 * On Android, calls Quit on a Java Quit.Quit_App object when the Escape (back) key is pressed.
 */
using UnityEngine;

public class QuitApp : MonoBehaviour {
	
	public AndroidJavaObject quit;
	
	public void Start () {
		quit = new AndroidJavaObject("Quit.Quit_App");
	}
	
	public void Update () {
	
		if(Application.platform == RuntimePlatform.Android){
			if (Input.GetKeyDown(KeyCode.Escape)) {
				quit.Call("Quit");
			}
		}
	}
}
