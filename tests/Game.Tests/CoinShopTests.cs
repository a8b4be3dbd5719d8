/*
 * Checks the coin shop, level 6: that it is reached from the menu through the loading level, and
 * its fallback prices. It also checks that a buy only requests a purchase, that a paid product is
 * granted once and only for the tapped button, and where exit returns to. Counter reads the shown
 * coin count back from the digit sprites.
 */
using System.Linq;
using com.IAB.Unity;
using UnityEngine;
using Xunit;

public class CoinShopTests
{
	// From the menu's coin-shop button, through loading.
	static void EnterShop (int coins)
	{
		Play.Start();
		ReadWriteFile.writeFileInt(coins, "AllCoin");
		Play.Run("tap coinShop", "wait 2");
		Assert.Equal(6, Application.loadedLevel);
	}

	// The number the coin counter's digit sprites show.
	static int Counter ()
	{
		// Reads allCoinNum5 down to allCoinNum0 and skips inactive digits. For 250, the three
		// lowest give "2", "5" and "0". int.Parse fails if no digit is active.
		string shown = "";
		for (int i = 5; i >= 0; i--) {
			GameObject digit = Host.Find("allCoinNum" + i);
			if (digit.active) shown += digit.renderer.material.mainTexture.name.Substring("digit".Length);
		}
		return int.Parse(shown);
	}

	[Fact]
	public void MenuButtonLeadsHereWithFallbackPrices ()
	{
		EnterShop(250);
		Assert.Equal(new[] { "level 3 loaded", "level 6 loaded" }, Engine.log.Where(l => l.StartsWith("level ") && l.EndsWith(" loaded")).TakeLast(2));
		Assert.DoesNotContain(Engine.log, l => l.Contains("Exception"));
		Assert.Equal("[-]US$0.99", Play.Script<UILabel>("priceLabel0").text);
		Assert.Equal("[-]US$4.99", Play.Script<UILabel>("priceLabel1").text);
		Assert.Equal("[-]US$9.99", Play.Script<UILabel>("priceLabel2").text);
		Assert.Equal(250, Counter());
	}

	[Fact]
	public void BuyAsksForThePurchaseWhichStaysUnpaid ()
	{
		EnterShop(300);
		Play.Run("tap buyMiddleBtm", "wait 1");
		Assert.True(Play.Printed("billing: purchase of coins_5500 requested"));
		Assert.Equal(300, ReadWriteFile.readFileToInt("AllCoin"));
		Assert.Equal(300, Counter());
	}

	[Fact]
	public void PaidProductIsGrantedOnceForTheTappedButton ()
	{
		EnterShop(300);
		// Paid but not asked for here: nothing is granted.
		IABUnity.markPaidForTest("coins_12000");
		Play.Run("wait 0.5");
		Assert.Equal(300, ReadWriteFile.readFileToInt("AllCoin"));

		// The saved total jumps to 1300 at once, while after two frames the counter still shows
		// 500, the second sound is playing, and the counter reaches 1300 a second later. The
		// product is then consumed, so it is not granted again.
		Play.Run("tap buyUpperBtm");
		IABUnity.markPaidForTest("coins_1000");
		Host.Frames(2);
		Assert.Equal(1300, ReadWriteFile.readFileToInt("AllCoin"));
		Assert.Equal(500, Counter());
		Assert.True(Host.Find("sound").GetComponents<AudioSource>()[1].isPlaying);
		Play.Run("wait 1");
		Assert.Equal(1300, Counter());
		Assert.Equal(1300, ReadWriteFile.readFileToInt("AllCoin"));
		Assert.False(IABAndriodControl.checkHasProductNew("coins_1000"));
	}

	// prevScene and backToChar as the game sets them: TouchControl.Start 2,
	// CharacterWindow.goToCoinShop backToChar.
	[Theory]
	[InlineData(2, false, 2)]
	[InlineData(2, true, 4)]
	public void ExitSavesAndGoesBack (int prevScene, bool backToChar, int level)
	{
		// Entering through LoadLevel(3) with loadNum 6 skips the menu, so AllCoin has not been
		// written yet. Exit saves it as 0 and clears backToChar.
		Play.Start();
		var state = Play.Script<sceneState>("sceneState");
		state.setPrevScene(prevScene);
		state.setBackToChar(backToChar);
		state.setLoadNum(6);
		Application.LoadLevel(3);
		Play.Run("wait 0.1");
		Assert.Equal(6, Application.loadedLevel);
		Assert.False(ReadWriteFile.checkFileExist("AllCoin"));

		Play.Run("tap exit");
		Assert.Equal(new[] { "level 3 loaded", "level " + level + " loaded" }, Engine.log.Where(l => l.StartsWith("level ") && l.EndsWith(" loaded")).TakeLast(2));
		Assert.Equal(level, Application.loadedLevel);
		Assert.False(state.getBackToChar());
		Assert.True(ReadWriteFile.checkFileExist("AllCoin"));
		Assert.Equal(0, ReadWriteFile.readFileToInt("AllCoin"));
	}
}
