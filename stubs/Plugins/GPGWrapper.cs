// Stands in for the Google Play Games wrapper plugin (GPGWrapper). A plain stand-in written from the
// game's calls, not the plugin's code: signIn signs the local user in, signOut out; unlocked
// achievements are recorded while signed in (showAchievement counts them); each call is printed through
// Debug.Log.
using System.Collections.Generic;
using UnityEngine;

public class GPGWrapper : MonoBehaviour
{
	public static GPGWrapper inst;

	private bool signedIn;
	private readonly HashSet<string> unlockedIds = new HashSet<string>();

	public virtual void Awake()
	{
		inst = this;
	}

	public void signIn()
	{
		signedIn = true;
		Debug.Log("GPG: signed in");
	}

	public void signOut()
	{
		signedIn = false;
		Debug.Log("GPG: signed out");
	}

	public bool getSignInState()
	{
		return signedIn;
	}

	public void unlock(string id)
	{
		if (!NeedSignIn("unlock " + id))
			return;
		unlockedIds.Add(id);
		Debug.Log("GPG: achievement " + id + " unlocked");
	}

	public void reportleaderboard(int score, string id)
	{
		if (!NeedSignIn("report " + score + " to " + id))
			return;
		Debug.Log("GPG: score " + score + " reported to " + id);
	}

	public void showAchievement()
	{
		if (NeedSignIn("show achievements"))
			Debug.Log("GPG: achievements shown (" + unlockedIds.Count + " unlocked)");
	}

	public void showLeaderBoard(string id)
	{
		if (NeedSignIn("show leaderboard " + id))
			Debug.Log("GPG: leaderboard " + id + " shown");
	}

	public void showAllLeaderBoards()
	{
		if (NeedSignIn("show leaderboards"))
			Debug.Log("GPG: all leaderboards shown");
	}

	private bool NeedSignIn(string what)
	{
		if (!signedIn)
			Debug.Log("GPG: not signed in, cannot " + what);
		return signedIn;
	}
}
