// Level 8, the opening movie. Its end was an animation event in Unity; here OpeningEnd calls
// OpeningControl.opEnd when the opening has played its length.
using UnityEngine;

public static class Level8
{
	public const float length = 10f;

	public static void Build ()
	{
		GameObject opening = Scene.Obj("OpeningControl");
		opening.AddComponent<OpeningControl>();
		opening.AddComponent<OpeningEnd>();
		Scene.TouchCamera("cameraObj", Vector3.zero);
	}
}

// The host's part of the opening: the movie's end event.
public class OpeningEnd : MonoBehaviour
{
	float started = -1f;

	public virtual void Update ()
	{
		if (started < 0f) started = Time.time;
		if (Time.time - started >= Level8.length) {
			enabled = false;
			GetComponent<OpeningControl>().opEnd();
		}
	}
}
