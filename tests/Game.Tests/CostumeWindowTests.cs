/*
 * Covers the costume window, level 5: wearing owned head and body pieces, the skill window, and
 * panning, zooming and turning the preview. It also covers the strip tutorial, pieces restored
 * from saves or taken back when the store has not been paid, and exit. Each test calls Play.Start
 * itself before Enter, which only taps the menu button and waits. Owned writes a bought list of
 * "1" and "0" up to the highest piece given.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using Array = UnityScript.Lang.Array;

public class CostumeWindowTests : System.IDisposable
{
	// No script may have thrown on the way.
	public void Dispose ()
	{
		Assert.DoesNotContain(Engine.log, line => line.Contains("Exception"));
	}

	// From the menu's costume button, through loading, into level 5.
	static void Enter ()
	{
		Play.Run("tap clothShop", "wait 2");
		Assert.Equal(5, Application.loadedLevel);
	}

	static string Worn (string part)
	{
		return Host.Find(part).renderer.material.mainTexture.name;
	}

	static bool Active (string name)
	{
		return Host.Find(name).activeInHierarchy;
	}

	/// <summary>
	/// For pieces 0, 1 and 3 the list is "1", "1", "0", "1", and no entries are written past the
	/// highest piece.
	/// </summary>
	static void Owned (string file, params int[] pieces)
	{
		var list = new Array();
		for (int i = 0; i <= pieces.Max(); i++) list.Add(pieces.Contains(i) ? "1" : "0");
		ReadWriteFile.writeFile(list, file);
	}

	[Fact]
	public void AnOwnedPairIsWornShowsItsSkillAndIsSavedOnExit ()
	{
		Play.Start();
		Enter();
		// A head on its own leaves the skill button hidden. Once the matching body is worn, the
		// body texture goes on Hand_L and the legs texture on Leg_R.
		Play.Run("tap costumeHead1");
		Assert.Equal("costume1.head", Worn("head"));
		Assert.False(Active("skillBtm"));
		Assert.True(Active("noSkillIcon"));
		Play.Run("tap costumeBody1");
		Assert.Equal("costume1.body", Worn("Hand_L"));
		Assert.Equal("costume1.legs", Worn("Leg_R"));
		Play.Run("tap skillBtm");
		Assert.True(Active("skillWin"));
		Assert.Equal("costume 1", Play.Script<UILabel>("nameLabel").text);
		Assert.Equal("ability 1 (en)", Play.Script<UILabel>("introLabel").text);
		Play.Run("tap skillWinExit", "tap exit", "wait 1");
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(1, ReadWriteFile.readFileToInt("nowHeadCostumeType"));
		Assert.Equal(1, ReadWriteFile.readFileToInt("nowBodyCostumeType"));
	}

	[Fact]
	public void APieceNotOwnedIsNotWornAndASecondTapTakesAPieceOff ()
	{
		Play.Start();
		Enter();
		// Piece 3 is not owned, so its slot shows headNoBuy3 and a tap leaves costume0.head on.
		// Tapping piece 1 twice puts it on, then takes it off back to piece 0.
		Assert.Equal("headNoBuy3", Worn("costumeHead3"));
		Play.Run("tap costumeHead3");
		Assert.Equal("costume0.head", Worn("head"));
		Play.Run("tap costumeHead1", "tap costumeHead1");
		Assert.Equal("costume0.head", Worn("head"));
		Assert.True(Active("skillBtm"));
	}

	[Fact]
	public void TheViewPansZoomsAndTurnsAndATapResetsIt ()
	{
		Play.Start();
		Enter();
		Transform view = Host.Find("playerCameraObj").transform, model = Host.Find("playerObj").transform;
		// The 80 by 40 pixel drag moves the camera object to (-1, -0.5, 0). The pinch brings the
		// scale near 0.5, and zoomIn stops just under 0.5. A tap on the drag zone resets position,
		// scale and turn.
		Play.Run("drag dragZone 80 40");
		Assert.True((new Vector3(-1f, -0.5f, 0f) - view.position).magnitude < 0.01f);
		Play.Run("pinch dragZone 200");
		Assert.InRange(view.localScale.x, 0.4f, 0.6f);
		Play.Run("turn dragZone 90");
		Assert.InRange(model.localEulerAngles.y, 70f, 80f);
		Assert.InRange(view.localScale.x, 0.4f, 0.6f);
		Play.Run("hold zoomOut 1", "hold rotRight 0.5");
		Assert.InRange(view.localScale.x, 0.5f, 0.7f);
		Assert.InRange(model.localEulerAngles.y, 25f, 35f);
		Play.Run("hold zoomIn 5");
		Assert.InRange(view.localScale.x, 0.49f, 0.5f);
		Play.Run("hold rotLeft 0.5", "tap dragZone");
		Assert.True(view.position == Vector3.zero && view.localScale == Vector3.one);
		Assert.Equal(0f, model.localEulerAngles.y);
		Assert.True(Host.Find("supermanCloth").GetComponent<InteractiveCloth>().enabled);
		// Two fingers down beside every button and the drag zone hold nothing.
		RaycastHit hit;
		// The raycast shows that (2, 2) is over no collider, so the two touches there and at (30,
		// 2) must leave the view as it was.
		Assert.False(Physics.Raycast(Play.Script<Camera>("cameraObj").ScreenPointToRay(new Vector3(2f, 2f, 0f)), out hit, Mathf.Infinity));
		Engine.Touch(0, new Vector2(2f, 2f), TouchPhase.Began);
		Engine.Touch(1, new Vector2(30f, 2f), TouchPhase.Began);
		Host.Frames(2);
		Engine.Touch(0, new Vector2(2f, 2f), TouchPhase.Ended);
		Engine.Touch(1, new Vector2(30f, 2f), TouchPhase.Ended);
		Host.Frames(2);
		Assert.True(view.position == Vector3.zero && view.localScale == Vector3.one);
	}

	[Fact]
	public void TheStripSlidesOnlyAfterTheTutorialWhichIsShownOnce ()
	{
		Play.Start();
		Enter();
		Transform strip = Host.Find("costumeHeadG").transform;
		// Before the tutorial is done, a drag does not move the strip. The tutorial goes head,
		// body, then a drag in the zone, and is saved as read. After that both strips slide to x
		// 2, and a long drag stops at 22.
		Play.Run("drag costumeHead1 160 0", "wait 1");
		Assert.Equal(0f, strip.position.x);
		Play.Run("tap costumeHead0");
		Assert.True(Active("bodyTutG"));
		Play.Run("tap costumeBody0");
		Assert.True(Active("dragTutG"));
		Play.Run("drag dragZone 10 0");
		Assert.False(Active("dragTutG"));
		Assert.Equal(1, ReadWriteFile.readFileToInt("ClothTutorialReaded"));
		Play.Run("drag costumeHead1 160 0", "wait 1");
		Assert.Equal(2f, strip.position.x, 2);
		Assert.Equal(2f, Host.Find("costumeBodyG").transform.position.x, 2);
		Play.Run("drag costumeHead1 2000 0", "wait 2");
		Assert.Equal(22f, strip.position.x, 2);
		Play.Run("tap exit", "wait 1");
		Enter();
		Assert.False(Active("headTutG"));
	}

	[Fact]
	public void SavedPiecesDressThePreviewAndAPieceNoLongerOwnedFallsBack ()
	{
		Play.Start();
		// Head 3 is owned and worn. Body 4 is not owned, so the body falls back to piece 0 and the
		// skill button stays hidden.
		ReadWriteFile.writeFileInt(3, "nowHeadCostumeType");
		ReadWriteFile.writeFileInt(4, "nowBodyCostumeType");
		Owned("HeadBuyedList", 0, 1, 3);
		Owned("BodyBuyedList", 0, 1, 3);
		Enter();
		Assert.Equal("costume3.head", Worn("head"));
		Assert.Equal("costume0.body", Worn("body"));
		Assert.False(Active("skillBtm"));
		Play.Run("tap costumeBody3", "tap skillBtm");
		Assert.Equal("ability 3 (en)", Play.Script<UILabel>("introLabel").text);
	}

	[Fact]
	public void AnUnpaidStorePieceIsTakenBackWithANotice ()
	{
		Play.Start();
		// Piece 18 is listed as owned but not paid, so entering shows the failure window and a
		// toast, and its slots show the not-bought sprites.
		Owned("HeadBuyedList", 0, 1, 18);
		Owned("BodyBuyedList", 0, 1, 18);
		Enter();
		Assert.True(Active("payFailWin"));
		Assert.Contains("Payment of costume 18 is failed!", Play.Script<UILabel>("payFailLb").text);
		Assert.True(Play.Printed("toast: Payment of costume 18 is failed!"));
		Assert.Equal("headNoBuy18", Worn("costumeHead18"));
		Assert.Equal("bodyNoBuy18", Worn("costumeBody18"));
		Play.Run("tap payFailExit");
		Assert.False(Active("payFailWin"));
		Assert.True(ReadWriteFile.checkFileExist("nowHeadCostumeType"));
	}

	[Fact]
	public void APaidStorePieceIsRestoredAndOfflineNothingIsChecked ()
	{
		Play.Start();
		// The store product for piece 18 is character18. Paid, the piece shows as owned with no
		// saved list. Offline, the saved list is kept and no failure is shown.
		com.IAB.Unity.IABUnity.markPaidForTest("character18");
		Enter();
		Assert.Equal("head18", Worn("costumeHead18"));
		Assert.False(Active("payFailWin"));

		Play.Start(online: false);
		Owned("HeadBuyedList", 0, 1, 18);
		Enter();
		Assert.Equal("head18", Worn("costumeHead18"));
		Assert.False(Active("payFailWin"));
	}

	[Fact]
	public void ExitGoesBackToARunAndEscapeAsksToQuit ()
	{
		Play.Start();
		Enter();
		// Escape opens the quit warning, and no closes it again.
		Play.Run("key escape");
		Assert.True(Active("warningWin"));
		Play.Run("tap no");
		Assert.False(Active("warningWin"));
		sceneState.prevScene = 2; // as TouchControl.Start sets it in a run
		Play.Run("tap exit");
		Assert.True(Play.Printed("level 2 loaded"));
	}

	[Fact]
	public void AbilityTextsFollowTheDeviceLanguage ()
	{
		// In Japanese the ability text switches language, and the label's spacing is set to 4.
		Play.Start(lang: "ja");
		Enter();
		Play.Run("tap skillBtm");
		Assert.Equal("ability 0 (ja)", Play.Script<UILabel>("introLabel").text);
		Assert.Equal(4, Play.Script<UILabel>("introLabel").spacingX);
	}
}
