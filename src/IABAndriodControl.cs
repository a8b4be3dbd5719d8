/*
 * Static purchase front over IABAndriod.inst. On Android, Start initializes billing with the
 * inspector public key, and the static methods forward product names unchanged. The IABAndriod
 * component's Start must run first, because inst is assigned there.
 */
using System;
using UnityEngine;
[Serializable]
public class IABAndriodControl : MonoBehaviour
{
	public string publicKey;

	private string state;

	private string hasProduct;

	private string pricetxt;

	public IABAndriodControl ()
	{
		this.state = String.Empty;
		hasProduct = String.Empty;
		pricetxt = "getProductPrice";
	}

	public virtual void Start ()
	{
		if (Application.platform == RuntimePlatform.Android) {
			IABAndriod.inst.init(publicKey);
		}
	}

	public static string getProductPrice (string name)
	{
		return IABAndriod.inst.getProductPrice(name);
	}

	public static void purchase (string name)
	{
		IABAndriod.inst.purchaseProduct(name);
	}

	public static string checkPurchaseState (string name)
	{
		return IABAndriod.inst.checkPurchaseState(name);
	}

	public static void consumePurches (string name)
	{
		IABAndriod.inst.consumePurches(name);
	}

	public static bool checkHasProductNew (string name)
	{
		return IABAndriod.inst.checkHasProductNew(name);
	}

	/// <summary>
	/// Releases the Java billing object; init must run again before any further purchase call.
	/// </summary>
	public static void dispose ()
	{
		IABAndriod.inst.dispose();
	}

	public virtual void Main ()
	{
	}
}
