// Level 3, the loading relay: Loading moves on to the level stored in sceneState.
using UnityEngine;

public static class Level3
{
	public static void Build ()
	{
		Loading loading = Scene.Obj("Loading").AddComponent<Loading>();
		loading.cameraObj = Scene.TouchCamera("cameraObj", Vector3.zero);
		loading.loadObj = Scene.Obj("loadObj");
		loading.loadObj.active = false;
		loading.loadpointObj = new[] { Scene.Obj("loadpoint0"), Scene.Obj("loadpoint1"), Scene.Obj("loadpoint2") };
		loading.pintchangeTime = 0.3f;
	}
}
