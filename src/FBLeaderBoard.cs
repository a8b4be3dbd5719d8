using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.game;
/// <summary>
/// The online leaderboards: one App42 board per stage (0, 1, 2), saved under the Facebook user.
/// changeLeaderBoard asks the world top, changeFdLeaderBoard the friends' top; the rank* readers
/// read the last asked board, best first.
/// </summary>
public class FBLeaderBoard
{
	// How many rows a board answers.
	private const int topCount = 10;

	private static FBLeaderBoard instance;

	private AppConstant constants;

	private ServiceAPI sp;

	private ScoreBoardService scoreBoardService;

	private SaveCallback saveCallback;

	private GlobalLeaderBoard globalLBCallBack;

	private LeaderBoardCallBack callback;

	// 0: nothing asked yet, 1: the world board, 2: the friends' board.
	private int askedBoard;

	// Counts the asks, so a friends' ask waiting for login is dropped once another ask was made.
	private int askCount;

	// The answer list the rows below were read from, and the rows.
	private IList<object> readList;

	private string[] userRank = new string[0];

	private string[] userName = new string[0];

	private string[] userScore = new string[0];

	private Texture2D[] userTexture = new Texture2D[0];

	public FBLeaderBoard ()
	{
		constants = new AppConstant();
		sp = AppConstant.GetServce();
		scoreBoardService = AppConstant.GetScoreService(sp);
		saveCallback = new SaveCallback();
		globalLBCallBack = new GlobalLeaderBoard();
		callback = new LeaderBoardCallBack();
	}

	public static FBLeaderBoard GetInstance ()
	{
		if (instance == null) {
			instance = new FBLeaderBoard();
		}
		return instance;
	}

	private string boardName (int stage)
	{
		return constants.GameName + "_" + stage;
	}

	/// <summary>
	/// Saves the score under the Facebook user, logging in first when needed (the game's online-save
	/// button is shown only while no one is logged in); nothing is saved when the login fails.
	/// </summary>
	public virtual void SaveScore (string score, int stage)
	{
		double value = double.Parse(score, CultureInfo.InvariantCulture);
		if (FB.IsLoggedIn) {
			scoreBoardService.SaveUserScore(boardName(stage), FB.UserId, value, saveCallback);
			return;
		}
		FB.Login("email", (result => {
			if (FB.IsLoggedIn) {
				scoreBoardService.SaveUserScore(boardName(stage), FB.UserId, value, saveCallback);
			}
		}));
	}

	public virtual void changeLeaderBoard (int stage)
	{
		askCount++;
		askedBoard = 1;
		GlobalLeaderBoard.gList = null;
		scoreBoardService.GetTopNRankers(boardName(stage), topCount, globalLBCallBack);
	}

	/// <summary>
	/// Logs in to Facebook first when needed; a failed login answers an empty board.
	/// </summary>
	public virtual void changeFdLeaderBoard (int stage)
	{
		askCount++;
		askedBoard = 2;
		LeaderBoardCallBack.fList = null;
		if (FB.IsLoggedIn) {
			askFriends(stage);
			return;
		}
		int thisAsk = askCount;
		FB.Login("email", (result => {
			if (thisAsk != askCount) {
				return;
			}
			if (FB.IsLoggedIn) {
				askFriends(stage);
			} else {
				LeaderBoardCallBack.fList = new List<object>();
			}
		}));
	}

	private void askFriends (int stage)
	{
		scoreBoardService.GetTopNRankersFromFacebook(boardName(stage), FB.AccessToken, topCount, callback);
	}

	/// <summary>
	/// false from an ask until its answer is in.
	/// </summary>
	public virtual bool getLeaderGetedState ()
	{
		return answer() != null;
	}

	public virtual int rankMaxima ()
	{
		readAnswer();
		return userRank.Length;
	}

	/// <summary>
	/// The row's rank ("1" for the best); String.Empty past the last row.
	/// </summary>
	public virtual string rankUserRank (int i)
	{
		readAnswer();
		return (i >= 0 && i < userRank.Length) ? userRank[i] : String.Empty;
	}

	public virtual string rankUserName (int i)
	{
		readAnswer();
		return (i >= 0 && i < userName.Length) ? userName[i] : String.Empty;
	}

	public virtual string rankUserScore (int i)
	{
		readAnswer();
		return (i >= 0 && i < userScore.Length) ? userScore[i] : String.Empty;
	}

	/// <summary>
	/// A blank picture for every row (the players' profile pictures are not fetched); null past the
	/// last row.
	/// </summary>
	public virtual Texture2D rankUserTexture (int i)
	{
		readAnswer();
		return (i >= 0 && i < userTexture.Length) ? userTexture[i] : null;
	}

	public virtual string[] allRankUserRank ()
	{
		readAnswer();
		return userRank;
	}

	public virtual string[] allRankUserName ()
	{
		readAnswer();
		return userName;
	}

	public virtual string[] allRankUserScore ()
	{
		readAnswer();
		return userScore;
	}

	public virtual Texture2D[] allRankUserTexture ()
	{
		readAnswer();
		return userTexture;
	}

	private IList<object> answer ()
	{
		if (askedBoard == 1) {
			return GlobalLeaderBoard.gList;
		}
		if (askedBoard == 2) {
			return LeaderBoardCallBack.fList;
		}
		return null;
	}

	/// <summary>
	/// Turns the answer into the rows once, when a new answer is in; with no answer there are no rows.
	/// </summary>
	private void readAnswer ()
	{
		IList<object> list = answer();
		if (list == readList) {
			return;
		}
		readList = list;
		int count = (list == null) ? 0 : list.Count;
		userRank = new string[count];
		userName = new string[count];
		userScore = new string[count];
		userTexture = new Texture2D[count];
		Texture2D blankPic = (count > 0) ? new Texture2D(50, 50) : null;
		for (int i = 0; i < count; i++) {
			Game.Score score = (Game.Score)list[i];
			userRank[i] = score.GetRank();
			userName[i] = score.GetUserName();
			userScore[i] = score.GetValue().ToString(CultureInfo.InvariantCulture);
			userTexture[i] = blankPic;
		}
	}
}
