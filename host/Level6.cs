// Level 6, the coin shop: CoinShop with its three buy buttons, price labels and coin counter, and the
// billing objects, made before CoinShop so that its Start can ask them for the prices.
using UnityEngine;

public static class Level6
{
	public static void Build ()
	{
		Levels.Common();
		Levels.Ads(true);
		Levels.Billing();

		Camera cam = Scene.TouchCamera("cameraObj", new Vector3(600f, 0f, 0f));
		CoinShop shop = Scene.Obj("CoinShop").AddComponent<CoinShop>();
		shop.cameraObj = cam;
		shop.sound = Scene.Sound("sound", 3);
		shop.scaleSize = new Vector2(0.9f, 0.9f);

		shop.productName = new[] { "coins_1000", "coins_5500", "coins_12000" };
		shop.addCoins = new[] { 1000, 5500, 12000 };
		shop.prodPrice = new[] { 0.99f, 4.99f, 9.99f };
		shop.priceLabel = new UILabel[3];
		for (int i = 0; i < 3; i++) shop.priceLabel[i] = Scene.Label("priceLabel" + i);

		// The quit dialog holds its yes and no buttons.
		shop.warningWin = Scene.Obj("warningWin");
		shop.yes = Scene.Button("yes", shop.warningWin);
		shop.no = Scene.Button("no", shop.warningWin);

		// The coin counter: one AllCoinDisplay that both of CoinShop's counter fields name.
		shop.allCoinObj = shop.allCoinNumberObjG = Scene.Obj("allCoinObj");
		AllCoinDisplay coins = shop.allCoinObj.AddComponent<AllCoinDisplay>();
		coins.type = 1;
		coins.allCoinG = Scene.Obj("allCoinG", shop.allCoinObj);
		coins.allCoinNumG = Scene.Obj("allCoinNumG", coins.allCoinG);
		coins.allCoinNum = Level0.Digits("allCoinNum", coins.allCoinNumG, 6);
		coins.coinTextureObj = shop.allCoinObj;
		Levels.Digits(shop.allCoinObj);

		Scene.Wire(shop);
	}
}
