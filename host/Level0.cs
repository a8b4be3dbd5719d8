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

		menu.sound = Scene.Sound("sound", 2);
		AudioSource music = menu.sound.GetComponents<AudioSource>()[1];
		music.loop = true;
		AudioVolumeMenu volume = menu.sound.AddComponent<AudioVolumeMenu>();
		volume.music = music;
		volume.soundChangeSpeed = 1f;

		menu.player = Scene.Obj("player");
		menu.startPlayerY = 0f;
		menu.endPlayerY = -10f;
		menu.smoothTime = 0.3f;
		menu.toPlayMovieTime = 30;

		// The option panel holds the music and sound buttons; each sub-panel holds its slider bar
		// (the bars' start X are the ends of the track) and fill bar.
		menu.optionObj = Scene.Button("optionObj");
		menu.musicBtm = Scene.Button("musicBtm", menu.optionObj);
		menu.soundBtm = Scene.Button("soundBtm", menu.optionObj);
		menu.musicObj = Panel("musicObj", -2f);
		menu.soundObj = Panel("soundObj", -3f);
		menu.musicBar = Bar("musicBar", menu.musicObj, -1f);
		menu.soundBar = Bar("soundBar", menu.soundObj, 1f);
		menu.musicVolumeObj = Scene.Obj("musicVolumeObj", menu.musicObj);
		menu.soundVolumeObj = Scene.Obj("soundVolumeObj", menu.soundObj);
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
		coins.coinG.transform.position = new Vector3(97f, 3f, 0f);
		coins.coinNumberG = Scene.Obj("coinNumberG");
		coins.coinNumberG.transform.position = new Vector3(101f, 3f, 0f);
		coins.coinNumber = Digits("coinNumber", coins.coinNumberG, 6);
		Levels.Digits(menu.coinG);

		menu.scoreScriptObj = Scene.Obj("scoreScriptObj");
		ScoreMenu score = menu.scoreScriptObj.AddComponent<ScoreMenu>();
		score.jbUnlockDis = 1000;
		score.PirateUnlockDis = 2000;
		menu.scoreMenu = score.scoreMenu = Scene.Obj("scoreMenu");
		score.heaveDisNumberG = Scene.Obj("heaveDisNumberG");
		score.heaveDisNumber = Digits("heaveDisNumber", score.heaveDisNumberG, 5);
		score.jbDisNumberG = Scene.Obj("jbDisNumberG");
		score.jbDisNumber = Digits("jbDisNumber", score.jbDisNumberG, 5);
		score.pirateDisNumberG = Scene.Obj("pirateDisNumberG");
		score.pirateDisNumber = Digits("pirateDisNumber", score.pirateDisNumberG, 5);
		score.disTextureObj = menu.coinG;
		Scene.Wire(score);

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

	// A row of digit placeholders, one unit apart, under their group.
	public static GameObject[] Digits (string name, GameObject group, int count)
	{
		var digits = new GameObject[count];
		for (int i = 0; i < count; i++) {
			digits[i] = Scene.Obj(name + i, group);
			digits[i].AddComponent<SpriteRenderer>();
			digits[i].transform.localPosition = new Vector3(-i, 0f, 0f);
		}
		return digits;
	}

	// The ranking window: stage tabs, world/friends tabs and the rows that show a board.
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
		Scene.Wire(ranking);
		return ranking;
	}
}
