// Level 1, the stage select: StageSelect2 with its drum of three stages (each showing a locked or an
// unlocked texture), the fall animations under them, the best distances in digits, the lock screens,
// the menu button and the quit dialog.
using UnityEngine;

public static class Level1
{
	public const float drum = 2f;

	public static void Build ()
	{
		GameObject owner = Scene.Obj("StageSelect2");
		StageSelect2 select = owner.AddComponent<StageSelect2>();
		Levels.Common();
		select.cameraObj = Scene.TouchCamera("cameraObj", Vector3.zero);
		Levels.Digits(owner);
		select.sound = Scene.Sound("sound", 1);
		select.jbUnlockDis = 1000;
		select.PirateUnlockDis = 2000;
		select.rotSpeed = 8f;
		select.downSpeed = 5f;
		select.radius = 40f;
		select.sens = 0.05f;
		select.scaleSize = new Vector2(0.9f, 0.9f);

		// The drum drops in from above and settles at (0, 0, -0.5); stage i faces the camera when the
		// drum is turned by 120 * i degrees, and only that one lies in front of z = 0.1.
		select.stageRotG = Scene.Obj("stageRotG");
		select.stageRotG.transform.localPosition = new Vector3(0f, 8f, -0.5f);
		select.stage = new GameObject[3];
		select.fallObj = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			GameObject stage = Scene.Button("stage" + i, select.stageRotG);
			Quaternion turn = Quaternion.Euler(-120f * i, 0f, 0f);
			stage.transform.localPosition = turn * new Vector3(0f, 0f, -drum);
			stage.transform.localRotation = turn;
			stage.transform.localScale = new Vector3(2.5f, 1.5f, 0.1f);
			stage.AddComponent<TextureSize>().texture = new[] { Scene.Texture("stage" + i + "Locked"), Scene.Texture("stage" + i + "Open") };
			select.stage[i] = stage;
			GameObject fall = Scene.Obj("fallObj" + i);
			Animation anim = fall.AddComponent<Animation>();
			anim.AddClip("Fall", 0.5f);
			anim.AddClip("Back", 0.5f);
			select.fallObj[i] = fall;
		}
		select.stage[0].renderer.material.mainTexture = select.stage[0].GetComponent<TextureSize>().texture[1];

		select.heaveDisNumberG = Scene.Obj("heaveDisNumberG");
		select.heaveDisNumber = Level0.Digits("heaveDisNumber", select.heaveDisNumberG, 5);
		select.jbDisNumberG = Scene.Obj("jbDisNumberG");
		select.jbDisNumber = Level0.Digits("jbDisNumber", select.jbDisNumberG, 5);
		select.pirateDisNumberG = Scene.Obj("pirateDisNumberG");
		select.pirateDisNumber = Level0.Digits("pirateDisNumber", select.pirateDisNumberG, 5);
		select.bestScoreJB = Scene.Obj("bestScoreJB");
		select.bestScorePirate = Scene.Obj("bestScorePirate");
		select.jbConditionObj = Scene.Obj("jbConditionObj");
		select.pirateConditionObj = Scene.Obj("pirateConditionObj");
		select.tutorialG = Scene.Obj("tutorialG");
		select.warningWin = Scene.Obj("warningWin");
		select.yes = Scene.Button("yes", select.warningWin);
		select.no = Scene.Button("no", select.warningWin);
		Scene.Wire(select);
	}
}
