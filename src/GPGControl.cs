/*
 * Static pass-through to GPGWrapper.inst for sign-in, sign-out, achievement unlocks, score reports
 * and the achievement and leaderboard screens. Each call needs that instance to exist and adds no
 * checks of its own.
 */
using System;
using UnityEngine;
[Serializable]
public class GPGControl : MonoBehaviour
{
	public virtual void Start ()
	{
	}

	public static void signIn ()
	{
		GPGWrapper.inst.signIn();
	}

	public static void signOut ()
	{
		GPGWrapper.inst.signOut();
	}

	public static bool getSignInState ()
	{
		return GPGWrapper.inst.getSignInState();
	}

	public static void unlock (string id)
	{
		GPGWrapper.inst.unlock(id);
	}

	/// <summary>
	/// Forwards the arguments in the same score, id order.
	/// </summary>
	public static void reportleaderboard (int score, string id)
	{
		GPGWrapper.inst.reportleaderboard(score, id);
	}

	public static void showAchievement ()
	{
		GPGWrapper.inst.showAchievement();
	}

	public static void showLeaderBoard (string id)
	{
		GPGWrapper.inst.showLeaderBoard(id);
	}

	public static void showAllLeaderBoards ()
	{
		GPGWrapper.inst.showAllLeaderBoards();
	}

	public virtual void Main ()
	{
	}
}
