/*
 * Drives the Facebook features and checks what they leave behind: fbWrapper and toast lines in
 * Engine.log, the coin and post counters in the saved files, and which windows are active. The
 * menu post is checked online, across a changed day and offline. The NewFBFN and FBControllFormC
 * screens are driven through their GUI buttons by label.
 */
using System;
using UnityEngine;
using Xunit;

public class FacebookTests
{
	[Fact]
	public void MenuPostLogsInPostsAndRewardsOnceTheFirstPostUnlocksItem12 ()
	{
		Play.Start();
		Play.Run("tap facebookBtm");
		Assert.True(Host.Find("facebookMenu").active);
		Play.Run("tap facebookMenuFBBtm", "wait 1");
		// The login line must come before the story line in the log.
		Assert.True(Engine.log.FindIndex(l => l.StartsWith("fbWrapper: logged in")) < Engine.log.FindIndex(l => l.StartsWith("fbWrapper: story posted")));
		// A fresh save gets 100 coins for the post.
		Assert.Equal(100, ReadWriteFile.readFileToInt("AllCoin"));
		// The post day is stored as today's day of the month.
		Assert.Equal(DateTime.Now.Day, ReadWriteFile.readFileToInt("OneDayFacebook"));
		Assert.Equal(1, ReadWriteFile.readFileToInt("FacebookPostCount"));
		// The first post unlocks item 12 in both the head and body lists, and leaves item 11
		// locked.
		Assert.Equal("1", ReadWriteFile.readFileArrary("HeadBuyedList")[12]);
		Assert.Equal("1", ReadWriteFile.readFileArrary("BodyBuyedList")[12]);
		Assert.Equal("0", ReadWriteFile.readFileArrary("HeadBuyedList")[11]);
		Assert.True(Host.Find("unlockCharWin").active);
		Assert.True(Host.Find("bonusWin").active);
		Assert.False(Host.Find("facebookMenu").active);
		// The Facebook button's collider is off, so it cannot be tapped again that day.
		Assert.False(Host.Find("facebookBtm").GetComponent<BoxCollider>().enabled);
		// Another day: the button is back, the post pays again but unlocks nothing more.
		ReadWriteFile.writeFileInt(DateTime.Now.Day % 28 + 1, "OneDayFacebook");
		// The restart runs over the same Play.data, so the saved coins and counters carry over.
		Host.Start(Play.data, "en", true, 1, line => { });
		Play.Run("tap facebookBtm", "tap facebookMenuFBBtm", "wait 1");
		// 100 plus 100 from the second post.
		Assert.Equal(200, ReadWriteFile.readFileToInt("AllCoin"));
		Assert.Equal(2, ReadWriteFile.readFileToInt("FacebookPostCount"));
		// Item 12 is already owned, so no unlock window opens.
		Assert.False(Host.Find("unlockCharWin").active);
		Assert.True(Host.Find("bonusWin").active);
	}

	[Fact]
	public void OfflineThePostIsNotSentAndNoLogsOutAndCloses ()
	{
		Play.Start(online: false);
		Play.Run("tap facebookBtm", "tap facebookMenuFBBtm", "wait 1");
		Assert.True(Play.Printed("toast: Can not connect to the Network."));
		Assert.False(Play.Printed("story posted"));
		// With no network, the coin file is never even created.
		Assert.False(ReadWriteFile.checkFileExist("AllCoin"));
		Assert.True(Host.Find("facebookMenu").active);
		Play.Run("tap facebookMenuNoBtm");
		// The No button logs out as well as closing the menu.
		Assert.True(Play.Printed("fbWrapper: logged out"));
		Assert.False(Host.Find("facebookMenu").active);
		Assert.True(Host.Find("character").active);
	}

	[Fact]
	public void NewFBFNButtonsRunEachStepAndToastTheResult ()
	{
		Play.Start();
		Play.Run("add NewFBFN", "gui FBFeed");
		// Feeding before login toasts the no-network message.
		Assert.True(Play.Printed("toast: Can not connect to network"));
		Play.Run("gui FBLogin", "gui FBRequest", "gui RequestCount", "gui FBFeed", "gui FBLogout");
		// The toast texts are matched exactly, spacing and spelling included.
		Assert.True(Play.Printed("toast:  FBLoginId:local-test-user"));
		Assert.True(Play.Printed("toast: Requset Sended"));
		Assert.True(Play.Printed("toast: RequestCount:5"));
		Assert.True(Play.Printed("toast: FBFeed:Posted"));
		Assert.False(FB.IsLoggedIn);
	}

	[Fact]
	public void FBControllFormCShowsSessionButtonsOnlyWhileLoggedIn ()
	{
		Play.Start();
		Play.Run("add FBControllFormC");
		// Before login the session buttons are never drawn; only the hash key label is.
		Assert.DoesNotContain("send request", Engine.guiSeen);
		Assert.StartsWith("Hash Key: ", Engine.guiLabels[0]);
		Play.Run("gui login", "gui send request", "gui publish\\nStory");
		Assert.True(Play.Printed("fbWrapper: request sent: check out my app !"));
		Assert.True(Play.Printed("fbWrapper: story posted: War_of_Kana"));
		Play.Run("gui newMe request");
		// The "me" request fills the second label with the id and name lines.
		Assert.Contains("id:local-test-user\n", Engine.guiLabels[1]);
		Assert.Contains("name:Local Test User\n", Engine.guiLabels[1]);
		Play.Run("gui logout");
		// After logout there are no labels and no session buttons.
		Assert.Empty(Engine.guiLabels);
		Assert.DoesNotContain("send request", Engine.guiSeen);
	}
}
