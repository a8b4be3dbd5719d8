/*
 * Static front for FB actions on Android through FBtransControl and fbWrapper. publishStory,
 * sendRequest and like store their arguments in static fields and act at once when FBtransControl
 * reports a logged-in state. Otherwise they start login and set a pending flag. On the first frame
 * the state turns logged in, Update retries each pending action and clears its flag. Start must
 * have run and this component must stay active for deferred actions to fire.
 */
using System;
using SimpleJSON;
using UnityEngine;
[Serializable]
public class FBFN : MonoBehaviour
{
	public string BundleIdentifier;

	public string productID;

	/// <summary>
	/// Pending flags for publish, request and like; each is set only when its action had to wait
	/// for login.
	/// </summary>
	[NonSerialized]

	public static bool callFbPh;

	[NonSerialized]

	public static bool callFbRq;

	[NonSerialized]

	public static bool callFbLk;

	[NonSerialized]

	public static FBtransControl fbScript;

	[NonSerialized]

	public static string[] psMessage;

	[NonSerialized]

	public static string rqMessage;

	[NonSerialized]

	public static string lkUrl;

	public virtual void Start ()
	{
		// Allocated on every platform because publishStory stores into it before any platform
		// check.
		psMessage = new string[2];
		if (Application.platform == RuntimePlatform.Android) {
			fbScript = ((FBtransControl)GetComponent("FBtransControl"));
			FBtransControl.inst.startSetting(BundleIdentifier, productID);
		}
	}

	public static void logout ()
	{
		fbWrapper.inst.logout();
	}

	public static void like (string url)
	{
		lkUrl = url;
		if (FBtransControl.inst.checkFBState() == true) {
			fbWrapper.inst.like(url);
		} else {
			FBtransControl.inst.login();
			callFbLk = true;
		}
	}

	public static void setLikeState (bool _state)
	{
		FBtransControl.inst.setLikeState(_state);
	}

	public static bool getLikeState ()
	{
		return FBtransControl.inst.getLikeState();
	}

	public static void publishStory (string message, string message1)
	{
		psMessage[0] = message;
		psMessage[1] = message1;
		if (FBtransControl.inst.checkFBState() == true) {
			FBtransControl.inst.publishStory(psMessage[0], psMessage[1]);
		} else {
			FBtransControl.inst.login();
			callFbPh = true;
		}
	}

	public static void sendRequest (string message)
	{
		rqMessage = message;
		if (FBtransControl.inst.checkFBState() == true) {
			FBtransControl.inst.sendRequest(rqMessage);
		} else {
			FBtransControl.inst.login();
			callFbRq = true;
		}
	}

	/// <summary>
	/// A separate init path through the FB SDK. Its completion starts an email login, and
	/// changeFbState does nothing with the result.
	/// </summary>
	public static void CallFBInit ()
	{
		FB.Init(OnInitComplete, OnHideUnity, "fb");
	}

	public static void OnInitComplete ()
	{
		CallFBLogin();
	}

	public static void OnHideUnity (bool isGameShown)
	{
	}

	public static void CallFBLogin ()
	{
		FB.Login("email", (result => changeFbState()));
	}

	public static void changeFbState ()
	{
	}

	public static bool IsLoggedIn ()
	{
		return FBtransControl.inst.checkFBState();
	}

	public static void setPSState (bool _state)
	{
		FBtransControl.inst.setPSState(_state);
	}

	public static bool getPSState ()
	{
		return FBtransControl.inst.getPSState();
	}

	public static void setRequestState (bool _state)
	{
		FBtransControl.inst.setRequestState(_state);
	}

	public static bool getRequestState ()
	{
		return FBtransControl.inst.getRequestState();
	}

	public virtual void Update ()
	{
		if ((callFbPh == true && Application.platform == RuntimePlatform.Android) && FBtransControl.inst.checkFBState() == true) {
			// Calls publishStory again rather than the inner publish, so the logged-in check
			// repeats. That check passes here, so the flag is not set again.
			publishStory(psMessage[0], psMessage[1]);
			callFbPh = false;
		}
		if ((callFbRq == true && Application.platform == RuntimePlatform.Android) && FBtransControl.inst.checkFBState() == true) {
			sendRequest(rqMessage);
			callFbRq = false;
		}
		if ((callFbLk == true && Application.platform == RuntimePlatform.Android) && FBtransControl.inst.checkFBState() == true) {
			fbWrapper.inst.like(lkUrl);
			callFbLk = false;
		}
	}

	public virtual void Main ()
	{
	}
}
