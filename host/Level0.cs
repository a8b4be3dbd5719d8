// Level 0, the main menu: MenuControl with its buttons, panels, volume sliders, score panel, ranking window
// and coin counter, and the objects kept across levels (sceneState, the ad hosts).
using UnityEngine;

public static class Level0
{
	public static void Build ()
	{
		Camera cam = Scene.TouchCamera("cameraObj", new Vector3(100f, 0f, 0f));
		GameObject state = Scene.Obj("sceneState");
		state.tag = "sceneState";
		state.AddComponent<sceneState>();
		GameObject ad = Scene.Obj("AdwhirlVpon");
		ad.tag = "AdwhirlVpon";
		ad.AddComponent<AdwhirlVpon>();
		GameObject imobile = Scene.Obj("iMoblie");
		imobile.tag = "iMobile";
		imobile.AddComponent<iMobileFN>();
		Levels.Common();
		Scene.Obj("GPGWrapper").AddComponent<GPGWrapper>();
		Levels.Ads(false);

		GameObject menuObj = Scene.Obj("MenuControl");
		MenuControl menu = menuObj.AddComponent<MenuControl>();
		menuObj.AddComponent<FBtransControl>();
		menuObj.AddComponent<FBFN>();
		menu.cameraObj = cam;
		GameObject mainCamera = Scene.Obj("mainCameraObj");
		mainCamera.tag = "MainCamera";
		mainCamera.transform.position = new Vector3(0f, 0f, -10f);
		menu.mainCameraObj = mainCamera.AddComponent<Camera>();

		// The sound object: the button click (0) and the sound MenuControl plays as _outMusic (1), whose
		// pitch AudioVolumeMenu drifts; the sound slider sets both. The menu music has an object of its own,
		// as AudioVolumeMenu sets the first AudioSource of its music's object.
		menu.sound = Scene.Sound("sound", 2);
		menu.sound.GetComponents<AudioSource>()[1].loop = true;
		AudioVolumeMenu volume = menu.sound.AddComponent<AudioVolumeMenu>();
		volume.music = Scene.Sound("music", 1).audio;
		volume.music.loop = true;
		volume.soundChangeSpeed = 1f;

		menu.player = Scene.Obj("player");
		menu.startPlayerY = 0f;
		menu.endPlayerY = -10f;
		menu.smoothTime = 0.3f;
		menu.toPlayMovieTime = 30;

		// The option panel holds the music and sound buttons; each sub-panel holds its slider bar
		// (the bars' start X are the ends of the track) and fill bar, which starts at the track's zero
		// end and is stretched to the bar.
		menu.optionObj = Scene.Button("optionObj");
		menu.musicBtm = Scene.Button("musicBtm", menu.optionObj);
		menu.soundBtm = Scene.Button("soundBtm", menu.optionObj);
		menu.musicObj = Panel("musicObj", -2f);
		menu.soundObj = Panel("soundObj", -3f);
		menu.musicBar = Bar("musicBar", menu.musicObj, -1f);
		menu.soundBar = Bar("soundBar", menu.soundObj, 1f);
		menu.musicVolumeObj = Picture("musicVolumeObj", menu.musicObj, -1f, 0f);
		menu.soundVolumeObj = Picture("soundVolumeObj", menu.soundObj, -1f, 0f);
		menu.optionBtmInforG = Scene.Obj("optionBtmInforG");
		Words(Scene.Label("musicBtmInfor", menu.optionBtmInforG), "Music", "音樂", "音楽");
		Words(Scene.Label("soundBtmInfor", menu.optionBtmInforG), "Sound", "音效", "効果音");
		menu.musicInfor = Scene.Label("musicInfor").gameObject;
		menu.soundInfor = Scene.Label("soundInfor").gameObject;
		menu.fadeOutTime = 2f;
		menu.fadeOutSpeed = 2f;
		menu.scaleSpeed = 5f;
		menu.scaleSize = new Vector2(0.9f, 0.9f);
		menu.clickSen = 0.05f;
		menu.titleLightSpeed = 1f;
		menu.title = Scene.Obj("title");
		menu.title.AddComponent<SpriteRenderer>().material.mainTexture = Scene.Texture("title");
		TextureByLanguage titleArt = menu.title.AddComponent<TextureByLanguage>();
		titleArt.zhTexture = Scene.Texture("title_zh");
		titleArt.jaTexture = Scene.Texture("title_ja");
		menu.bouns = 100;

		menu.coinG = Scene.Obj("coinG");
		NumDisplay coins = menu.coinG.AddComponent<NumDisplay>();
		coins.useAllCoin = true;
		coins.coinG = Scene.Obj("coinIconG");
		// NumDisplay puts the ones digit at the group's start x plus a digit width for each further place;
		// the digits are 0.6 apart, so six places stand right of the icon in the touch camera's view.
		coins.coinG.transform.position = new Vector3(97.5f, 3f, 0f);
		coins.coinNumberG = Scene.Obj("coinNumberG");
		coins.coinNumberG.transform.position = new Vector3(98.5f, 3f, 0f);
		coins.coinNumber = Digits("coinNumber", coins.coinNumberG, 6);
		coins.coinNumberG.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
		Levels.Digits(menu.coinG);

		menu.scoreScriptObj = Scene.Obj("scoreScriptObj");
		menu.scoreMenu = ScorePanel(menu.scoreScriptObj, menu.coinG).scoreMenu;

		menu.worldRankScript = Scene.Obj("worldRankScript");
		BuildRanking(menu.worldRankScript);
		menu.worldRankWin = menu.worldRankScript.GetComponent<worldRanking>().rankWin;
		menu.worldRankWinExit = Scene.Button("worldRankWinExit", menu.worldRankWin);
		// Each window holds its own buttons.
		menu.warningWin = Scene.Obj("warningWin");
		menu.yes = Scene.Button("yes", menu.warningWin);
		menu.no = Scene.Button("no", menu.warningWin);
		menu.inforMenu = Scene.Obj("inforMenu");
		menu.inforMenuExit = Scene.Button("inforMenuExit", menu.inforMenu);
		menu.scoreMenuExit = Scene.Button("scoreMenuExit", menu.scoreMenu);
		menu.facebookMenu = Scene.Obj("facebookMenu");
		menu.facebookMenuFBBtm = Scene.Button("facebookMenuFBBtm", menu.facebookMenu);
		menu.facebookMenuNoBtm = Scene.Button("facebookMenuNoBtm", menu.facebookMenu);
		menu.unlockCharWin = Scene.Obj("unlockCharWin");
		menu.unlockCharWinExit = Scene.Button("unlockCharWinExit", menu.unlockCharWin);
		menu.bonusWin = Scene.Obj("bonusWin");
		menu.bonusWinExit = Scene.Button("bonusWinExit", menu.bonusWin);
		menu.unlockCharWin.active = false;
		menu.bonusWin.active = false;
		menu.touchMeIcon = Scene.Button("touchMeIcon");
		menu.touchMeIcon.AddComponent<SizeAnim>().sizeRange = new Vector2(0.9f, 1.1f);
		Scene.Wire(menu);
	}

	// A label's English text, and its Chinese and Japanese texts for those device languages.
	static void Words (UILabel label, string en, string zh, string ja)
	{
		label.text = en;
		WordByLanguage words = label.gameObject.AddComponent<WordByLanguage>();
		words.zhString = zh;
		words.jaString = ja;
	}

	static GameObject Panel (string name, float y)
	{
		GameObject panel = Scene.Obj(name);
		panel.transform.position = new Vector3(100f, y, 0f);
		return panel;
	}

	static GameObject Bar (string name, GameObject panel, float x)
	{
		GameObject bar = Scene.Button(name);
		bar.transform.parent = panel.transform;
		bar.transform.localPosition = new Vector3(x, 0f, 0f);
		return bar;
	}

	// A sprite placeholder at that place in its parent.
	static GameObject Picture (string name, GameObject parent, float x, float y)
	{
		GameObject g = Scene.Obj(name, parent);
		g.AddComponent<SpriteRenderer>();
		g.transform.localPosition = new Vector3(x, y, 0f);
		return g;
	}

	// A row of digit placeholders, one unit apart leftwards from x, under their group.
	public static GameObject[] Digits (string name, GameObject group, int count, float x = 0f)
	{
		var digits = new GameObject[count];
		for (int i = 0; i < count; i++) digits[i] = Picture(name + i, group, x - i, 0f);
		return digits;
	}

	// The score panel (the menu's and a run's pause menu's), with the unlock distances of the stages and
	// the digits' art. ScoreMenu left-aligns each best distance by moving its row's group to x = the
	// number's length less one, so the digits stand from x 98.5 rightwards, in front of the touch camera
	// (x 100); the rows and the stage icons are in the panel, which close() hides.
	public static ScoreMenu ScorePanel (GameObject owner, GameObject digitArt)
	{
		ScoreMenu score = owner.AddComponent<ScoreMenu>();
		score.jbUnlockDis = 1000;
		score.PirateUnlockDis = 2000;
		score.scoreMenu = Scene.Obj("scoreMenu");
		score.disTextureObj = digitArt;
		score.heaveDisNumber = ScoreRow("heave", score.scoreMenu, 1.5f, out score.heaveDisNumberG);
		score.jbDisNumber = ScoreRow("jb", score.scoreMenu, 0f, out score.jbDisNumberG);
		score.pirateDisNumber = ScoreRow("pirate", score.scoreMenu, -1.5f, out score.pirateDisNumberG);
		score.jbIcon = Picture("jbIcon", score.scoreMenu, 97.5f, 0f);
		score.pirateIcon = Picture("pirateIcon", score.scoreMenu, 97.5f, -1.5f);
		Scene.Wire(score);
		return score;
	}

	static GameObject[] ScoreRow (string stage, GameObject panel, float y, out GameObject group)
	{
		group = Scene.Obj(stage + "DisNumberG", panel);
		group.transform.localPosition = new Vector3(0f, y, 0f);
		return Digits(stage + "DisNumber", group, 5, 98.5f);
	}

	// The ranking window: its title, stage tabs, world/friends tabs and the rows that show a board.
	public static worldRanking BuildRanking (GameObject owner)
	{
		worldRanking ranking = owner.AddComponent<worldRanking>();
		ranking.rankWin = Scene.Obj("rankWin");
		ranking.subMenu = Scene.Buttons("subMenu", 3, ranking.rankWin);
		ranking.sideMenu = Scene.Buttons("sideMenu", 2, ranking.rankWin);
		ranking.backColor = new[] { Color.white, Color.red, Color.white };
		ranking.rankObjG = Scene.Obj("rankObjG", ranking.rankWin);
		for (int i = 0; i < 10; i++) {
			RankObjControl row = Scene.Obj("rankObj" + i, ranking.rankObjG).AddComponent<RankObjControl>();
			row.rank = Scene.Label("rank" + i, row.gameObject);
			row.playerName = Scene.Label("playerName" + i, row.gameObject);
			row.score = Scene.Label("score" + i, row.gameObject);
			row.pic = Scene.Obj("pic" + i, row.gameObject).AddComponent<UITexture>();
		}
		ranking.loading = Scene.Label("loading", ranking.rankWin).gameObject;
		ranking.title = Picture("title", ranking.rankWin, 100f, 4.7f);
		Scene.Wire(ranking);
		return ranking;
	}
}
