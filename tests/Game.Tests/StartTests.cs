/*
 * Covers boot. The first start plays the opening at level 8, then reaches the menu at level 0
 * through loading at level 3, and later starts skip the opening. The loading scene goes on to the
 * level kept in sceneState.loadNum, the menu shows the saved coins, and an idle menu replays the
 * opening.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void FirstRunPlaysTheOpeningThenTheMenu ()
	{
		// Opening_Played is left unwritten, so the boot opens level 8 and sets the flag right
		// away.
		Play.Start(openingSeen: false);
		Assert.Equal(8, Application.loadedLevel);
		Assert.Equal(1, ReadWriteFile.readFileToInt("Opening_Played"));
		Play.Run("wait 11");
		Assert.Equal(0, Application.loadedLevel);
		Assert.True(Engine.log.IndexOf("level 3 loaded") > Engine.log.IndexOf("level 8 loaded"));
		// A second boot on the same folder finds the flag and goes straight to the menu.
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
		ReadWriteFile.writeFileInt(123456, "AllCoin");
		ReadWriteFile.writeFileInt(DateTime.Now.Day, "OneDayFacebook");
		Host.Start(Play.data, "en", true, 1, line => { });
		Assert.True(Host.Find("sound").GetComponents<AudioSource>()[1].isPlaying);
		// All six places are shown in the touch camera's view, right of the coin icon.
		float icon = Play.InView(Host.Find("coinIconG")).x;
		for (int i = 0; i < 6; i++) {
			// 123456 is drawn lowest place first, so place i shows 6 - i.
			Assert.Equal("digit" + (6 - i), Texture("coinNumber" + i));
			Assert.True(Play.InView(Host.Find("coinNumber" + i)).x > icon);
		}
		GameObject facebook = Host.Find("facebookBtm");
		Assert.False(facebook.GetComponent<BoxCollider>().enabled);
		Assert.Equal("facebookDisIcon", facebook.GetComponent<SpriteRenderer>().sprite.name);
		Assert.True(File.Exists(Path.Combine(Play.data, "Date", "AllCoin")));
		Assert.Equal(123456, ReadWriteFile.readFileToInt("AllCoin"));
	}

	[Fact]
	public void IdleMenuReplaysTheOpening ()
	{
		Play.Start();
		// The game is still on the menu after 29 seconds, and the opening is back by 32.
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
