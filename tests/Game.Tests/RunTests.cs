using System.Linq;
using UnityEngine;
using Xunit;

public class RunTests
{
	// Starts the game, has the stage chosen as the stage select saves it, and loads a run.
	internal static void StartRun (int stage, bool tutorialRead = true, int costume = 0)
	{
		Play.Start();
		ReadWriteFile.writeFileInt(stage, "Stage_Select");
		ReadWriteFile.writeFileInt(costume, "nowHeadCostumeType");
		ReadWriteFile.writeFileInt(costume, "nowBodyCostumeType");
		if (tutorialRead) ReadWriteFile.writeFileInt(1, "playTutorialReaded");
		Application.LoadLevel(2);
		Host.Frames(2);
	}

	static CameraDown Down { get { return Play.Script<CameraDown>("Main Camera"); } }
	static CharacterControl Player { get { return Play.Script<CharacterControl>("player"); } }
	static PlatformControl First { get { return Play.Script<PlatformControl>("Platform0"); } }
	static int Health { get { return Play.Script<HealthControl>("healthBar").getHealth(); } }

	// A run at stage 0 whose first platform is of the given type; the player is let fall just above it and lands.
	static CharacterControl LandOn (int type)
	{
		StartRun(0);
		First.changeplatformType(type);
		Player.transform.position = First.transform.position + new Vector3(0f, 2f, 0f);
		Play.Run("wait 0.5");
		return Player;
	}

	[Fact]
	public void RunStartsWithTheSelectedStagesSceneryMusicAndHazard ()
	{
		StartRun(1);
		Assert.Equal(2, Application.loadedLevel);
		Assert.True(Host.Find("scenery1").activeInHierarchy);
		Assert.DoesNotContain(Engine.all, g => g.name == "scenery0" || g.name == "scenery2" || g.name == "godHand" || g.name == "boat" || g.name == "ball0");
		Assert.True(Host.Find("BGMusic1").GetComponent<AudioSource>().isPlaying);
		Assert.DoesNotContain(Engine.all, g => g.name == "BGMusic0");
		Bean bean = Play.Script<Bean>("bean");
		Assert.Equal(0, bean.fallPassble);
		Down.fallDistance = Down.otherAttStartDis + 1;
		Play.Run("wait 0.1");
		Assert.True(bean.fallPassble > 0);
	}

	[Fact]
	public void GodHandAndBoatComeOncePastTheStartDistance ()
	{
		StartRun(0);
		GodHand hand = Play.Script<GodHand>("godHand");
		float y = hand.transform.position.y;
		Play.Run("wait 1");
		Assert.Equal(y, hand.transform.position.y);
		Down.fallDistance = 400;
		Play.Run("wait 1");
		Assert.True(hand.fallPassble >= 10);
		Assert.True(hand.transform.position.y < y - 5f);

		StartRun(2);
		Boat boat = Play.Script<Boat>("boat");
		Down.fallDistance = 1000;
		Play.Run("wait 6");
		Assert.Equal(100, boat.firePassble);
		Assert.Contains(Engine.all, g => g.GetComponent<BoatBall>() != null && g.GetComponent<BoatBall>().fire);
	}

	[Fact]
	public void GodHandSettlesAtItsKillHeightPlaysItsOtherIdlesAndSlamsFromEitherSide ()
	{
		StartRun(0);
		Play.Run("wait 1");
		GodHand hand = Play.Script<GodHand>("godHand");
		Animation clips = hand.hand.animation;
		// A slam clear of the player settles at the kill height set for it, and the hand rises again.
		hand.fallPassble = 1;
		hand.killHeigh = 0.1f;
		hand.transform.position = new Vector3(4.5f, hand.transform.position.y, 0f);
		hand.fall = true;
		Play.Run("wait 2");
		Assert.False(hand.fall);
		hand.killHeigh = 0.3f;
		Down.fallDistance = 400;
		Play.Run("wait 1");
		hand.fallPassble = 1;
		// Another idle clip, once picked, plays on past the frame it was picked in.
		int longest = 0;
		for (int frame = 0, run = 0; frame < 60 * 20; frame++) {
			Host.Frames(1);
			run = clips.IsPlaying("idle2") || clips.IsPlaying("idleBase") ? run + 1 : 0;
			longest = Mathf.Max(longest, run);
		}
		Assert.True(longest > 1);
		// A hand turned to a negative angle slams as soon as it has turned nearly level, still on that
		// side, as one turned the other way does.
		hand.fallPassble = 100;
		var starts = new System.Collections.Generic.List<float>();
		for (int frame = 0; frame < 60 * 30; frame++) {
			bool falling = hand.fall;
			Host.Frames(1);
			if (hand.fall && !falling) starts.Add(hand.transform.localEulerAngles.y);
		}
		Assert.Contains(starts, angle => angle > 355.5f);
	}

	[Fact]
	public void GodHandSlamHitsWhatItMeetsAndARestingHandMarksNoPlatform ()
	{
		StartRun(0);
		Play.Run("wait 1");
		GodHand hand = Play.Script<GodHand>("godHand");
		PlatformControl other = Play.Script<PlatformControl>("Platform1");
		// At rest near the screen's top the hand meets a thorn platform: the player, on another platform, is not hurt.
		other.changeplatformType(9);
		hand.transform.position = new Vector3(3f, Camera.main.transform.position.y + 8.5f, 0f);
		other.transform.position = hand.handCollide.transform.position + new Vector3(0f, -0.9f, 0f);
		Play.Run("wait 0.5");
		Assert.Equal(4, Health);
		Assert.True(other.brokened);
		// A slam on the player hurts it and breaks the platform under it.
		hand.transform.position = Player.transform.position + new Vector3(0f, 4f, 0f);
		hand.fallPassble = 1;
		hand.fall = true;
		Play.Run("wait 0.5");
		Assert.Equal(3, Health);
		Assert.True(First.brokened);
		Assert.False(hand.fall);
	}

	[Fact]
	public void FirstRunShowsThePlayTutorialUntilOk ()
	{
		StartRun(0, false);
		Play.Run("wait 1");
		Assert.True(Host.Find("tutorialG").activeInHierarchy);
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(-10f, Camera.main.transform.position.z);
		float y = Camera.main.transform.position.y;
		Play.Run("wait 1");
		Assert.Equal(y, Camera.main.transform.position.y);
		Play.Run("tap tutorialOk", "wait 1");
		Assert.False(Host.Find("tutorialG").activeInHierarchy);
		Assert.Equal(1, ReadWriteFile.readFileToInt("playTutorialReaded"));
		Assert.True(Camera.main.transform.position.y < -2f);
	}

	[Fact]
	public void PlayerFallsLandsAndTiltSteersIt ()
	{
		StartRun(0);
		First.changeplatformType(0);
		Play.Run("wait 1");
		CharacterControl c = Player;
		Assert.True(c.isGrounded);
		// The stack starts 3 below the screen's middle, one player height apart.
		Assert.Equal(-3f, First.transform.position.y, 2);
		Assert.Equal(-7f, Play.Script<PlatformControl>("Platform1").transform.position.y, 2);
		Assert.Equal(-1.5f, c.transform.position.y, 1);
		int shown = Mathf.FloorToInt(Mathf.Abs(c.transform.position.y * Down.distanceResize));
		Assert.Equal(shown, Down.fallDistance);
		Assert.Equal("digit" + shown, Host.Find("disNumber0").renderer.material.mainTexture.name);
		// A tilt inside moveSen leaves the player still; a larger one steers at its share of the speed.
		float x = c.transform.position.x;
		Play.Run("tilt 0.05", "wait 0.5");
		Assert.Equal(x, c.transform.position.x);
		Play.Run("tilt 0.5", "wait 0.2");
		Assert.Equal(x + 1f, c.transform.position.x, 1);
		Play.Run("tilt -1", "wait 0.4");
		Assert.True(c.transform.position.x < x - 2f);
	}

	[Fact]
	public void CameraFallsFasterAtEachStepUpToTheMaximum ()
	{
		StartRun(0);
		Play.Run("wait 0.5");
		CameraDown down = Down;
		Assert.Equal(3f, down.fallSpeed);
		float y = down.transform.position.y;
		Play.Run("wait 1");
		Assert.Equal(y - 3f, down.transform.position.y, 1);
		down.fallDistance = 60;
		Play.Run("wait 0.1");
		Assert.Equal(3.5f, down.fallSpeed);
		down.fallDistance = 5000;
		Play.Run("wait 1");
		Assert.Equal(down.maxFallSpeed, down.fallSpeed);
	}

	[Fact]
	public void HealingCoinPoisonAndThornPlatformsActOnLanding ()
	{
		// A landing on a new platform heals once, though both the player's colliders touch it.
		StartRun(0);
		First.changeplatformType(0);
		Play.Script<HealthControl>("healthBar").health(2, 0);
		Player.transform.position = First.transform.position + new Vector3(0f, 2f, 0f);
		Play.Run("wait 0.5");
		Assert.Equal(2, Health);

		StartRun(0);
		First.changeplatformType(1);
		Play.Script<HealthControl>("healthBar").health(-3, 1);
		Play.Run("wait 2");
		Assert.Equal(4, Health);

		CharacterControl c = LandOn(3);
		// 1 coin and one more for each started 100 of distance: 2 at the first platform.
		Assert.Equal(2, c.coin);
		Assert.Equal(c.coin, Down.allCoin);
		Assert.Equal("digit" + c.coin, Host.Find("coinNumber0").renderer.material.mainTexture.name);
		Down.fallDistance = 250;
		Play.Run("wait 1");
		Assert.Equal(4, c.addCoin);

		c = LandOn(7);
		Play.Run("wait 1.5");
		Assert.True(Health < 4);
		Assert.True(Host.Find("buffIcon5").activeInHierarchy);

		c = LandOn(9);
		Assert.True(c.playerState.thorn);
		Assert.Equal(3, Health);
	}

	[Fact]
	public void CrumblingSpringMovingWaterAndRotatingPlatformsActOnLanding ()
	{
		CharacterControl c = LandOn(4);
		Assert.True(First.brokened);
		Assert.Equal(1, Down.platformBrokCount);
		Play.Run("wait 0.5");
		Assert.True(c.transform.position.y < -4f);

		// A spring throws only a player in the screen's lower half: the camera is held still.
		StartRun(0);
		First.changeplatformType(5);
		Down.fallSpeed = 0f;
		c = Player;
		Assert.Contains(Enumerable.Range(0, 60).Select(i => { Host.Frames(1); return c.GetComponent<Rigidbody>().velocity.y; }), v => v > 5f);

		c = LandOn(6);
		float x = c.transform.position.x;
		Play.Run("wait 0.5");
		Assert.NotEqual(x, c.transform.position.x);

		c = LandOn(8);
		Assert.Equal(0.5f, c.slowSpeed);

		c = LandOn(10);
		x = c.transform.position.x;
		Play.Run("wait 0.5");
		Assert.True(c.isGrounded);
		Assert.True(Mathf.Abs(x - c.transform.position.x) > 0.2f);
	}

	// Puts a buff ball of that type on the player.
	static void Pick (int type)
	{
		BuffBall ball = Play.Script<BuffBall>("buffBall");
		ball.gameObject.active = true;
		ball.ballType = type;
		ball.transform.position = Player.transform.position;
		Host.Frames(2);
	}

	[Fact]
	public void BuffBallsGiveTheirBuffsAndTheyEnd ()
	{
		CharacterControl c = LandOn(0);
		c.chaosEndTime = c.timeUpEndTime = c.coinEndTime = c.effTimeUpEndTime = c.effTimeSlowEndTime = 1;
		Pick(0);
		Assert.True(c.playerState.cover);
		Assert.True(Host.Find("Cover0").activeInHierarchy);
		Pick(1);
		Assert.True(c.moveDefSpeed < 0);
		Pick(3);
		Assert.Equal(0.5f, Time.timeScale);
		Pick(4);
		Assert.True(Engine.all.Select(g => g.GetComponent<PlatformControl>()).Where(p => p != null).All(p => p.platformType == 3));
		Pick(6);
		Assert.Equal(2f, c.poisonTime);
		Play.Run("wait 3");
		Assert.False(c.playerState.chaos || c.playerState.timeUp || c.playerState.coinBuff || c.playerState.effTimeUp);
		Assert.True(c.moveDefSpeed > 0);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(1f, c.poisonTime);
		Pick(7);
		Assert.Equal(0.5f, c.poisonTime);
		Play.Script<HealthControl>("healthBar").health(-3, 1);
		Pick(5);
		Assert.Equal(4, Health);

		// Superman: the change, then the dive that breaks platforms until the warning window.
		Pick(2);
		Assert.True(c.playerState.supermanChange);
		Play.Run("wait 1.5");
		Assert.True(c.playerState.superman && c.superDown);
		Assert.Equal(c.superDownMaxSpeed, -Down.fallSpeed, 1);
		Play.Run("wait 4");
		Assert.True(c.playerState.superman);
		Assert.False(c.superDown);
		Assert.Equal(Down.fallSpeedTemp, Down.fallSpeed);
		Play.Run("wait 2");
		Assert.False(c.playerState.superman);
	}

	[Fact]
	public void SkyFollowsTheClock ()
	{
		StartRun(0);
		System.DateTime now = System.DateTime.Now;
		Transform sun = Host.Find("sun").transform;
		Assert.True(Quaternion.Euler(0f, 0f, (now.Hour - 6) * 15 + now.Minute * 0.25f + now.Second / 240f) == sun.localRotation);
		// The colours and the stars follow the sun's angle, here set by hand: day at 90, night at 270.
		realTimeColorChange sky = Play.Script<realTimeColorChange>("realTimeScript");
		sky.GetComponent<realTimeeffect>().rotationObj = new GameObject[0];
		sun.localEulerAngles = new Vector3(0f, 0f, 90f);
		sky.changeEnv();
		Assert.Equal(Color.white, sky.bgLightObj.color);
		Assert.False(Host.Find("star(Clone)").active);
		sun.localEulerAngles = new Vector3(0f, 0f, 270f);
		sky.changeEnv();
		Assert.Equal(Color.black, sky.bgLightObj.color);
		Assert.True(Host.Find("star(Clone)").active);
	}
}
