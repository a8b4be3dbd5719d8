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
			GameObject stage = OnStage(Scene.Button("stage" + i, select.stageRotG), i, 0f, 0f);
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

		// Each stage's best distance, with its Best Score label and its lock screen, stands on that stage's
		// face, just in front of it, and turns with the drum; the digits are half size, so five places fit.
		select.heaveDisNumber = BestRow("heave", 0, select.stageRotG, out select.heaveDisNumberG);
		select.jbDisNumber = BestRow("jb", 1, select.stageRotG, out select.jbDisNumberG);
		select.pirateDisNumber = BestRow("pirate", 2, select.stageRotG, out select.pirateDisNumberG);
		select.bestScoreJB = OnStage(Scene.Obj("bestScoreJB", select.stageRotG), 1, 0.4f, 0.1f);
		select.bestScorePirate = OnStage(Scene.Obj("bestScorePirate", select.stageRotG), 2, 0.4f, 0.1f);
		select.jbConditionObj = OnStage(Scene.Obj("jbConditionObj", select.stageRotG), 1, 0f, 0.1f);
		select.pirateConditionObj = OnStage(Scene.Obj("pirateConditionObj", select.stageRotG), 2, 0f, 0.1f);
		select.tutorialG = Scene.Obj("tutorialG");
		select.warningWin = Scene.Obj("warningWin");
		select.yes = Scene.Button("yes", select.warningWin);
		select.no = Scene.Button("no", select.warningWin);
		Scene.Wire(select);
	}

	// Puts the drum's child at that height on stage i's face (or on its place, for the stage itself), that
	// far in front of it, turned with it.
	static GameObject OnStage (GameObject g, int i, float y, float front)
	{
		Quaternion turn = Quaternion.Euler(-120f * i, 0f, 0f);
		g.transform.localPosition = turn * new Vector3(0f, y, -drum - front);
		g.transform.localRotation = turn;
		return g;
	}

	static GameObject[] BestRow (string stage, int i, GameObject drumG, out GameObject group)
	{
		group = OnStage(Scene.Obj(stage + "DisNumberG", drumG), i, -0.3f, 0.1f);
		GameObject[] digits = Level0.Digits(stage + "DisNumber", group, 5, 2f);
		group.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
		return digits;
	}
}
