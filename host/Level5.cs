// Level 5, the costume window: clothWindow with the strips of head and body tiles (ClothControl), the preview
// model dressed by Costume_Control, its cape (SuperManCloth), the view controls and the windows, and the
// billing objects it re-checks paid pieces with.
using System.Linq;
using UnityEngine;

public static class Level5
{
	public const int Pieces = 25;

	public static void Build ()
	{
		Camera cam = Scene.TouchCamera("cameraObj", new Vector3(0f, 100f, 0f));
		Levels.Common();
		Levels.Ads(true);
		Levels.Billing();

		clothWindow win = Scene.Obj("clothWindow").AddComponent<clothWindow>();
		win.cameraObj = cam;
		win.sound = Scene.Sound("sound", 2);
		win.netCheckPurchase = true;
		win.checkPurchaseFail = true;
		win.productName = Levels.ProductNames(Pieces);
		win.abilityTxtEn = Text("en");
		win.abilityTxtZh = Text("zh");
		win.abilityTxtJa = Text("ja");
		win.nameString = Scene.Obj("nameString");
		win.nameString.AddComponent<StringArray>().word = Enumerable.Range(0, Pieces).Select(i => "costume " + i).ToArray();

		// The preview: the view camera sits on playerCameraObj (panned and scaled to zoom), the model turns.
		win.playerCameraObj = Scene.Obj("playerCameraObj");
		win.veiwCameraObj = Scene.Obj("veiwCameraObj", win.playerCameraObj).AddComponent<Camera>();
		win.veiwCameraObj.transform.localPosition = new Vector3(0f, 0f, -10f);
		win.playerObj = Scene.Obj("playerObj");
		win.CostumeScript = Scene.Obj("CostumeScript");
		Model(win.CostumeScript.AddComponent<Costume_Control>(), win.playerObj);
		win.supermanCloth = Scene.Obj("supermanCloth", win.playerObj);
		win.supermanCloth.AddComponent<InteractiveCloth>().mesh = new Mesh { name = "cape" };
		win.supermanCloth.AddComponent<SuperManCloth>();

		// The strips: tile 0 is the base, the window copies it leftwards one tile width apart; the strip
		// groups rest at x = 0 and slide right to show the further tiles.
		GameObject tiles = Scene.Obj("textureObj");
		TextureSizeCloth art = tiles.AddComponent<TextureSizeCloth>();
		art.head = Scene.Textures("head", Pieces);
		art.body = Scene.Textures("body", Pieces);
		art.headNoBuy = Scene.Textures("headNoBuy", Pieces);
		art.bodyNoBuy = Scene.Textures("bodyNoBuy", Pieces);
		win.costumeHeadG = Scene.Obj("costumeHeadG");
		win.costumeHeadBaseObj = Tile("costumeHeadBaseObj", "CostumeHead", win.costumeHeadG, 97.4f, tiles);
		win.costumeBodyG = Scene.Obj("costumeBodyG");
		win.costumeBodyBaseObj = Tile("costumeBodyBaseObj", "CostumeBody", win.costumeBodyG, 96.2f, tiles);
		win.costumeHeadObj = new GameObject[Pieces];
		win.costumeBodyObj = new GameObject[Pieces];
		win.headPosFix = new int[Pieces];

		// A wide touch zone over the model, behind the buttons.
		win.dragZone = Scene.Obj("dragZone");
		win.dragZone.transform.position = new Vector3(0f, 101f, 1f);
		win.dragZone.transform.localScale = new Vector3(6f, 4f, 0.1f);
		win.dragZone.AddComponent<BoxCollider>();

		// Windows, icons and tutorial hints take no touches; the windows hold their buttons and texts.
		win.warningWin = Scene.Obj("warningWin");
		win.yes = Scene.Button("yes", win.warningWin);
		win.no = Scene.Button("no", win.warningWin);
		win.skillWin = Scene.Obj("skillWin");
		win.skillWinExit = Scene.Button("skillWinExit", win.skillWin);
		win.nameLabel = Scene.Label("nameLabel", win.skillWin);
		win.introLabel = Scene.Label("introLabel", win.skillWin);
		win.payFailWin = Scene.Obj("payFailWin");
		win.payFailExit = Scene.Button("payFailExit", win.payFailWin);
		win.payFailLb = Scene.Label("payFailLb", win.payFailWin);
		foreach (string name in new[] { "noSkillIcon", "headTutG", "bodyTutG", "dragTutG", "CostumePlaneG", "headBtm", "bodyBtm", "coinBtm", "fileScript" })
			Scene.Set(win, name, Scene.Obj(name));

		win.scaleRange = new Vector2(0.5f, 1.5f);
		win.zoomStep = 0.1f;
		win.rotStep = 90f;
		win.clickSen = 0.05f;
		win.scaleSize = new Vector2(0.9f, 0.9f);
		Scene.Wire(win);
	}

	// The model's parts and the costumes Costume_Control dresses them in (textures: head, body and hands, legs).
	public static void Model (Costume_Control costume, GameObject model)
	{
		foreach (string part in new[] { "head", "body", "Hand_L", "Hand_R", "Leg_L", "Leg_R" }) {
			GameObject g = Scene.Obj(part, model);
			g.AddComponent<Renderer>();
			Scene.Set(costume, part, g);
		}
		for (int i = 0; i < costume.Costume.Length; i++) {
			costume.Costume[i] = Scene.Obj("Costume" + i, costume.gameObject);
			costume.Costume[i].AddComponent<Costume_Texture>().texture = new Texture[] {
				Scene.Texture("costume" + i + ".head"), Scene.Texture("costume" + i + ".body"), Scene.Texture("costume" + i + ".legs") };
			costume.BodyCostume[i] = new bodyParts();
			costume.charTexture[i] = new charTexture();
		}
	}

	static GameObject Tile (string name, string tag, GameObject strip, float y, GameObject art)
	{
		strip.transform.position = new Vector3(0f, y, 0f);
		GameObject tile = Scene.Obj(name, strip);
		tile.tag = tag;
		tile.transform.localPosition = new Vector3(1f, 0f, 0f);
		tile.AddComponent<BoxCollider>();
		tile.AddComponent<SpriteRenderer>();
		ClothControl control = tile.AddComponent<ClothControl>();
		control.textureObj = art;
		control.costumeObj = tile;
		return tile;
	}

	// The ability texts, one placeholder line per costume.
	static TextAsset Text (string lang)
	{
		return new TextAsset(string.Join("\n", Enumerable.Range(0, Pieces).Select(i => "ability " + i + " (" + lang + ")"))) { name = "abilityTxt_" + lang };
	}
}
