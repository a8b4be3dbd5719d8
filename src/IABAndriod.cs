/*
 * Owns one Android Java in-app billing object and forwards purchase, consume, price and state
 * queries to it. Start records the instance only on Android. init must run before any other call,
 * because the forwarding methods call iabAndObj directly.
 */
using System;
using UnityEngine;
[Serializable]
public class IABAndriod : MonoBehaviour
{
	public AndroidJavaObject iabAndObj;

	[NonSerialized]

	public static IABAndriod inst;

	public virtual void Start ()
	{
		if (Application.platform == RuntimePlatform.Android) {
			inst = this;
		}
	}

	/// <summary>
	/// Calls the Java onDestroy before releasing the handle, then nulls the field, so a second call
	/// does nothing.
	/// </summary>
	public virtual void dispose ()
	{
		if (iabAndObj != null) {
			iabAndObj.Call("onDestroy");
			iabAndObj.Dispose();
			iabAndObj = null;
		}
	}

	public virtual void printTest ()
	{
		print("printTest");
	}

	public virtual bool init (string publicKey)
	{
		// Disposing first makes a repeated init replace the Java object instead of leaving the old
		// one alive.
		dispose();
		iabAndObj = new AndroidJavaObject("com.IAB.Unity.IABUnity");
		iabAndObj.Call("IABUnityStart", publicKey);
		return true;
	}

	public virtual void consumePurches (string _id)
	{
		iabAndObj.Call("consumePurches", _id);
	}

	public virtual bool checkHasProductNew (string _id)
	{
		return iabAndObj.Call<bool> ("checkHasProductNew", _id);
	}

	public virtual bool getPurchesState ()
	{
		return iabAndObj.Call<bool> ("getPurchesState", new object[0]);
	}

	public virtual string checkPurchaseState (string _id)
	{
		return iabAndObj.Call<string> ("checkPurchaseState", _id);
	}

	public virtual void setPurchesState (bool _state)
	{
		iabAndObj.Call("setPurchesState", _state);
	}

	public virtual void purchaseProduct (string _id)
	{
		iabAndObj.Call("purchaseProduct", _id);
	}

	public virtual string getProductPrice (string _id)
	{
		return iabAndObj.Call<string> ("getProductPrice", _id);
	}

	public virtual void OnApplicationQuit ()
	{
		dispose();
		inst = null;
	}
}
