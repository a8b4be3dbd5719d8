// Level 4, the character window: CharacterWindow with the carousel of characters (CharWinControl copies of
// one base), the info panel and its labels, the buy buttons, the coin counter, the windows, the billing
// objects for the in-app characters and the Facebook front for the post and invite characters. The texts
// it reads (names, abilities, how to get, in en, zh and ja) are one placeholder line per character, made
// here from the patterns below.
using System.Linq;
using UnityEngine;

public static class Level4
{
	public const int Characters = 25;
	// The window's price rule: 0 free, -2 a mission, -1 Facebook (invites; 12 a post), below 1 in-app,
	// else coins.
	public static readonly int[] Missions = { 3, 4, 5, 23, 24 };
	public static readonly int[] Facebook = { 7, 8, 12, 15 };

	public static void Build ()
	{
		Camera cam = Scene.TouchCamera("cameraObj", Vector3.zero);
		Levels.Common();
		Levels.Ads(true);
		Levels.Billing();
		// CharacterWindow reads FBtransControl's post flag every frame; FBFN posts once the login is in.
		GameObject fb = Scene.Obj("FBFN");
		fb.AddComponent<FBtransControl>();
		fb.AddComponent<FBFN>();

		CharacterWindow win = Scene.Obj("CharacterWindow").AddComponent<CharacterWindow>();
		win.cameraObj = cam;
		win.sound = Scene.Sound("sound", 3);
		win.scaleSize = new Vector2(0.9f, 0.9f);
		win.clickSen = 0.1f;
		win.devilOnlockDis = 3000;
		win.netCheckPurchase = true;
		win.checkPurchaseFail = true;
		win.productName = Levels.ProductNames(Characters);
		win.howToGetTxtEn = Text("How to get character {0}");
		win.howToGetTxtZh = Text("如何得到角色{0}");
		win.howToGetTxtJa = Text("キャラクター{0}の入手方法");
		win.abilityTxtEn = Text("Ability of character {0}");
		win.abilityTxtZh = Text("角色{0}的能力");
		win.abilityTxtJa = Text("キャラクター{0}の能力");
		string lang = LocaleLanguage.getLanguage();
		win.nameString = Scene.Obj("nameString");
		win.nameString.AddComponent<StringArray>().word = Text(lang == "zh" ? "角色{0}" : lang == "ja" ? "キャラクター{0}" : "Character {0}").text.Split('\n');

		// The carousel: the window copies the base leftwards one width apart; characterG rests at x = 0 and
		// slides right, up to Characters - 3 widths, to bring the further ones into view.
		GameObject art = Scene.Obj("textureObj");
		TextureSizeChar sizes = art.AddComponent<TextureSizeChar>();
		sizes.character = Scene.Textures("character", Characters);
		sizes.characterNoBuy = Scene.Textures("characterNoBuy", Characters);
		sizes.characterPrice = Enumerable.Range(0, Characters).Select(Price).ToArray();
		sizes.fbObj = Enumerable.Range(0, Characters).Select(i => Facebook.Contains(i)).ToArray();
		win.characterG = Scene.Obj("characterG");
		GameObject baseObj = Scene.Obj("characterBaseObj", win.characterG);
		baseObj.tag = "Character";
		baseObj.transform.localPosition = new Vector3(1f, -3f, 0f);
		baseObj.AddComponent<BoxCollider>();
		CharWinControl look = baseObj.AddComponent<CharWinControl>();
		look.textureObj = art;
		look.characterObj = Scene.Obj("characterObj", baseObj);
		look.characterObj.AddComponent<SpriteRenderer>();
		look.soldOut = Scene.Obj("charSoldOut", baseObj);
		win.characterBaseObj = baseObj;
		win.characterObj = new GameObject[Characters];

		// The info panel; icons, stamps and hints take no touches.
		win.characterInforObj = Scene.Obj("characterInforObj");
		win.characterInforObj.AddComponent<SpriteRenderer>();
		win.nameLabel = Scene.Label("nameLabel");
		win.introLabel = Scene.Label("introLabel");
		win.howToGetLabel = Scene.Label("howToGetLabel");
		win.priceLabel = Scene.Label("priceLabel");
		win.missionLevelG = Scene.Obj("missionLevelG");
		win.star = Enumerable.Range(0, 5).Select(i => Scene.Obj("star" + i, win.missionLevelG)).ToArray();
		foreach (string name in new[] { "soldOut", "priceCoinIcon", "nobuyIcon", "noFbIcon", "noLikeIcon", "clearIcon", "tutorialG", "fileScript", "CostumePlaneG" })
			Scene.Set(win, name, Scene.Obj(name));

		// The windows hold their buttons and texts.
		win.warningWin = Scene.Obj("warningWin");
		win.yes = Scene.Button("yes", win.warningWin);
		win.no = Scene.Button("no", win.warningWin);
		win.quitWord = Scene.Obj("quitWord", win.warningWin);
		win.coinEnoughWord = Scene.Obj("coinEnoughWord", win.warningWin);
		win.changeNewWord = Scene.Obj("changeNewWord", win.warningWin);
		win.payFailWin = Scene.Obj("payFailWin");
		win.payFailExit = Scene.Button("payFailExit", win.payFailWin);
		win.payFailLb = Scene.Label("payFailLb", win.payFailWin);

		GameObject coins = Scene.Obj("allCoinObj");
		AllCoinDisplay display = coins.AddComponent<AllCoinDisplay>();
		display.allCoinG = Scene.Obj("allCoinG", coins);
		display.allCoinNumG = Scene.Obj("allCoinNumG", coins);
		display.allCoinNum = Level0.Digits("allCoinNum", display.allCoinNumG, 6);
		display.coinTextureObj = coins;
		Levels.Digits(coins);
		win.allCoinObj = win.allCoinNumberObjG = coins;
		// buyBtm, fbBtm, likeBtm, exit and the masks at the carousel's ends.
		Scene.Wire(win);
	}

	static float Price (int i)
	{
		if (i < 2) return 0f;
		if (Missions.Contains(i)) return -2f;
		if (Facebook.Contains(i)) return -1f;
		if (Levels.paid.Contains(i)) return 0.99f;
		return 500f + 100f * i;
	}

	// A text asset of one line for each character.
	static TextAsset Text (string pattern)
	{
		return new TextAsset(string.Join("\n", Enumerable.Range(0, Characters).Select(i => string.Format(pattern, i))));
	}
}
