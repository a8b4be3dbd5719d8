using System;
using UnityEngine;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.game;
/// <summary>
/// Answer of a score save: it only reports what was saved.
/// </summary>
public class SaveCallback : App42CallBack
{
	public virtual void OnSuccess (object response)
	{
		foreach (Game.Score score in ((Game)response).GetScoreList()) {
			Debug.Log("Score saved: " + score.GetUserName() + " " + score.GetValue());
		}
	}

	public virtual void OnException (Exception e)
	{
		Debug.Log("Score not saved: " + e.Message);
	}
}
