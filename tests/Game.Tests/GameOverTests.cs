/*
 * Checks how runs end and what the pause menu does. It covers falling out, health running out with
 * and without a reviving costume, counter unlocks, pausing and restarting, leaving for a shop, the
 * sliders, and quitting. Down and Player look their scripts up again on every use, so they follow
 * the scene after a retry or restart. FallOut is shared with InRunTests to end a run at a chosen
 * distance.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class GameOverTests
{
	static CameraDown Down { get { return Play.Script<CameraDown>("Main Camera"); } }
	static CharacterControl Player { get { return Play.Script<CharacterControl>("player"); } }

	// The run has reached that distance when the player drops below the screen.
	internal static void FallOut (int distance)
	{
		// The camera's fallDistance is set directly, so the game over reads this value as the
		// run's distance.
		Down.fallDistance = distance;
		// Five units below lowerLimit puts the player past the bottom edge; the two-second wait
		// lets the game over play out.
		Player.transform.position = new Vector3(0f, Player.lowerLimit - 5f, 0f);
		Play.Run("wait 2");
	}

	// The shown digits of the run's numbers (distance, run coins, all coins, bonus coins) are inside the
	// touch camera's view.
	static void NumbersInView ()
	{
		// Only active objects whose names match, such as disNumber0 or allCoinNumber5, are passed
		// to Play.InView.
		foreach (GameObject g in Engine.all.Where(g => g.activeInHierarchy && Regex.IsMatch(g.name, "^(dis|coin|allCoin|bonusCoin)Number[0-9]$")))
			Play.InView(g);
	}

	[Fact]
	public void FallingOutEndsTheRunWithRecordCoinsAndHistories ()
	{
		RunTests.StartRun(0);
		// While the run goes on, the distance digits and the second buff icon are hidden.
		Assert.False(Host.Find("disNumber1").activeInHierarchy || Host.Find("buffIcon2").activeInHierarchy);
		Play.Run("wait 1");
		// The mountain's x is recorded so the check after the fall can see it moved by no more
		// than 2 units.
		float mountain = Host.Find("m").transform.localPosition.x;
		int coins = Down.allCoin, runCoins = Player.coin;
		FallOut(120);
		Assert.True(Host.Find("disNumber0").activeInHierarchy && Host.Find("bonusCoinNumber0").activeInHierarchy);
		NumbersInView();
		Assert.InRange(Host.Find("m").transform.localPosition.x - mountain, 0f, 2f);
		Play.Run("show Main Camera", "save Heave_Best_Distance");
		Assert.True(Player.playerState.dead);
		Assert.True(Host.Find("deadMenuG").activeInHierarchy);
		Assert.True(Host.Find("NewRecord").activeInHierarchy);
		Assert.Equal(120, ReadWriteFile.readFileToInt("Heave_Best_Distance"));
		// With no costume, the bonus equals the distance: 120 adds 120 coins.
		Assert.Equal(coins + 120, ReadWriteFile.readFileToInt("AllCoin"));
		Assert.Equal(1, ReadWriteFile.readFileToInt("DeadCount"));
		// The first entries of the distance and coin histories hold this run.
		Assert.Equal("120", ReadWriteFile.readFileArrary("Distance")[0]);
		Assert.Equal(runCoins.ToString(), ReadWriteFile.readFileArrary("Coin")[0]);
		// The last digit of the 120 bonus is 0.
		Assert.Equal("digit0", Host.Find("bonusCoinNumber0").renderer.material.mainTexture.name);

		// Retry starts again at once; a shorter run is no record.
		Play.Run("tap retry");
		Assert.False(Host.Find("deadMenuG").activeInHierarchy);
		Assert.False(Player.playerState.dead);
		Play.Run("wait 1");
		NumbersInView();
		FallOut(50);
		Assert.True(Host.Find("deadMenuG").activeInHierarchy);
		Assert.False(Host.Find("NewRecord").activeInHierarchy);
		Assert.Equal(120, ReadWriteFile.readFileToInt("Heave_Best_Distance"));
	}

	[Fact]
	public void HealthRunningOutEndsTheRunUnlessARevivingCostumeIsWorn ()
	{
		RunTests.StartRun(0);
		Play.Run("wait 1");
		// A 5-point health loss ends a plain run.
		Play.Script<HealthControl>("healthBar").health(-5, 1);
		Play.Run("wait 0.1");
		Assert.True(Player.playerState.dead);

		// Costume pair 21 (samurai) comes back once.
		RunTests.StartRun(0, true, 21);
		Play.Run("wait 1");
		Play.Script<HealthControl>("healthBar").health(-5, 1);
		Play.Run("wait 0.1");
		Assert.True(Player.playerState.fakeDead);
		Assert.False(Player.playerState.dead);
		// Back up through the screen top at a fifth of the speed, with full health.
		Play.Run("wait 3");
		Assert.True(Player.playerState.deadReturn);
		Assert.Equal(0.2f, Time.timeScale, 2);
		Play.Run("wait 10");
		Assert.False(Player.playerState.deadReturn || Player.playerState.dead);
		Assert.Equal(1f, Time.timeScale);
		// The second loss is final, so the revive happens only once per run.
		Play.Script<HealthControl>("healthBar").health(-5, 1);
		Play.Run("wait 0.1");
		Assert.True(Player.playerState.dead);
	}

	[Fact]
	public void CountersGiveTheirUnlocksAndAFarRunOpensAStage ()
	{
		RunTests.StartRun(0);
		// Each counter is set one step short of 30 or 100. A zero-distance fall with one broken
		// platform and one superman use lifts each to that mark.
		ReadWriteFile.writeFileInt(29, "ZeroDead");
		ReadWriteFile.writeFileInt(99, "DeadCount");
		ReadWriteFile.writeFileInt(99, "BrokenCount");
		ReadWriteFile.writeFileInt(99, "Superman_times");
		foreach (string best in new[] { "Heave", "JB", "Pirate" }) ReadWriteFile.writeFileInt(3000, best + "_Best_Distance");
		Down.platformBrokCount = 1;
		Down.supTimes = 1;
		FallOut(0);
		Assert.Equal(30, ReadWriteFile.readFileToInt("ZeroDead"));
		Assert.Equal(100, ReadWriteFile.readFileToInt("BrokenCount"));
		Assert.Equal(100, ReadWriteFile.readFileToInt("Superman_times"));
		// Each of items 3, 4, 5, 23 and 24 is unlocked in both lists and has its own window.
		foreach (int unlocked in new[] { 3, 4, 5, 23, 24 }) {
			Assert.Equal("1", ReadWriteFile.readFileArrary("HeadBuyedList")[unlocked]);
			Assert.Equal("1", ReadWriteFile.readFileArrary("BodyBuyedList")[unlocked]);
			Assert.True(Host.Find("unlockCharWin" + unlocked).activeInHierarchy);
		}
		// Closing window 4 closes only that window.
		Play.Run("tap unlockCharWinExit4");
		Assert.False(Host.Find("unlockCharWin4").activeInHierarchy);

		Play.Run("tap retry", "wait 1");
		// With every best distance preset to 3000, a 1200 run opens the JB stage's window but not
		// the pirate one.
		FallOut(1200);
		Assert.True(Host.Find("unlockStageWin").activeInHierarchy && Host.Find("unlockStageJB").activeInHierarchy);
		Assert.False(Host.Find("unlockStagePt").activeInHierarchy);
	}

	[Fact]
	public void PauseResumeAndReset ()
	{
		RunTests.StartRun(0);
		Play.Run("wait 1");
		Assert.False(Host.Find("allCoinNumber0").activeInHierarchy);
		// 123456 is six digits, so six allCoinNumber objects must show.
		Down.allCoin = 123456;
		Play.Run("tap pause");
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Host.Find("pauseMenu").activeInHierarchy);
		// The pause menu shows the all-coin count as it is now, in view.
		for (int i = 0; i < 6; i++) {
			GameObject digit = Host.Find("allCoinNumber" + i);
			Assert.True(digit.activeInHierarchy);
			Play.InView(digit);
			// Index 0 is the ones place: allCoinNumber0 shows digit6 and allCoinNumber5 shows
			// digit1.
			Assert.Equal("digit" + (6 - i), digit.renderer.material.mainTexture.name);
		}
		Play.Run("tap resume");
		Assert.Equal(Down.baseTimeScale, Time.timeScale);
		// F1 pauses. Pressing F1 and then escape keeps the time stopped under the quit warning,
		// and No resumes it at 1.
		Play.Run("key f1");
		Assert.Equal(0f, Time.timeScale);
		Play.Run("key f1", "key escape");
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Host.Find("warningWin").activeInHierarchy);
		Play.Run("tap no");
		Assert.Equal(1f, Time.timeScale);
		// Losing application focus pauses the game like the pause button does.
		Play.Script<TouchControl>("TouchControl").OnApplicationPause(true);
		Assert.Equal(0f, Time.timeScale);
		Play.Run("tap restart");
		Assert.Equal(1f, Time.timeScale);
		// Restart puts the player back near the top limit at normal speed.
		Assert.True(Player.transform.position.y > Player.upperLimit - 1f);
		Play.Run("wait 1");
		Assert.True(Camera.main.transform.position.y < -2f);
		Play.Run("key q");
		Assert.True(Camera.main.transform.position.y > -0.2f);
	}

	[Fact]
	public void LeavingForAShopGoesThroughTheWarningAndSavesTheCoins ()
	{
		RunTests.StartRun(0);
		Play.Run("wait 1");
		Down.allCoin = 77;
		Play.Run("tap pause", "tap charShop");
		Assert.True(Host.Find("warningWin").activeInHierarchy);
		// The coins are already saved when the warning opens, before any answer.
		Assert.Equal(77, ReadWriteFile.readFileToInt("AllCoin"));
	}

	[Fact]
	public void PauseSlidersSetVolumesAndSensitivity ()
	{
		RunTests.StartRun(0);
		// A tap on the touch area is no slider's tap: the area stays where it is.
		Vector3 area = Host.Find("touchScreen").transform.position;
		Play.Run("wait 1", "tap touchScreen");
		Assert.Equal(area, Host.Find("touchScreen").transform.position);
		// Drags of -80 and -40 on the music and sound bars, and +40 on the sensitivity bar, give
		// 0.5, 0.75 and 0.75.
		Play.Run("tap pause", "drag musicBar -80 0", "drag soundBar -40 0", "drag senBar 40 0");
		Assert.Equal(0.5f, ReadWriteFile.readFileToFloat("Music_Volume"), 1);
		Assert.Equal(0.5f, Host.Find("BGMusic0").GetComponent<AudioSource>().volume, 1);
		Assert.Equal(0.75f, ReadWriteFile.readFileToFloat("Sound_Volume"), 1);
		Assert.Equal(0.75f, Host.Find("sound").GetComponent<AudioSource>().volume, 1);
		float sen = ReadWriteFile.readFileToFloat("Senstive_Volume");
		Assert.Equal(0.75f, sen, 1);
		// The speed grows by 1.5 per unit above 0.5; at 0.75 that is 0.375 over the base speed.
		Assert.Equal(Player.moveDefSpeedNoFix + (sen - 0.5f) * 1.5f, Player.moveDefSpeed, 3);
		Play.FillsReachTheirBars("music", "sound", "sen");
	}

	[Fact]
	public void EscapeThenYesSavesTheCoinsAndQuits ()
	{
		RunTests.StartRun(0);
		Play.Run("wait 1");
		Down.allCoin = 55;
		Play.Run("key escape", "tap yes");
		Assert.Equal(55, ReadWriteFile.readFileToInt("AllCoin"));
		Assert.True(Host.Quit);
	}
}
