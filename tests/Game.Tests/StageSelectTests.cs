/*
 * Drives the stage select scene with Host commands, then checks the loaded level, the save folder
 * and what is shown. ToStageSelect gives each test a fresh save with the chosen values and taps
 * through the menu into level 1. The stages sit on a drum: a drag turns it, and only the facing
 * stage's collider takes taps. Tapping an open stage starts the run at level 2 if its flag in
 * TutorialReaded reads 1. Otherwise the stage is saved as Stage_Select and the tutorial opens at
 * level 7.
 */
using System;
using UnityEngine;
using Xunit;
using Array = UnityScript.Lang.Array;

public class StageSelectTests
{
	/// <summary>
	/// Arguments come as key and value pairs, and each value is parsed as an int; the loop bound
	/// skips a trailing key that has no value.
	/// </summary>
	static void ToStageSelect (params string[] saved)
	{
		Play.Start();
		for (int i = 0; i + 1 < saved.Length; i += 2) ReadWriteFile.writeFileInt(int.Parse(saved[i + 1]), saved[i]);
		Play.Run("tap touchPlayer", "wait 3");
		Assert.Equal(1, Application.loadedLevel);
	}

	static string Texture (string name)
	{
		return Host.Find(name).renderer.material.mainTexture.name;
	}

	/// <summary>
	/// There is one flag per stage, in stage order, and "1" marks that stage's tutorial as read.
	/// </summary>
	static void ReadTutorials (params string[] flags)
	{
		var list = new Array();
		foreach (string f in flags) list.Add(f);
		ReadWriteFile.writeFile(list, "TutorialReaded");
	}

	[Fact]
	public void DragTurnsTheDrumLockedStageIgnoresTapFrontStageGoesToTutorial ()
	{
		ToStageSelect();
		Assert.True(Host.Find("tutorialG").active);
		// Dragging stage0 up by 100 turns stage1 to the front, so its collider alone takes taps;
		// the drag also closes the theme tutorial.
		Play.Run("drag stage0 0 100", "wait 1");
		Assert.True(Host.Find("stage1").GetComponent<BoxCollider>().enabled);
		Assert.False(Host.Find("stage0").GetComponent<BoxCollider>().enabled);
		Assert.False(Host.Find("tutorialG").active);
		// With no bests saved, stage1 stays locked: the tap leaves the game at level 1 and writes
		// no Stage_Select.
		Play.Run("tap stage1", "wait 1");
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(1, ReadWriteFile.readFileToInt("ThemeSelTutorialReaded"));
		Assert.False(ReadWriteFile.checkFileExist("Stage_Select"));
		Play.Run("drag stage1 0 -100", "wait 1", "tap stage0", "wait 1");
		Assert.Equal(0, ReadWriteFile.readFileToInt("Stage_Select"));
		Assert.Equal(7, Application.loadedLevel);
		Assert.True(sceneState.gotoPlay);
	}

	[Fact]
	public void StagesUnlockOnHeaveOrJumpBestOnlyAndBestsShowAsDigits ()
	{
		ToStageSelect("Heave_Best_Distance", "1500", "Pirate_Best_Distance", "9000");
		Assert.Equal("stage1Open", Texture("stage1"));
		Assert.Equal("stage2Locked", Texture("stage2"));
		Assert.False(Host.Find("jbConditionObj").active);
		Assert.True(Host.Find("pirateConditionObj").active);
		Assert.False(Host.Find("pirateDisNumberG").active);
		// Digits run from the lowest place up: 1500 shows as 0, 0, 5, 1, and the fifth place is
		// hidden.
		Assert.Equal(new[] { "digit0", "digit0", "digit5", "digit1" }, new[] { Texture("heaveDisNumber0"), Texture("heaveDisNumber1"), Texture("heaveDisNumber2"), Texture("heaveDisNumber3") });
		Assert.False(Host.Find("heaveDisNumber4").active);

		ToStageSelect("JB_Best_Distance", "20000");
		Assert.Equal("stage2Open", Texture("stage2"));
		Assert.True(Host.Find("bestScorePirate").active);
		Assert.Equal("digit0", Texture("pirateDisNumber0"));
		Assert.False(Host.Find("pirateDisNumber1").active);
		// Heave has no best here, so stage0 shows a single 0; after the turn, stage1 shows all
		// five places of 20000.
		BestShownOnTheFrontStage(0, 1);
		Play.Run("drag stage0 0 100", "wait 1");
		BestShownOnTheFrontStage(1, 5);
		Assert.Equal("digit2", Texture("jbDisNumber4"));
	}

	// The facing stage's best shows its places in view, in front of the stage's face; the other stages'
	// rows are behind that face.
	static void BestShownOnTheFrontStage (int stage, int places)
	{
		Transform face = Host.Find("stage" + stage).transform;
		string[] rows = { "heave", "jb", "pirate" };
		for (int row = 0; row < 3; row++)
			for (int i = 0; i < 5; i++) {
				GameObject digit = Host.Find(rows[row] + "DisNumber" + i);
				// A z larger than the face's centre puts another row's shown digit behind the
				// facing stage.
				if (row != stage) Assert.True(!digit.activeInHierarchy || digit.transform.position.z > face.position.z);
				else if (i >= places) Assert.False(digit.activeInHierarchy);
				else {
					Play.InView(digit);
					// Front-row digits must clear the face's near side, which lies at its centre z
					// less half its depth.
					Assert.True(digit.activeInHierarchy && digit.transform.position.z < face.position.z - face.localScale.z / 2);
				}
			}
	}

	[Fact]
	public void ReadStageGoesStraightToPlayUnreadOneToItsTutorial ()
	{
		Play.Start();
		ReadTutorials("1", "0", "0");
		ReadWriteFile.writeFileInt(2000, "Heave_Best_Distance");
		ReadWriteFile.writeFileInt(1, "ThemeSelTutorialReaded");
		Play.Run("tap touchPlayer", "wait 3");
		Assert.False(Host.Find("tutorialG").active);
		// Both the stage's tutorial and the theme tutorial are read, so the tap loads the run at
		// once.
		Play.Run("tap stage0", "wait 1");
		Assert.Equal(2, Application.loadedLevel);
		Assert.False(sceneState.gotoPlay);

		ToStageSelect("Heave_Best_Distance", "2000");
		ReadTutorials("1", "0", "0");
		Play.Run("drag stage0 0 -100", "wait 1", "tap stage2", "wait 1");
		Assert.Equal(2, ReadWriteFile.readFileToInt("Stage_Select"));
		Assert.Equal(7, Application.loadedLevel);
	}

	[Fact]
	public void MenuButtonReturnsAndEscapeAsksBeforeQuitting ()
	{
		ToStageSelect();
		Play.Run("key escape");
		Assert.True(Host.Find("warningWin").active);
		Play.Run("tap no");
		Assert.False(Host.Find("warningWin").active);
		Play.Run("key escape", "tap yes");
		Assert.True(Host.Quit);

		ToStageSelect();
		Play.Run("tap menuObj", "wait 1");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void TutorialBeforeARunMarksTheStageReadAndStartsIt ()
	{
		ToStageSelect("Heave_Best_Distance", "2000");
		Play.Run("drag stage0 0 -100", "wait 1", "tap stage2", "wait 1");
		UILabel label = Play.Script<UILabel>("pageExit");
		Assert.Equal("1/3", label.text);
		Assert.True(Host.Find("buffPirate").active);
		// On a page before the last, tapping pageExit makes Host.Run throw.
		Assert.Throws<Exception>(() => Play.Run("tap pageExit"));
		Play.Run("tap next");
		Assert.Equal("2/3", label.text);
		Assert.True(Host.Find("platform2").active);
		Assert.False(Host.Find("buffPirate").active);
		Play.Run("tap next");
		Assert.Equal("[df0000]Start", label.text);
		Assert.False(Host.Find("next").active);
		Play.Run("tap pageExit", "wait 1");
		Assert.Equal(2, Application.loadedLevel);
		// Finishing marks only stage2 as read, and the array is written whole, with "0" for the
		// other stages.
		Assert.Equal("TutorialReaded: 0 0 1", Host.Save("TutorialReaded"));
	}

	[Fact]
	public void TutorialFromTheMenuBrowsesFourPagesAndReturns ()
	{
		Play.Start(lang: "ja");
		Play.Run("tap QBtm", "wait 3");
		Assert.Equal(7, Application.loadedLevel);
		UILabel label = Play.Script<UILabel>("pageExit");
		Assert.Equal("1/4", label.text);
		// Next followed by back returns to page one, whose buff icon is expected to toggle within
		// 2.1 seconds.
		Play.Run("tap next", "tap back");
		bool pirate = Host.Find("buffPirate").active;
		Play.Run("wait 2.1");
		Assert.NotEqual(pirate, Host.Find("buffPirate").active);
		Play.Run("tap next", "tap next");
		Assert.Equal("3/4", label.text);
		Assert.True(Host.Find("platform1").active);
		Play.Run("key escape");
		Assert.True(Host.Find("warningWin").active);
		Play.Run("tap no", "tap next");
		Assert.Equal("[df0000]終了", label.text);
		Play.Run("tap exit", "wait 1");
		Assert.Equal(0, Application.loadedLevel);
		// Browsing the tutorial from the menu leaves the stages' tutorial flags unwritten.
		Assert.False(ReadWriteFile.checkFileExist("TutorialReaded"));
	}
}
