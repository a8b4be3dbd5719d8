/*
 * Checks the ranking window against scores put straight onto the score server with
 * ScoreBoardService. Rows are read from the rank, name and score labels, and Loading gives the
 * loading label's text, or null while it is hidden. The tests cover stage and friends tabs online,
 * the offline messages and unsent save, and the App42 debug screen's friends board.
 */
using System.Linq;
using com.shephertz.app42.paas.sdk.csharp.game;
using UnityEngine;
using Xunit;

public class LeaderboardTests
{
	// Another player's score on the score server.
	static void Saved (string board, string user, double score)
	{
		new ScoreBoardService().SaveUserScore(board, user, score, new SaveCallback());
	}

	static string Row (int i)
	{
		return Play.Script<UILabel>("rank" + i).text + " " + Play.Script<UILabel>("playerName" + i).text + " " + Play.Script<UILabel>("score" + i).text;
	}

	static string Loading ()
	{
		GameObject loading = Host.Find("loading");
		// Null means the loading label is hidden, which the tests read as the data having arrived.
		return loading.activeInHierarchy ? loading.GetComponent<UILabel>().text : null;
	}

	[Fact]
	public void RankingWindowLoadsThenShowsTheChosenStageBestFirst ()
	{
		Play.Start();
		Saved("InfiniteDown_0", "alice", 300);
		Saved("InfiniteDown_0", "bob", 900);
		Saved("InfiniteDown_1", "carol", 50);
		Play.Run("tap worldRankBtm");
		Assert.Equal("Loading Data\nPlease Wait ...", Loading());
		Play.Run("wait 1");
		Assert.Null(Loading());
		// Rows are best first. The stage's two scores are followed by a zero-score filler row.
		Assert.Equal("1 bob 900", Row(0));
		Assert.Equal("2 alice 300", Row(1));
		Assert.Equal("3 Player2 0", Row(2));
		Assert.NotNull(Play.Script<UITexture>("pic0").mainTexture);
		// subMenu1 switches to stage 1's board.
		Play.Run("tap subMenu1", "wait 1");
		Assert.Equal("1 carol 50", Row(0));
		Assert.Equal("2 Player1 0", Row(1));
		// The friends tab logs in first; neither the local user nor its friends have a score on this stage.
		Play.Run("tap sideMenu1", "wait 1");
		Assert.True(FB.IsLoggedIn);
		Assert.Equal("1 Player0 0", Row(0));
		Play.Run("tap worldRankWinExit");
		Assert.False(Host.Find("rankWin").active);
		Assert.True(Host.Find("character").active);
	}

	[Fact]
	public void OfflineTheWindowAsksToCheckTheNetworkAndSendsNothing ()
	{
		Play.Start(online: false);
		Play.Run("tap worldRankBtm", "wait 1");
		// Offline, both tabs show the check-network text and the friends tab stays logged out.
		Assert.Equal("Please check you network\n connection and try again", Loading());
		Assert.True(Play.Printed("World leaderboard: network unavailable"));
		Play.Run("tap sideMenu1", "wait 1");
		Assert.Equal("Please check you network\n connection and try again", Loading());
		Assert.False(FB.IsLoggedIn);
		Assert.Equal("1 Player0 0", Row(0));
		// An offline score save prints no saved line.
		FBLeaderBoard.GetInstance().SaveScore("500", 0);
		Play.Run("wait 1");
		Assert.False(Play.Printed("Score saved"));
	}

	[Fact]
	public void App42DebugScreenLogsInThenReadsTheFriendsBoard ()
	{
		Play.Start();
		Saved("InfiniteDown", "local-test-user", 120);
		Saved("InfiniteDown", "alice", 400);
		Play.Run("add App42LeaderBoard", "gui Connect", "wait 1");
		Assert.True(FB.IsLoggedIn);
		// The friends board holds only the local user's own score; the other player's 400 is not a
		// friend's and is left out.
		Game.Score own = (Game.Score)LeaderBoardCallBack.fList.Single();
		Assert.Equal("local-test-user", own.GetUserName());
		Assert.Equal(120, own.GetValue());
	}
}
