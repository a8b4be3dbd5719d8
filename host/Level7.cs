// Level 7, the tutorial pager: Tutorial with its page buttons, the page label (on the page-exit button,
// tappable on the last page), the buff pictures, one platform picture per stage and the quit dialog.
using UnityEngine;

public static class Level7
{
	public static void Build ()
	{
		Tutorial tutorial = Scene.Obj("Tutorial").AddComponent<Tutorial>();
		Levels.Common();
		tutorial.cameraObj = Scene.TouchCamera("cameraObj", Vector3.zero);
		tutorial.sound = Scene.Sound("sound", 1);
		tutorial.maxPage = 3;
		tutorial.swapTime = 2f;
		tutorial.scaleSize = new Vector2(0.9f, 0.9f);
		tutorial.pageExit = Scene.Button("pageExit");
		tutorial.pageLabel = tutorial.pageExit.AddComponent<UILabel>();
		tutorial.buff = Scene.Obj("buff");
		tutorial.buffPirate = Scene.Obj("buffPirate");
		tutorial.platform = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			tutorial.platform[i] = Scene.Obj("platform" + i);
			tutorial.platform[i].active = false;
		}
		tutorial.warningWin = Scene.Obj("warningWin");
		tutorial.yes = Scene.Button("yes", tutorial.warningWin);
		tutorial.no = Scene.Button("no", tutorial.warningWin);
		Scene.Wire(tutorial);
	}
}
