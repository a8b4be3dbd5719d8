using System;
using System.Collections.Generic;
using UnityEngine;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.game;
/// <summary>
/// Answer of the world board: gList holds its Game.Score entries, best first. A failed ask brings
/// no answer, so the board goes on waiting (the ranking window shows the network text).
/// </summary>
public class GlobalLeaderBoard : App42CallBack
{
	/// <summary>
	/// null from the ask until the answer is in.
	/// </summary>
	public static IList<object> gList = new List<object>();

	public virtual void OnSuccess (object response)
	{
		List<object> scores = new List<object>();
		foreach (Game.Score score in ((Game)response).GetScoreList()) {
			scores.Add(score);
		}
		gList = scores;
	}

	public virtual void OnException (Exception e)
	{
		Debug.Log("World leaderboard: " + e.Message);
	}
}
