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
		Play.Run("tap musicBtm", "wait 1", "drag musicBar -80 0");
		Assert.Equal(0.5f, ReadWriteFile.readFileToFloat("Music_Volume"), 2);
		Assert.Equal(0.5f, Host.Find("sound").GetComponent<AudioSource>().volume, 2);
		// A tap on the bar without dragging mutes that channel.
		Play.Run("tap soundBtm", "wait 1", "tap soundBar");
		Assert.Equal(0f, ReadWriteFile.readFileToFloat("Sound_Volume"));
		Host.Start(Play.data, "en", true, 1, line => { });
		Assert.Equal(0f, Host.Find("musicBar").transform.localPosition.x, 2);
		Assert.Equal(-1f, Host.Find("soundBar").transform.localPosition.x, 2);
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
		Play.Run("tap inforMenuExit");
		Assert.False(Host.Find("inforMenu").active);
		Assert.True(Host.Find("character").active);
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
	}
}
