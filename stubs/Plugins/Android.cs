// Stands in for the Android device side the game reaches: the Java classes it builds through
// AndroidJavaObject / AndroidJavaClass (com.IAB.Unity.IABUnity billing, com.Network.NetworkCheck,
// Quit.Quit_App, java.util.Locale), the toast helper AndroidMes and DisplayMetricsAndroid.
// Plain stand-ins written from the game's calls, not the vendors' or the game's Java code.
using System.Collections.Generic;
using UnityEngine;

// Stand-in only, not part of any device API: the settings of the host (device language, network).
// The host's --lang and --offline options set them; tests set them directly.
public static class DeviceSettings
{
	public static string language = "en";
	public static bool online = true;
}

// An Android toast: the message is printed.
public static class AndroidMes
{
	public static void print(string msg)
	{
		Debug.Log("toast: " + msg);
	}
}

public static class DisplayMetricsAndroid
{
	public static int getWidthPixels()
	{
		return Screen.width;
	}
}

namespace com.IAB.Unity
{
	// In-app billing. There is no store here: prices answer "error" (the callers then show their own
	// price text), a purchase never completes, and no product is paid.
	public class IABUnity
	{
		private static readonly HashSet<string> paid = new HashSet<string>();

		private bool purchaseState;

		// For tests only: marks a product as paid, as a completed store purchase would. Only a test's
		// own call may use it; no start option, setting or command of the host calls it.
		public static void markPaidForTest(string productId)
		{
			paid.Add(productId);
		}

		public void IABUnityStart(string key)
		{
			Debug.Log("billing: started, no store here");
		}

		public void onDestroy()
		{
			Debug.Log("billing: stopped");
		}

		public void consumePurches(string id)
		{
			paid.Remove(id);
		}

		public bool checkHasProductNew(string id)
		{
			return paid.Contains(id);
		}

		// Whether the last purchase completed; a purchase that did not complete leaves it false.
		public bool getPurchesState()
		{
			return purchaseState;
		}

		public void setPurchesState(bool state)
		{
			purchaseState = state;
		}

		// "true" when the product is paid, "false" when not.
		public string checkPurchaseState(string id)
		{
			return paid.Contains(id) ? "true" : "false";
		}

		public void purchaseProduct(string id)
		{
			purchaseState = false;
			Debug.Log("billing: purchase of " + id + " requested; no store here, not completed");
		}

		public string getProductPrice(string id)
		{
			return "error";
		}
	}
}

namespace com.Network
{
	public class NetworkCheck
	{
		public bool CheckNetwork()
		{
			return DeviceSettings.online;
		}

		// The no-connection window: shown only when there is no connection, as its text says.
		public void CheckWindow(string message)
		{
			if (!DeviceSettings.online)
				Debug.Log(message);
		}
	}
}

namespace Quit
{
	public class Quit_App
	{
		public void Quit()
		{
			Application.Quit();
		}
	}
}

namespace java.util
{
	public class Locale
	{
		public static Locale getDefault()
		{
			return new Locale();
		}

		public string getLanguage()
		{
			return DeviceSettings.language;
		}
	}
}
