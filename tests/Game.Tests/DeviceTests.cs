/*
 * Exercises the game's platform hooks through the test host: Play.Start boots the menu with an
 * optional language and network state, and Play.Run feeds it taps, waits and keys. Each check
 * reads the printed Engine.log lines or the scene's objects and labels. The tests cover the ad
 * banners per language, the Google Play wrapper and its sign-in buttons, the offline network
 * window, localized menu words and textures, and quitting on escape.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class DeviceTests
{
	/// <summary>
	/// Counts log lines by prefix, not whole lines, so "iMobile: ad view" also matches a "created"
	/// line with any view number after it.
	/// </summary>
	static int Count (string printed)
	{
		return Engine.log.Count(l => l.StartsWith(printed));
	}

	[Fact]
	public void BannerIsMadeOnceAndKeptAcrossLevelsMenuShowsAndShopsHideTheAds ()
	{
		Play.Start();
		Assert.True(Play.Printed("AdwhirlControl: banner shown"));
		Assert.True(Play.Printed("AdvertisementHandler: ads shown"));
		// An English start makes no iMobile banner at all.
		Assert.Equal(0, Count("iMobile: "));
		// The idle replay goes to the opening and back: the menu's new ad hosts give way to the kept ones.
		Play.Run("wait 45");
		// Two loads of level 0 are the first start and the return from the idle replay.
		Assert.Equal(2, Count("level 0 loaded"));
		// One tagged object of each kind is left even though the menu loaded twice.
		Assert.Single(GameObject.FindGameObjectsWithTag("AdwhirlVpon"));
		Assert.Single(GameObject.FindGameObjectsWithTag("iMobile"));
		// The banner is made once but shown on both menu loads.
		Assert.Equal(1, Count("AdwhirlControl: banner created"));
		Assert.Equal(2, Count("AdwhirlControl: banner shown"));
		// The coin shop is level 6, and entering it hides both the banner and the ads once.
		Play.Run("tap coinShop", "wait 2");
		Assert.Equal(6, Application.loadedLevel);
		Assert.Equal(1, Count("AdwhirlControl: banner hidden"));
		Assert.Equal(1, Count("AdvertisementHandler: ads hidden"));
	}

	[Fact]
	public void JapaneseGetsTheIMobileBannerInsteadOfAdWhirl ()
	{
		Play.Start(lang: "ja");
		// A Japanese start prints nothing from AdwhirlControl.
		Assert.Equal(0, Count("AdwhirlControl"));
		Assert.Equal(1, Count("iMobile: ad view 1 created"));
		Assert.Equal(0, Count("iMobile: view 1 hidden"));
		Play.Run("wait 45");
		// After the replay there is still only one "ad view" line, so no second view was made.
		// View 1 is shown again instead.
		Assert.Equal(1, Count("iMobile: ad view"));
		Assert.Equal(2, Count("iMobile: view 1 shown"));
	}

	[Fact]
	public void GooglePlayCallsReachTheWrapperAndSetTheSignInButtons ()
	{
		Play.Start();
		MenuControl menu = Play.Script<MenuControl>("MenuControl");
		menu.gpgSignInCheck();
		Assert.True(menu.gpgSignInBtm.active);
		Assert.False(menu.gpgSignOutBtm.active);
		// This unlock comes before signIn. The later "(1 unlocked)" line shows it is not counted;
		// only "first" is.
		GPGControl.unlock("early");
		GPGControl.signIn();
		menu.gpgSignInCheck();
		Assert.False(menu.gpgSignInBtm.active);
		Assert.True(menu.gpgSignOutBtm.active);
		GPGControl.unlock("first");
		GPGControl.reportleaderboard(640, "board");
		GPGControl.showAchievement();
		GPGControl.showLeaderBoard("board");
		GPGControl.showAllLeaderBoards();
		Assert.True(Play.Printed("GPG: achievement first unlocked"));
		Assert.True(Play.Printed("GPG: score 640 reported to board"));
		Assert.True(Play.Printed("GPG: achievements shown (1 unlocked)"));
		Assert.True(Play.Printed("GPG: all leaderboards shown"));
		GPGControl.signOut();
		menu.gpgSignInCheck();
		Assert.True(menu.gpgSignInBtm.active);
	}

	[Fact]
	public void OfflineTheCheckWindowSpeaksTheDeviceLanguage ()
	{
		Play.Start();
		// An online start prints no network message.
		Assert.False(Play.Printed("Can not connect to the Network."));
		Play.Start(online: false);
		Assert.True(Play.Printed("Can not connect to the Network.\nIf some error has occurred."));
		Play.Start(lang: "zh", online: false);
		Assert.True(Play.Printed("無法存取網際網路。\n"));
		Play.Start(lang: "ja", online: false);
		Assert.True(Play.Printed("ネットワークが見つかりません。\n"));
		Play.Run("tap worldRankBtm", "wait 1");
		// The ranking button, pressed offline, puts the check-network text into the loading label
		// in the device language.
		Assert.Equal("ネットワーク接続を確認して\nもう一回やり直してください", Play.Script<UILabel>("loading").text);
	}

	[Fact]
	public void MenuWordsTexturesAndRankingTextsFollowTheLanguage ()
	{
		Play.Start(lang: "zh");
		Play.Run("tap optionBtm", "wait 1");
		Assert.Equal("音樂", Play.Script<UILabel>("musicBtmInfor").text);
		// The title texture name takes a language suffix. English uses the plain name, as the last
		// block checks.
		Assert.Equal("title_zh", Host.Find("title").renderer.material.mainTexture.name);
		Play.Run("tap worldRankBtm");
		Assert.Equal("資料讀取中\n請稍候 ...", Play.Script<UILabel>("loading").text);
		Play.Start(lang: "ja");
		Play.Run("tap optionBtm", "wait 1");
		Assert.Equal("効果音", Play.Script<UILabel>("soundBtmInfor").text);
		Assert.Equal("title_ja", Host.Find("title").renderer.material.mainTexture.name);
		Play.Run("tap worldRankBtm");
		Assert.Equal("データを読み込み中です\nしばらくお待ちください ...", Play.Script<UILabel>("loading").text);
		Play.Start();
		Play.Run("tap optionBtm", "wait 1");
		Assert.Equal("Music", Play.Script<UILabel>("musicBtmInfor").text);
		Assert.Equal("title", Host.Find("title").renderer.material.mainTexture.name);
	}

	[Fact]
	public void EscapeQuitsThroughTheJavaQuitClass ()
	{
		Play.Start();
		// "add QuitApp" attaches that script, and escape must then set Host.Quit.
		Play.Run("add QuitApp", "key escape");
		Assert.True(Host.Quit);
	}
}
