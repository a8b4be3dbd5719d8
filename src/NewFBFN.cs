/*
 * Drives the FB SDK directly. Start initializes it, and OnGUI offers buttons for init, email
 * login, an app request, a feed post, showing the last request count and logout. The callbacks
 * parse the JSON reply text with SimpleJSON and report outcomes through AndroidMes.print. The only
 * state kept between calls is requestedCount, the number of recipients of the last app request.
 */
using System;
using System.Collections.Generic;
using SimpleJSON;
using UnityEngine;
[Serializable]
public class NewFBFN : MonoBehaviour
{
	[NonSerialized]

	public static object myCat = new object();

	public Texture2D _fbTexture;

	[NonSerialized]

	public static Texture2D fbTexture;

	[NonSerialized]

	public static int requestedCount;

	public virtual void Start ()
	{
		fbInit();
	}

	public virtual void Update ()
	{
	}

	public virtual void OnGUI ()
	{
		if (GUI.Button(new Rect(0.0F, 0.0F, 200.0F, 100.0F), "FBInit")) {
			fbInit();
		}
		if (GUI.Button(new Rect(0.0F, 120.0F, 200.0F, 100.0F), "FBLogin")) {
			fbLogin();
		}
		if (GUI.Button(new Rect(0.0F, 240.0F, 200.0F, 100.0F), "FBRequest")) {
			fBRequest();
		}
		if (GUI.Button(new Rect(0.0F, 360.0F, 200.0F, 100.0F), "FBFeed")) {
			fBFeed();
		}
		if (GUI.Button(new Rect(0.0F, 480.0F, 200.0F, 100.0F), "RequestCount")) {
			AndroidMes.print("RequestCount:" + getRequestCount());
		}
		if (GUI.Button(new Rect(0.0F, 600.0F, 200.0F, 100.0F), "FBLogout")) {
			fbLogout();
		}
	}

	public static void fbLogout ()
	{
		FB.Logout();
	}

	public static void fbLogin ()
	{
		// fBLoginCallback ignores the response and judges success by FB.IsLoggedIn alone.
		FB.Login("email", fBLoginCallback);
	}

	public static void fBLoginCallback (FBResult response)
	{
		if (FB.IsLoggedIn == true) {
			AndroidMes.print(" FBLoginId:" + FB.UserId);
			print("FBLoginId:" + FB.UserId);
		} else {
			AndroidMes.print("User cancelled login");
			print("User cancelled login");
		}
	}

	public static void fBFeed ()
	{
		string toId = string.Empty;
		string link = "https://store.example/apps/details?id=com.example.game1";
		string linkName = "Inifinte Down";
		string linkCaption = "How long can you fall?";
		string linkDescription = "Can you win me?";
		string picture = "https://images.example/game1/logoSmall.jpg";
		string mediaSource = string.Empty;
		string actionName = string.Empty;
		string actionLink = string.Empty;
		string reference = string.Empty;
		Dictionary<string, string[]> properties = null;
		// Passes the fixed game link, name, caption, description and picture; the other fields are
		// empty or null.
		FB.Feed(toId, link, linkName, linkCaption, linkDescription, picture, mediaSource, actionName, actionLink, reference, properties, fBFeedCallback);
	}

	public static void fBFeedCallback (FBResult response)
	{
		JSONNode parsedresponse = JSON.Parse(response.Text);
		// Checks the keys in the order error, id, cancelled, so a reply with none of them prints
		// nothing.
		if (parsedresponse["error"] != null) {
			AndroidMes.print("Can not connect to network");
		} else if (parsedresponse["id"] != null) {
			AndroidMes.print("FBFeed:Posted");
		} else if (parsedresponse["cancelled"] != null) {
			AndroidMes.print("FBFeed:Cancelled");
		}
	}

	public static void fBRequest ()
	{
		string title = "Inifinite Down";
		string[] recipients = null;
		// The filter list is sent as a JSON array string, and data as an empty JSON object.
		string filters = "[\"all\",\"app_users\",\"+requestedId+\"]";
		string data = "{}";
		string message = string.Empty;
		string[] exclude = null;
		int maxRecipients = 0;
		FB.AppRequest(title, recipients, filters, exclude, maxRecipients, data, message, fbRequsetCallback);
	}

	public static int getRequestCount ()
	{
		// Returns the value stored by the last fbRequsetCallback, or 0 before any request.
		return requestedCount;
	}

	public static void fbRequsetCallback (FBResult request)
	{
		JSONNode parsedresponse = JSON.Parse(request.Text);
		// Size of the "to" array. For a reply {"to":["1","2"]} this is 2, and the else-if branch
		// reports the request as sent. An empty array gives 0 and reports it as cancelled.
		requestedCount = parsedresponse["to"].Count;
		if (parsedresponse["error"] != null) {
			AndroidMes.print("Can not connect to network");
		} else if (requestedCount > 0) {
			AndroidMes.print("Requset Sended");
		} else {
			AndroidMes.print("Requset cancelled");
		}
	}

	public static void fbInit ()
	{
		FB.Init(OnInitComplete, OnHideUnity, "fb");
	}

	public static void OnInitComplete ()
	{
	}

	public static void OnHideUnity (bool isGameShown)
	{
		AndroidMes.print("Is game showing? " + isGameShown);
		print("Is game showing? " + isGameShown);
	}

	public virtual void Main ()
	{
	}
}
