/*
 * Once fadeOutTime seconds have passed since Start, each frame eases the alpha of the UILabel on
 * every listed object toward zero.
 */
using UnityEngine;

[System.Serializable]
public class FadeOutByTime : MonoBehaviour 
{
	public GameObject[] fadeOutObj;
	public float fadeOutTime;
	public float fadeOutSpeed;
	private float fadeOutStartTime;
	
	public void Start () {
		fadeOutStartTime = Time.time;
	}
	
	public void Update () {
		if(Time.time - fadeOutStartTime > fadeOutTime)
		{            
			for(int i=0; i<fadeOutObj.Length; i++)
			{
				UILabel label = (UILabel)fadeOutObj[i].GetComponent(typeof(UILabel));
				Color color = label.color;
				// Lerping from the current alpha by fadeOutSpeed*deltaTime removes a fixed share
				// each frame, e.g. speed 2 at 0.016s takes about 3%, so alpha nears zero without
				// reaching it.
				color.a = Mathf.Lerp(label.color.a, 0, fadeOutSpeed*Time.deltaTime);
				label.color = color;
			}
       	}
		
		print(((UILabel)fadeOutObj[0].GetComponent(typeof(UILabel))).color.a);
	}
}
