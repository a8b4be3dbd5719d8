// Stand-in for the Facebook Unity SDK (5.x-era API: FB, FBResult and its delegates), global namespace.
// A plain stand-in written from the game's calls, not the vendor's code. It is a sign-in service
// without a server: Init answers at once, Login opens a session for one fixed local test user with a few
// friends, and requests and feed posts are printed and answered with JSON made from the call's own
// arguments.
// While the host's DeviceSettings.online is false, Login fails and requests and posts answer an error.
using System;
using System.Collections.Generic;
using System.Text.Json.Nodes;
using UnityEngine;

public delegate void InitDelegate ();

public delegate void HideUnityDelegate (bool isUnityShown);

public delegate void FacebookDelegate (FBResult result);

public class FBResult
{
	private readonly string text;

	internal FBResult (string text)
	{
		this.text = text;
	}

	/// <summary>The answer as JSON text.</summary>
	public string Text
	{
		get { return text; }
	}
}

public static class FB
{
	// The one local test user. These values are made up here and belong to no service.
	internal const string LocalUserId = "local-test-user";

	internal const string LocalUserName = "Local Test User";

	internal const string LocalAccessToken = "local-test-token";

	// The local test user's friends: ids made up here that belong to no service.
	internal static readonly string[] LocalFriendIds = { "local-test-friend-1", "local-test-friend-2", "local-test-friend-3", "local-test-friend-4", "local-test-friend-5" };

	private static bool loggedIn;

	private static int requestCount;

	private static int postCount;

	public static bool IsLoggedIn
	{
		get { return loggedIn; }
	}

	/// <summary>String.Empty while logged out.</summary>
	public static string AccessToken
	{
		get { return loggedIn ? LocalAccessToken : String.Empty; }
	}

	/// <summary>String.Empty while logged out.</summary>
	public static string UserId
	{
		get { return loggedIn ? LocalUserId : String.Empty; }
	}

	/// <summary>Nothing to set up: calls onInitComplete at once. No dialog ever hides the game, so
	/// onHideUnity is not called.</summary>
	public static void Init (InitDelegate onInitComplete, HideUnityDelegate onHideUnity = null, string authResponse = null)
	{
		if (onInitComplete != null) {
			onInitComplete();
		}
	}

	/// <summary>Opens the session of the local test user (the scope is granted as asked) and calls
	/// back with it; with no network the session is left as it was and the answer is an error.</summary>
	public static void Login (string scope = "", FacebookDelegate callback = null)
	{
		JsonObject answer = new JsonObject();
		if (!DeviceSettings.online) {
			answer["error"] = "network unavailable";
			Debug.Log("FB: login failed: network unavailable");
		} else {
			loggedIn = true;
			answer["is_logged_in"] = true;
			answer["user_id"] = LocalUserId;
			answer["access_token"] = LocalAccessToken;
			Debug.Log("FB: logged in as " + LocalUserId);
		}
		Answer(callback, answer);
	}

	public static void Logout ()
	{
		loggedIn = false;
		Debug.Log("FB: logged out");
	}

	/// <summary>Sends the request to the recipients the call names in `to`. With no `to` it stands for
	/// the dialog in which the user picks friends: it goes to all the local test user's friends. Either
	/// way less excludeIds and at most maxRecipients when that is above 0. Answer: {"request": id,
	/// "to": [recipients]}; when it cannot be sent (no network, not logged in): {"error": reason,
	/// "to": []}.</summary>
	public static void AppRequest (string message, string[] to = null, string filters = "", string[] excludeIds = null, int? maxRecipients = null, string data = "", string title = "", FacebookDelegate callback = null)
	{
		JsonObject answer = new JsonObject();
		string failure = Failure();
		if (failure != null) {
			answer["error"] = failure;
			answer["to"] = new JsonArray();
			Debug.Log("FB: request not sent: " + failure);
		} else {
			requestCount++;
			JsonArray recipients = new JsonArray();
			foreach (string id in to ?? LocalFriendIds) {
				if (maxRecipients.HasValue && maxRecipients.Value > 0 && recipients.Count >= maxRecipients.Value) {
					break;
				}
				if (!String.IsNullOrEmpty(id) && (excludeIds == null || Array.IndexOf(excludeIds, id) < 0)) {
					recipients.Add(id);
				}
			}
			answer["request"] = LocalUserId + "-request-" + requestCount;
			answer["to"] = recipients;
			Debug.Log("FB: request sent: \"" + message + "\" to " + recipients.Count + " recipient(s)");
		}
		Answer(callback, answer);
	}

	/// <summary>Posts on the wall of toId (the user's own when empty). Answer: {"id": post id}.</summary>
	public static void Feed (string toId = "", string link = "", string linkName = "", string linkCaption = "", string linkDescription = "", string picture = "", string mediaSource = "", string actionName = "", string actionLink = "", string reference = "", Dictionary<string, string[]> properties = null, FacebookDelegate callback = null)
	{
		JsonObject answer = new JsonObject();
		string failure = Failure();
		if (failure != null) {
			answer["error"] = failure;
			Debug.Log("FB: feed not posted: " + failure);
		} else {
			postCount++;
			string wall = String.IsNullOrEmpty(toId) ? LocalUserId : toId;
			answer["id"] = wall + "_" + postCount;
			Debug.Log("FB: feed posted: " + linkName + " (" + linkCaption + ") " + link);
		}
		Answer(callback, answer);
	}

	private static string Failure ()
	{
		if (!DeviceSettings.online) {
			return "network unavailable";
		}
		if (!loggedIn) {
			return "not logged in";
		}
		return null;
	}

	private static void Answer (FacebookDelegate callback, JsonObject answer)
	{
		if (callback != null) {
			callback(new FBResult(answer.ToJsonString()));
		}
	}
}
