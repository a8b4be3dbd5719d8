using System;
using System.IO;
using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void FirstRunPlaysTheOpeningThenTheMenu ()
	{
		Play.Start(openingSeen: false);
		Assert.Equal(8, Application.loadedLevel);
		Assert.Equal(1, ReadWriteFile.readFileToInt("Opening_Played"));
		Play.Run("wait 11");
		Assert.Equal(0, Application.loadedLevel);
		Assert.True(Engine.log.IndexOf("level 3 loaded") > Engine.log.IndexOf("level 8 loaded"));
		Host.Start(Play.data, "en", true, 1, line => { });
		Assert.Equal(0, Application.loadedLevel);
		Assert.False(Play.Printed("level 8 loaded"));
	}

	[Fact]
	public void LoadingMovesOnAtOnceToTheStoredLevel ()
	{
		Play.Start();
		Play.Run("tap touchPlayer", "wait 1");
		Assert.Equal(1, sceneState.loadNum);
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(Engine.log.IndexOf("level 3 loaded") + 1, Engine.log.FindIndex(l => l.StartsWith("level 1")));
	}

	[Fact]
	public void MenuBootPlaysMusicShowsCoinsAndWritesDecoys ()
	{
		Play.Start();
		ReadWriteFile.writeFileInt(250, "AllCoin");
		ReadWriteFile.writeFileInt(DateTime.Now.Day, "OneDayFacebook");
		Host.Start(Play.data, "en", true, 1, line => { });
		Assert.True(Host.Find("sound").GetComponents<AudioSource>()[1].isPlaying);
		Assert.Equal(new[] { "digit0", "digit5", "digit2" }, new[] { Texture("coinNumber0"), Texture("coinNumber1"), Texture("coinNumber2") });
		Assert.False(Host.Find("coinNumber3").active);
		// The number group sits at its own offset (101) plus two digit widths.
		Assert.Equal(103f, Host.Find("coinNumberG").transform.position.x, 3);
		GameObject facebook = Host.Find("facebookBtm");
		Assert.False(facebook.GetComponent<BoxCollider>().enabled);
		Assert.Equal("facebookDisIcon", facebook.GetComponent<SpriteRenderer>().sprite.name);
		Assert.True(File.Exists(Path.Combine(Play.data, "Date", "AllCoin")));
		Assert.Equal(250, ReadWriteFile.readFileToInt("AllCoin"));
	}

	[Fact]
	public void IdleMenuReplaysTheOpening ()
	{
		Play.Start();
		Play.Run("wait 29");
		Assert.Equal(0, Application.loadedLevel);
		Play.Run("wait 3");
		Assert.Equal(8, Application.loadedLevel);
		Assert.Equal(8, sceneState.loadNum);
	}

	static string Texture (string name)
	{
		return Host.Find(name).renderer.material.mainTexture.name;
	}
}
