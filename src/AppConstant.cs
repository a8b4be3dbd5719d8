using System;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.game;
/// <summary>
/// Where the App42 score boards are reached. The game has no App42 keys, so the service is made
/// without any.
/// </summary>
public class AppConstant
{
	/// <summary>
	/// The board name; FBLeaderBoard adds the stage to it, one board per stage.
	/// </summary>
	public string GameName = "InfiniteDown";

	public static ServiceAPI GetServce ()
	{
		return new ServiceAPI();
	}

	public static ScoreBoardService GetScoreService (ServiceAPI sp)
	{
		return sp.BuildScoreBoardService();
	}
}
