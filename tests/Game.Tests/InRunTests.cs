/*
 * Helpers shared by these tests: Row joins a ranking row's rank, name and score labels with
 * spaces, and LandAt sets a landing height. Rank reads a rank trap's first shown digit, and
 * BannerShown reports the last banner state in the log. Runs start through RunTests.StartRun and
 * end through GameOverTests.FallOut. Board scores come from ScoreBoardService saves. Ads, Facebook
 * and ranking state are read back from Engine.log, the saved files and the scene's labels.
 */
using System.Linq;
using com.shephertz.app42.paas.sdk.csharp.game;
using UnityEngine;
using Xunit;

// The parts of a run that reach the costume, leaderboard, Facebook and ad features, and the round trips
// from a run's pause menu to the other windows.
public class InRunTests
{
	static CameraDown Down { get { return Play.Script<CameraDown>("Main Camera"); } }
	static CharacterControl Player { get { return Play.Script<CharacterControl>("player"); } }

	static bool Active (string name)
	{
		return Host.Find(name).activeInHierarchy;
	}

	static string Row (int i)
	{
		return Play.Script<UILabel>("rank" + i).text + " " + Play.Script<UILabel>("playerName" + i).text + " " + Play.Script<UILabel>("score" + i).text;
	}

	[Fact]
	public void TheSavedPairIsWornAndItsBonusApplies ()
	{
		// Pair 19: the bonus coins at game over are 1.2 times the distance.
		RunTests.StartRun(0, true, 19);
		// The saved pair's textures go on the head, the left hand and the right leg.
		Assert.Equal("costume19.head", Host.Find("head").renderer.material.mainTexture.name);
		Assert.Equal("costume19.body", Host.Find("Hand_L").renderer.material.mainTexture.name);
		Assert.Equal("costume19.legs", Host.Find("Leg_R").renderer.material.mainTexture.name);
		Play.Run("wait 1");
		int coins = Down.allCoin;
		GameOverTests.FallOut(101);
		// For a 101 fall, the test expects 122 bonus coins.
		Assert.Equal(coins + 122, ReadWriteFile.readFileToInt("AllCoin"));
	}

	[Fact]
	public void OnlineSaveLogsInAndSavesThenGameOverSavesAndTheBoardShowsIt ()
	{
		RunTests.StartRun(0);
		Play.Run("wait 1");
		GameOverTests.FallOut(120);
		// The first game over does not save online by itself; it offers the button instead.
		Assert.False(Play.Printed("Score saved"));
		Assert.True(Active("onlineSaveBtm"));
		Play.Run("tap onlineSaveBtm", "wait 1");
		Assert.True(Play.Printed("Score saved: local-test-user 120"));
		Play.Run("tap retry", "wait 1");
		// Once the button has logged in and saved, later game overs save on their own and no
		// longer show it.
		Assert.False(Active("onlineSaveBtm"));
		GameOverTests.FallOut(150);
		Assert.False(Active("onlineSaveBtm"));
		Assert.True(Play.Printed("Score saved: local-test-user 150"));
		// The ranking window from the pause menu, and back to it.
		Play.Run("tap retry", "wait 1", "tap pause", "tap worldRankBtm", "wait 1");
		// Only the best of the user's two saves is listed.
		Assert.Equal("1 local-test-user 150", Row(0));
		Play.Run("tap worldRankWinExit");
		Assert.False(Active("rankWin"));
		// Closing the ranking returns to the pause menu, not the main menu.
		Assert.True(Active("pauseMenu"));
	}

	[Fact]
	public void RankTrapsComeAtTheBoardPlayersDistances ()
	{
		Play.Start();
		new ScoreBoardService().SaveUserScore("InfiniteDown_0", "alice", 90, new SaveCallback());
		new ScoreBoardService().SaveUserScore("InfiniteDown_0", "bob", 60, new SaveCallback());
		// Marking the tutorial as read before level 2 loads keeps its window out of the way.
		ReadWriteFile.writeFileInt(1, "playTutorialReaded");
		Application.LoadLevel(2);
		Play.Run("wait 1");
		// The player lands at a distance of 64: bob (60, rank 2) comes from below the screen, alice (90) not yet.
		LandAt(-34f);
		Assert.Equal(64, Player.playerFallDis);
		// The trap shows the rank of that score, 2.
		Assert.Equal("digit2", Rank("RankTrap1"));
		RankTrapMovement trap = Play.Script<RankTrapMovement>("RankTrap1");
		float below = Camera.main.transform.position.y - trap.transform.position.y;
		Assert.True(below > 5f);
		Assert.DoesNotContain(Engine.all, g => g.name == "RankTrap2");
		// It rises up the screen whole, over the platforms, until the player meets it: then it breaks and
		// hurts the player in its range.
		Play.Run("wait 1");
		Assert.True(Camera.main.transform.position.y - trap.transform.position.y < below - 2f);
		Assert.True(trap.startMove && trap.collide.GetComponent<Collider>().enabled);
		int health = Play.Script<HealthControl>("healthBar").getHealth();
		Player.transform.position = trap.transform.position + new Vector3(0f, 1.5f, 0f);
		Play.Run("wait 0.1");
		// Meeting the player stops the trap, turns off its collider and shows its break particles.
		Assert.False(trap.startMove || trap.collide.GetComponent<Collider>().enabled);
		Assert.True(trap.breakParticle.active);
		// The player loses exactly one point of health.
		Assert.Equal(health - 1, Play.Script<HealthControl>("healthBar").getHealth());
		LandAt(-48f);
		// A deeper landing brings the trap for rank 1.
		Assert.Equal("digit1", Rank("RankTrap2"));
	}

	[Fact]
	public void ShareOfANewRecordLogsInPaysAndTheFirstPostUnlocksItem12 ()
	{
		RunTests.StartRun(0);
		Play.Run("wait 1");
		Assert.False(Active("unlockCharWin12"));
		GameOverTests.FallOut(120);
		Assert.True(Active("facebookMenu"));
		// The share menu comes up by itself after a record, slid into place near y 0.
		Assert.InRange(Host.Find("facebookMenu").transform.position.y, -0.1f, 0f);
		int coins = ReadWriteFile.readFileToInt("AllCoin");
		Play.Run("tap facebookMenuFBBtm", "wait 0.5");
		int posted = Engine.log.FindIndex(l => l.StartsWith("fbWrapper: story posted: Infinite Down: I has set a new record"));
		// The login line must sit before the story line; the post must exist at some index above
		// it.
		Assert.InRange(Engine.log.FindIndex(l => l.StartsWith("fbWrapper: logged in")), 0, posted - 1);
		Assert.Equal(coins + 100, ReadWriteFile.readFileToInt("AllCoin"));
		Assert.Equal(1, ReadWriteFile.readFileToInt("FacebookPostCount"));
		Assert.Equal("1", ReadWriteFile.readFileArrary("HeadBuyedList")[12]);
		Assert.Equal("1", ReadWriteFile.readFileArrary("BodyBuyedList")[12]);
		Assert.True(Active("unlockCharWin12"));
		Assert.False(Active("facebookMenu"));
		// A later record's share pays again and unlocks nothing more.
		Play.Run("tap unlockCharWinExit12", "tap retry", "wait 1");
		GameOverTests.FallOut(200);
		coins = ReadWriteFile.readFileToInt("AllCoin");
		Play.Run("tap facebookMenuFBBtm", "wait 0.5");
		Assert.Equal(coins + 100, ReadWriteFile.readFileToInt("AllCoin"));
		Assert.Equal(2, ReadWriteFile.readFileToInt("FacebookPostCount"));
		// Item 12 is already owned, so the second share only pays.
		Assert.False(Active("unlockCharWin12"));
	}

	static bool BannerShown ()
	{
		// The prefixes "banner s" and "banner h" pick out shown and hidden lines and skip
		// "created". Last throws if no such line was printed yet.
		return Engine.log.Last(l => l.StartsWith("AdwhirlControl: banner s") || l.StartsWith("AdwhirlControl: banner h")).EndsWith("shown");
	}

	[Fact]
	public void AdsShowOnPauseAndGameOverAndHideOnResumeAndRetry ()
	{
		RunTests.StartRun(0);
		// A run starts with the banner hidden.
		Assert.False(BannerShown());
		Play.Run("wait 1", "tap pause");
		Assert.True(BannerShown());
		Play.Run("tap resume");
		Assert.False(BannerShown());
		GameOverTests.FallOut(50);
		Assert.True(BannerShown());
		Play.Run("tap retry");
		Assert.False(BannerShown());
		Assert.Single(GameObject.FindGameObjectsWithTag("AdwhirlVpon"));

		Play.Start(lang: "ja");
		Application.LoadLevel(2);
		// This start has no tutorial flag set, so its OK button must be tapped first.
		Play.Run("wait 1", "tap tutorialOk", "tap pause");
		Assert.EndsWith("view 1 shown", Engine.log.Last(l => l.StartsWith("iMobile: ")));
		Play.Run("tap resume");
		Assert.EndsWith("view 1 hidden", Engine.log.Last(l => l.StartsWith("iMobile: ")));
	}

	[Fact]
	public void PauseMenuWindowsAndTheCoinShopFromTooFewCoinsComeBack ()
	{
		RunTests.StartRun(0);
		int start = Engine.log.Count;
		// With too few coins, buying character 2 offers the coin shop.
		Play.Run("wait 1", "tap pause", "tap charShop", "tap yes", "wait 2", "tap character2", "tap buyBtm");
		Assert.True(Active("coinEnoughWord"));
		Play.Run("tap yes", "wait 2", "tap exit", "wait 2");
		Assert.Equal("Character 2", Play.Script<UILabel>("nameLabel").text);
		Play.Run("tap exit", "wait 2", "tap pause", "tap cloth", "tap yes", "wait 2", "tap exit", "wait 2",
			"tap pause", "tap coinShop", "tap yes", "wait 2", "tap exit", "wait 2");
		// Level 3 loads are left out. The remaining list is the trip path: character shop 4, coin
		// shop 6, back to 4, the run 2, the cloth shop 5, back to 2, coin shop 6 and back to 2.
		string[] levels = Engine.log.Skip(start).Where(l => l.StartsWith("level ")).Where(l => l != "level 3 loaded").ToArray();
		Assert.Equal(new[] { 4, 6, 4, 2, 5, 2, 6, 2 }.Select(n => "level " + n + " loaded"), levels);
		// After the trips the run is still paused in place, with the pause button shown.
		Assert.True(Active("pause") && Player.transform.position.y < 0f);
		// The score panel: the three rows and the icons in view, nothing of it after its exit.
		ReadWriteFile.writeFileInt(2500, "Heave_Best_Distance");
		ReadWriteFile.writeFileInt(2100, "JB_Best_Distance");
		ReadWriteFile.writeFileInt(345, "Pirate_Best_Distance");
		Play.Run("tap pause", "tap score");
		// 2500, 2100 and 345 give four, four and three digits, plus the two stage icons: 13
		// points.
		Assert.Equal(13, MenuTests.ScorePanelShown());
		Play.Run("tap scoreExit");
		Assert.Equal(0, MenuTests.ScorePanelShown());
		Assert.True(Active("pauseMenu"));
	}

	static void LandAt (float y)
	{
		// The camera goes 4 units above y and the first platform to y, with the player dropped 2
		// units above it. The half-second wait lets the player land.
		Transform first = Host.Find("Platform0").transform;
		Down.transform.position = new Vector3(0f, y + 4f, -10f);
		first.position = new Vector3(first.position.x, y, first.position.z);
		Player.transform.position = first.position + new Vector3(0f, 2f, 0f);
		Play.Run("wait 0.5");
	}

	static string Rank (string trap)
	{
		// The first entry of the trap's rank display is the digit that is read.
		return Play.Script<RankTrapMovement>(trap).rankObj.GetComponent<NumDisplay>().coinNumber[0].renderer.material.mainTexture.name;
	}
}
