using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void OptionsSetAndKeepTheVolumes ()
	{
		Play.Start();
		Play.Run("tap optionBtm", "wait 1");
		UILabel hint = Play.Script<UILabel>("musicBtmInfor");
		Assert.Equal(1f, hint.color.a);
		Play.Run("wait 4");
		Assert.True(hint.color.a < 0.1f);
		// A tap on the bar without dragging mutes that channel; the music slider sets the menu music only.
		AudioSource music = Play.Script<AudioVolumeMenu>("sound").music;
		AudioSource[] sounds = Host.Find("sound").GetComponents<AudioSource>();
		Play.Run("tap musicBtm", "wait 1", "tap musicBar");
		Assert.Equal(0f, music.volume);
		Play.Run("drag musicBar 80 0");
		Assert.Equal(0.5f, ReadWriteFile.readFileToFloat("Music_Volume"), 2);
		Assert.Equal(0.5f, music.volume, 2);
		Assert.Equal(new[] { 1f, 1f }, sounds.Select(s => s.volume));
		Play.FillsReachTheirBars("music", "sound");
		Play.Run("tap soundBtm", "wait 1", "drag soundBar -40 0");
		Assert.Equal(0.75f, ReadWriteFile.readFileToFloat("Sound_Volume"), 2);
		Assert.All(sounds, s => Assert.Equal(0.75f, s.volume, 2));
		Assert.Equal(0.5f, music.volume, 2);
		// A new start puts the bars and the sources at the saved volumes.
		Host.Start(Play.data, "en", true, 1, line => { });
		Assert.Equal(0f, Host.Find("musicBar").transform.localPosition.x, 2);
		Assert.Equal(0.5f, Host.Find("soundBar").transform.localPosition.x, 2);
		music = Play.Script<AudioVolumeMenu>("sound").music;
		Assert.True(music.isPlaying);
		Assert.Equal(0.5f, music.volume, 2);
		Assert.All(Host.Find("sound").GetComponents<AudioSource>(), s => Assert.Equal(0.75f, s.volume, 2));
	}

	[Fact]
	public void QuitDialogHidesOnNoAndQuitsOnYes ()
	{
		Play.Start();
		Play.Run("key escape");
		Assert.True(Host.Find("warningWin").active);
		Play.Run("tap no");
		Assert.False(Host.Find("warningWin").active);
		Play.Run("key escape", "tap yes");
		Assert.True(Host.Quit);
	}

	[Fact]
	public void InfoPanelHidesTheMenuUntilItsExit ()
	{
		Play.Start();
		Play.Run("tap inforBtm");
		Assert.True(Host.Find("inforMenu").active);
		Assert.False(Host.Find("character").active);
		// No title shows: the ranking window's title is in its window.
		Assert.False(Host.Find("title").activeInHierarchy);
		Play.Run("tap inforMenuExit");
		Assert.False(Host.Find("inforMenu").active);
		Assert.True(Host.Find("character").active);
	}

	// Counts the score panel's shown digits and icons, each at its own point in the view of the touch
	// camera, which is on.
	public static int ScorePanelShown ()
	{
		Assert.Contains(Play.Script<Camera>("cameraObj"), Engine.cameras);
		var names = new[] { "heave", "jb", "pirate" }.SelectMany(row => Enumerable.Range(0, 5).Select(i => row + "DisNumber" + i));
		var points = new HashSet<Vector2>();
		foreach (GameObject g in names.Concat(new[] { "jbIcon", "pirateIcon" }).Select(Host.Find).Where(g => g.activeInHierarchy))
			Assert.True(points.Add(Play.InView(g)));
		return points.Count;
	}

	[Fact]
	public void ScorePanelShowsUnlockedStagesOnly ()
	{
		Play.Start();
		ReadWriteFile.writeFileInt(1500, "Heave_Best_Distance");
		Play.Run("tap scoreBtm");
		Assert.True(Host.Find("scoreMenu").active);
		Assert.True(Host.Find("jbDisNumberG").active);
		Assert.False(Host.Find("pirateDisNumberG").active);
		Assert.Equal("digit5", Host.Find("heaveDisNumber2").renderer.material.mainTexture.name);
		Assert.Equal("digit1", Host.Find("heaveDisNumber3").renderer.material.mainTexture.name);
		Assert.False(Host.Find("heaveDisNumber4").active);
		Play.Run("tap scoreMenuExit");
		Assert.False(Host.Find("scoreMenu").active);
		Assert.True(Host.Find("scoreBtm").active);
		// With all stages open: four, four and three digits and the two icons, in view; none after the exit.
		ReadWriteFile.writeFileInt(2500, "Heave_Best_Distance");
		ReadWriteFile.writeFileInt(2100, "JB_Best_Distance");
		ReadWriteFile.writeFileInt(345, "Pirate_Best_Distance");
		Play.Run("tap scoreBtm");
		Assert.Equal(13, ScorePanelShown());
		Play.Run("tap scoreMenuExit");
		Assert.Equal(0, ScorePanelShown());
	}
}
