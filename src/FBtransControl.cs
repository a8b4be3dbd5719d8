using System;
using UnityEngine;
/// <summary>
/// The game's side of the native Facebook plugin (fbWrapper). It posts the game's story and
/// requests, and raises a flag for each post, like and request that went through; the game clears
/// a flag after it has given its reward.
/// </summary>
[Serializable]
public class FBtransControl : MonoBehaviour
{
	[NonSerialized]

	public static FBtransControl inst;

	private bool psState;

	private bool likeState;

	private bool requestState;

	public virtual void Awake ()
	{
		inst = this;
	}

	/// <summary>
	/// Needs fbWrapper.inst. Likes are made through fbWrapper directly (FBFN.like), so the like flag
	/// is raised by fbWrapper's likeDone.
	/// </summary>
	public virtual void startSetting (string bundleId, string productId)
	{
		fbWrapper.inst.likeDone = liked;
		fbWrapper.inst.init(bundleId, productId);
	}

	public virtual bool checkFBState ()
	{
		return fbWrapper.inst.isSessionAvailable();
	}

	public virtual void login ()
	{
		fbWrapper.inst.login();
	}

	/// <summary>
	/// The story has a title and a text only: the game gives it no link or picture.
	/// </summary>
	public virtual void publishStory (string title, string text)
	{
		if (fbWrapper.inst.publishStory(title, text, text, String.Empty, String.Empty)) {
			psState = true;
		}
	}

	public virtual void sendRequest (string msg)
	{
		if (fbWrapper.inst.sendRequest(msg)) {
			requestState = true;
		}
	}

	private void liked (string url)
	{
		likeState = true;
	}

	public virtual bool getPSState ()
	{
		return psState;
	}

	public virtual void setPSState (bool s)
	{
		psState = s;
	}

	public virtual bool getLikeState ()
	{
		return likeState;
	}

	public virtual void setLikeState (bool s)
	{
		likeState = s;
	}

	public virtual bool getRequestState ()
	{
		return requestState;
	}

	public virtual void setRequestState (bool s)
	{
		requestState = s;
	}
}
