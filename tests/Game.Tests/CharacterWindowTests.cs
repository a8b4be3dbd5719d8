/*
 * Drives the character window from end to end through the Play and Host helpers. Each test starts
 * the game, seeds save files through ReadWriteFile, reaches the window from the menu and then taps
 * or drags named objects. It checks UILabel texts, which objects are active, the saved lists and
 * the level log. Enter calls Play.Start each time, so one test may enter twice with different
 * settings.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using Array = UnityScript.Lang.Array;

public class CharacterWindowTests
{
	// From the menu through loading to the character window, with these coins and owned characters.
	static CharacterWindow Enter (int coins = 0, string lang = "en", bool online = true, params int[] owned)
	{
		Play.Start(lang: lang, online: online);
		ReadWriteFile.writeFileInt(coins, "AllCoin");
		if (owned.Length > 0) {
			var list = new Array();
			for (int i = 0; i < Level4.Characters; i++) list.Add(i < 2 || owned.Contains(i) ? "1" : "0");
			ReadWriteFile.writeFile(list, "HeadBuyedList");
		}
		Play.Run("tap character", "wait 2");
		return Play.Script<CharacterWindow>("CharacterWindow");
	}

	static string Label (string name)
	{
		return Play.Script<UILabel>(name).text;
	}

	static bool Active (string name)
	{
		return Host.Find(name).activeInHierarchy;
	}

	/// <summary>
	/// Gives null when the save file is absent; otherwise it gives the entry at index, cast to
	/// string.
	/// </summary>
	static string Saved (string file, int index)
	{
		Array list = ReadWriteFile.readFileArrary(file);
		return list == null ? null : (string)list[index];
	}

	[Fact]
	public void MenuLeadsHereAndATapShowsTheCharacter ()
	{
		Enter();
		// Searches from the menu's load onward, so the loading level 3 must come before level 4
		// after it.
		int menu = Engine.log.IndexOf("level 0 loaded");
		Assert.True(Engine.log.IndexOf("level 3 loaded", menu) < Engine.log.IndexOf("level 4 loaded", menu));
		// Character 0 is free, and the colour code in front of the text is part of the label.
		Assert.Equal("[2bca00]Free", Label("priceLabel"));
		Play.Run("tap character2");
		Assert.Equal("Character 2", Label("nameLabel"));
		Assert.Equal("Ability of character 2", Label("introLabel"));
		Assert.Equal("How to get character 2", Label("howToGetLabel"));
		Assert.Equal("[e5a500]700", Label("priceLabel"));
		Assert.True(Active("priceCoinIcon") && Active("buyBtm") && !Active("soldOut"));
		Play.Run("tap character0");
		Assert.Equal("Character 0", Label("nameLabel"));
	}

	[Fact]
	public void PriceLabelFollowsTheKindOfCharacter ()
	{
		// Character 2 is owned, so it shows as sold out. Then each kind is checked in turn:
		// mission progress in red, invites in blue out of 30, and a store price.
		Enter(owned: 2);
		Play.Run("tap character2");
		Assert.True(Active("soldOut") && Active("nobuyIcon") && !Active("buyBtm"));
		Play.Run("tap character3");
		Assert.Equal("[ff0000]0[000000]/[ffffff]3", Label("priceLabel"));
		Assert.True(Active("missionLevelG"));
		// Each drag turns the carousel so that the later characters are on screen before they are
		// tapped.
		Play.Run("drag character3 375 0", "wait 1", "tap character8");
		Assert.Equal("[3b5998]0[000000]/[ffffff]30", Label("priceLabel"));
		Assert.True(Active("fbBtm"));
		Play.Run("drag character8 950 0", "wait 1", "tap character18");
		Assert.Equal("[-]US$2.00", Label("priceLabel"));
		Assert.True(Active("buyBtm"));
	}

	[Fact]
	public void TextsFollowTheDeviceLanguage ()
	{
		// Both entries run in one test, each through a new Play.Start with its own language.
		Enter(lang: "zh");
		Assert.Equal("角色0", Label("nameLabel"));
		Assert.Equal("角色0的能力", Label("introLabel"));
		Assert.Equal("[2bca00]免費", Label("priceLabel"));
		Assert.Equal(8, Play.Script<UILabel>("howToGetLabel").spacingX);
		Enter(lang: "ja");
		Assert.Equal("キャラクター0の入手方法", Label("howToGetLabel"));
		Assert.Equal("[2bca00]無料", Label("priceLabel"));
	}

	[Fact]
	public void DragTurnsTheCarouselAndSnapsWithinItsEnds ()
	{
		Enter();
		Assert.True(Active("tutorialG"));
		// A 150-pixel drag leaves the carousel snapped at x 2, hides the tutorial and saves it as
		// read. Dragging back stops at 0, and a 4000-pixel drag stops at the far end,
		// Level4.Characters - 3.
		Play.Run("drag character2 150 0", "wait 1");
		Assert.Equal(2f, Host.Find("characterG").transform.position.x, 2);
		Assert.False(Active("tutorialG"));
		Assert.Equal(1, ReadWriteFile.readFileToInt("CharTutorialReaded"));
		Play.Run("drag character2 -300 0", "wait 1");
		Assert.Equal(0f, Host.Find("characterG").transform.position.x, 2);
		Play.Run("drag character2 4000 0", "wait 1");
		Assert.Equal(Level4.Characters - 3, Host.Find("characterG").transform.position.x, 2);
	}

	[Fact]
	public void BuyingWithCoinsOwnsTheCharacterAndCanWearIt ()
	{
		// Paying 700 of 1000 coins leaves 300, so the hundreds digit, allCoinNum2, shows digit3.
		// Head and body are both marked owned, and the next prompt offers to wear them.
		Enter(coins: 1000);
		Play.Run("tap character2", "tap buyBtm");
		Assert.Equal(300, ReadWriteFile.readFileToInt("AllCoin"));
		Assert.Equal("digit3", Host.Find("allCoinNum2").renderer.material.mainTexture.name);
		Assert.Equal("1", Saved("HeadBuyedList", 2));
		Assert.Equal("1", Saved("BodyBuyedList", 2));
		Assert.True(Active("soldOut") && Active("nobuyIcon"));
		Play.Run("wait 1");
		Assert.True(Active("changeNewWord"));
		Play.Run("tap yes");
		Assert.Equal(2, ReadWriteFile.readFileToInt("nowHeadCostumeType"));
		Assert.Equal(2, ReadWriteFile.readFileToInt("nowBodyCostumeType"));
	}

	[Fact]
	public void TooFewCoinsLeadToTheCoinShop ()
	{
		// 100 coins fall short of the 700 price, so the coins stay. Yes then goes through loading
		// to the coin shop, and sceneState remembers to come back to character 2.
		Enter(coins: 100);
		Play.Run("tap character2", "tap buyBtm");
		Assert.True(Active("coinEnoughWord"));
		Assert.Equal(100, ReadWriteFile.readFileToInt("AllCoin"));
		Play.Run("tap yes", "wait 1");
		int here = Engine.log.LastIndexOf("level 4 loaded");
		Assert.True(Engine.log.IndexOf("level 3 loaded", here) < Engine.log.IndexOf("level 6 loaded", here));
		Assert.True(sceneState.backToChar);
		Assert.Equal(2, sceneState.charSelect);
		Assert.NotEqual("1", Saved("HeadBuyedList", 2));
	}

	[Fact]
	public void InAppCharacterIsGrantedOnlyWhenTheStoreConfirms ()
	{
		Enter(coins: 5000);
		// Coins are not used for a store character. The purchase is only requested, and the
		// character becomes owned once markPaidForTest reports it paid and a second passes.
		Play.Run("drag character2 1330 0", "wait 1", "tap character18", "tap buyBtm", "wait 1");
		Assert.True(Play.Printed("billing: purchase of character18 requested"));
		Assert.NotEqual("1", Saved("HeadBuyedList", 18));
		Assert.Equal(5000, ReadWriteFile.readFileToInt("AllCoin"));
		com.IAB.Unity.IABUnity.markPaidForTest("character18");
		Play.Run("wait 1");
		Assert.Equal("1", Saved("HeadBuyedList", 18));
	}

	[Fact]
	public void ReCheckTakesBackWhatTheStoreDoesNotConfirm ()
	{
		// Character 18 is marked owned locally but never paid, so the check on entry opens the
		// failure window and writes "0" back. The second part marks it paid before entering, and
		// then the check passes.
		CharacterWindow win = Enter(owned: 18);
		Assert.True(Active("payFailWin"));
		Assert.StartsWith("[ff0000]Payment of Character 18 is failed!", Label("payFailLb"));
		Assert.False(win.charBuyCheck(18));
		Play.Run("tap payFailExit");
		Assert.False(Active("payFailWin"));
		Assert.Equal("0", Saved("HeadBuyedList", 18));

		Play.Start();
		com.IAB.Unity.IABUnity.markPaidForTest("character18");
		Play.Run("tap character", "wait 2");
		Assert.True(Play.Script<CharacterWindow>("CharacterWindow").charBuyCheck(18));
		Assert.False(Active("payFailWin"));
	}

	[Fact]
	public void InvitesCountTheFriendsTheRequestGoesTo ()
	{
		// Each tap of fbBtm counts five friends, so six taps reach the 30 that unlock character 8.
		// Offline, a toast shows instead and no request is printed.
		CharacterWindow win = Enter();
		Play.Run("drag character2 375 0", "wait 1", "tap character8", "tap fbBtm");
		Assert.True(Play.Printed("toast: Requset Sended"));
		Assert.Equal(5, ReadWriteFile.readFileToInt("RequestCount"));
		Assert.Equal("[3b5998]5[000000]/[ffffff]30", Label("priceLabel"));
		Assert.False(win.charBuyCheck(8));
		Play.Run("tap fbBtm", "tap fbBtm", "tap fbBtm", "tap fbBtm", "tap fbBtm");
		Assert.Equal(30, ReadWriteFile.readFileToInt("RequestCount"));
		Assert.Equal("1", Saved("HeadBuyedList", 8));

		Enter(online: false);
		Play.Run("drag character2 375 0", "wait 1", "tap character8", "tap fbBtm");
		Assert.True(Play.Printed("toast: Can not connect to the Network."));
		Assert.False(Play.Printed("FB: request"));
	}

	[Fact]
	public void APostUnlocksThePostCharacter ()
	{
		// One story post is enough for character 12, whose label then reads 1 of 1.
		Enter();
		Play.Run("drag character2 700 0", "wait 1", "tap character12", "tap fbBtm", "wait 1");
		Assert.True(Play.Printed("fbWrapper: story posted"));
		Assert.Equal(1, ReadWriteFile.readFileToInt("FacebookPostCount"));
		Assert.Equal("1", Saved("HeadBuyedList", 12));
		Assert.Equal("[3b5998]1[000000]/[ffffff]1", Label("priceLabel"));
		Assert.True(Active("noFbIcon"));
	}

	[Fact]
	public void MissionProgressCountsTowardsEachRule ()
	{
		// No Enter here, because the stats must be saved first. Character 3 then counts 1 of 3. A
		// ZeroDead value of 10000 is shown as 9999+ out of 30, with only the first star lit.
		Play.Start();
		ReadWriteFile.writeFileInt(3000, "Heave_Best_Distance");
		ReadWriteFile.writeFileInt(10000, "ZeroDead");
		Play.Run("tap character", "wait 2", "tap character3");
		Assert.Equal("[ff0000]1[000000]/[ffffff]3", Label("priceLabel"));
		Play.Run("drag character3 150 0", "wait 1", "tap character4");
		Assert.Equal("[ff0000]9999+[000000]/[ffffff]30", Label("priceLabel"));
		Assert.True(Active("star0") && !Active("star1"));
	}

	[Fact]
	public void ExitGoesBackWhereItCameFromAndKeepsTheChoice ()
	{
		// Exit returns to the menu, and on re-entry the carousel position and character 3 are
		// still shown. With prevScene set to 2, exit goes to level 2 instead.
		Enter();
		Play.Run("drag character2 150 0", "wait 1", "tap character3", "tap exit", "wait 1");
		Assert.Equal("level 0 loaded", Engine.log.Last(l => l.StartsWith("level ")));
		Play.Run("tap character", "wait 2");
		Assert.Equal(2f, Host.Find("characterG").transform.position.x, 2);
		Assert.Equal("Character 3", Label("nameLabel"));
		sceneState.prevScene = 2;
		Play.Run("tap exit", "wait 1");
		Assert.StartsWith("level 2", Engine.log.Last(l => l.StartsWith("level ")));
	}
}
