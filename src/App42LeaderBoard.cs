/*
 * Fetches a top-10 leaderboard from the App42 score service once the FB SDK has produced an access
 * token. Pressing Connect initializes FB, and the init callback starts an email login right away.
 * Update polls each frame and, the first time the access token is non-empty, requests the friends
 * leaderboard and resets the shared LeaderBoardCallBack.fList. Results are handed to the callback
 * objects created by the constructor, not to this class.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.storage;
using com.shephertz.app42.paas.sdk.csharp.game;
[Serializable]
public class App42LeaderBoard : MonoBehaviour
{
	public LeaderBoardCallBack callback;

	public SaveCallback saveCallback;

	public GlobalLeaderBoard globalLBCallBack;

	private AppConstant constants;

	public ServiceAPI sp;

	public ScoreBoardService scoreBoardService;

	public GameObject textBase;

	/// <summary>
	/// Guards Update so the friends leaderboard is requested only once; it is cleared before the
	/// request is sent.
	/// </summary>
	private bool app42;

	private string defaultLoadingMessage;

	private bool isInit;

	public App42LeaderBoard ()
	{
		callback = new LeaderBoardCallBack();
		saveCallback = new SaveCallback();
		globalLBCallBack = new GlobalLeaderBoard();
		constants = new AppConstant();
		app42 = true;
	}

	public virtual void Start ()
	{
	}

	public virtual void Update ()
	{
		if (FB.AccessToken != String.Empty && app42) {
			app42 = false;
			ShowApp42LeaderBoard(FB.AccessToken);
			LeaderBoardCallBack.fList = new List<object>();
		}
	}

	public virtual void OnGUI ()
	{
		if (GUI.Button(new Rect(100.0F, 100.0F, 300.0F, 300.0F), "Connect")) {
			defaultLoadingMessage = "Please Wait...";
			CallFBInit();
		}
	}

	public virtual void ShowApp42LeaderBoard (string fbAccessToken)
	{
		sp = AppConstant.GetServce();
		scoreBoardService = AppConstant.GetScoreService(sp);
		// Asks for the top 10 among the token owner's FB friends and sends the result to callback.
		// ShowApp42GlobalLeaderBoard sends its all-players list to globalLBCallBack instead.
		scoreBoardService.GetTopNRankersFromFacebook(constants.GameName, fbAccessToken, 10, callback);
	}

	public virtual void ShowApp42GlobalLeaderBoard ()
	{
		sp = AppConstant.GetServce();
		scoreBoardService = AppConstant.GetScoreService(sp);
		scoreBoardService.GetTopNRankers(constants.GameName, 10, globalLBCallBack);
	}

	public virtual void CallFBInit ()
	{
		FB.Init(OnInitComplete, OnHideUnity, "fb");
	}

	public virtual void OnInitComplete ()
	{
		isInit = true;
		GUI.enabled = (isInit && !FB.IsLoggedIn);
		CallFBLogin();
		defaultLoadingMessage = "Loading Data \nPlease Wait ...";
	}

	public virtual void OnHideUnity (bool isGameShown)
	{
		Debug.Log("Is game showing? " + isGameShown);
	}

	public virtual void CallFBLogin ()
	{
		defaultLoadingMessage = String.Empty;
		FB.Login("email", (result => changeFbState()));
	}

	public virtual void changeFbState ()
	{
	}

	public virtual void Main ()
	{
	}
}
