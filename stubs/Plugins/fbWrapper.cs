// Stand-in for the C# side of the native Android Facebook plugin (fbWrapper). A plain stand-in written
// from the game's calls, not the vendor's code. It keeps its own session, separate from FB's and
// static because the native session outlives the levels' objects, for the same fixed local test user
// as the FB stand-in; stories, requests and likes are printed through Debug.Log. While the host's
// DeviceSettings.online is false, login fails.
using System;
using System.Collections;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

public class fbWrapper : MonoBehaviour
{
	public static fbWrapper inst;

	/// <summary>Called with the URL after each like: the game reaches like() directly, so this is how
	/// its own code learns that a like went through.</summary>
	[NonSerialized]
	public Action<string> likeDone;

	// The session lives on the Java side in the real plugin, so it outlasts the level's objects.
	private static bool session;

	private string bundleId = String.Empty;

	public virtual void Awake ()
	{
		inst = this;
	}

	public virtual void init (string bundleId, string productId)
	{
		this.bundleId = bundleId ?? String.Empty;
		Debug.Log("fbWrapper: init " + this.bundleId + " " + productId);
	}

	public virtual void login ()
	{
		if (!DeviceSettings.online) {
			Debug.Log("fbWrapper: login failed: network unavailable");
			return;
		}
		session = true;
		Debug.Log("fbWrapper: logged in as " + FB.LocalUserName);
	}

	public virtual void logout ()
	{
		session = false;
		Debug.Log("fbWrapper: logged out");
	}

	public virtual bool isSessionAvailable ()
	{
		return session;
	}

	/// <summary>A value made here from the bundle id (Base64 of its SHA-1); it stands for the app's key
	/// hash and is not the hash of any signing certificate.</summary>
	public virtual string getHashKey ()
	{
		return Convert.ToBase64String(SHA1.HashData(Encoding.UTF8.GetBytes(bundleId)));
	}

	/// <summary>Runs no FQL: an open session answers the local test user's friends, a row each with
	/// their "uid", as the game's one query asks; without a session the answer is (false, null).</summary>
	public virtual void invokeQuery (string fql, Action<bool, ArrayList> cb)
	{
		if (cb == null) {
			return;
		}
		if (session) {
			ArrayList rows = new ArrayList();
			foreach (string id in FB.LocalFriendIds) {
				Hashtable row = new Hashtable();
				row["uid"] = id;
				rows.Add(row);
			}
			cb(true, rows);
		} else {
			cb(false, null);
		}
	}

	/// <summary>Answers one row, the session's user: {"id", "name"}; (false, null) without a session.</summary>
	public virtual void makeMeRequest (Action<bool, ArrayList> cb)
	{
		if (cb == null) {
			return;
		}
		if (!session) {
			cb(false, null);
			return;
		}
		Hashtable me = new Hashtable();
		me["id"] = FB.LocalUserId;
		me["name"] = FB.LocalUserName;
		ArrayList rows = new ArrayList();
		rows.Add(me);
		cb(true, rows);
	}

	/// <summary>Likes the URL when a session is open, then calls likeDone.</summary>
	public virtual void like (string url)
	{
		if (!session) {
			Debug.Log("fbWrapper: not liked (no session): " + url);
			return;
		}
		Debug.Log("fbWrapper: liked: " + url);
		if (likeDone != null) {
			likeDone(url);
		}
	}

	/// <summary>Returns true when the story was posted (an open session).</summary>
	public virtual bool publishStory (string name, string caption, string description, string link, string picture)
	{
		if (!session) {
			Debug.Log("fbWrapper: story not posted (no session): " + name);
			return false;
		}
		Debug.Log("fbWrapper: story posted: " + name + ": " + caption);
		return true;
	}

	/// <summary>Returns true when the request was sent (an open session).</summary>
	public virtual bool sendRequest (string msg)
	{
		if (!session) {
			Debug.Log("fbWrapper: request not sent (no session): " + msg);
			return false;
		}
		Debug.Log("fbWrapper: request sent: " + msg);
		return true;
	}
}
