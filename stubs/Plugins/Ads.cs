// Stands in for the ad plugins: the i-mobile Unity plugin (iMobile, iMobileIconParams_Android), the
// AdMob-style AdvertisementHandler, and the Vpon AdWhirl Java class com.android.vpon.adon.AdwhirlControl.
// Plain stand-ins written from the game's calls, not the vendors' code: no ad is fetched; they print
// each call through Debug.Log.
using UnityEngine;

public class iMobileIconParams_Android
{
	public int iconNumber;
	public int iconSize;
	public bool iconJustify;
	public int iconSpaceMargin;
}

public static class iMobile
{
	private static int lastViewId;

	public static int createIMobileAdView_Android(int mediaId, int spotId, int left, int top)
	{
		int id = ++lastViewId;
		Debug.Log("iMobile: ad view " + id + " created (media " + mediaId + ", spot " + spotId + ") at " + left + "," + top);
		return id;
	}

	public static int createIMobileAdIconView_Android(int mediaId, int spotId, int left, int top, int width, int height, iMobileIconParams_Android p)
	{
		int id = ++lastViewId;
		Debug.Log("iMobile: icon view " + id + " created (media " + mediaId + ", spot " + spotId + ") at " + left + "," + top
			+ " size " + width + "x" + height + ", " + p.iconNumber + " icons");
		return id;
	}

	public static void showIMobileAdView(int adViewId)
	{
		Debug.Log("iMobile: view " + adViewId + " shown");
	}

	public static void hideIMobileAdView(int adViewId)
	{
		Debug.Log("iMobile: view " + adViewId + " hidden");
	}
}

public static class AdvertisementHandler
{
	public static void ShowAds()
	{
		Debug.Log("AdvertisementHandler: ads shown");
	}

	public static void HideAds()
	{
		Debug.Log("AdvertisementHandler: ads hidden");
	}
}

namespace com.android.vpon.adon
{
	public class AdwhirlControl
	{
		public void setupAd(string adwhirlKey)
		{
			Debug.Log("AdwhirlControl: setup with key \"" + adwhirlKey + "\"");
		}

		public void createAD()
		{
			Debug.Log("AdwhirlControl: banner created");
		}

		public void showAd()
		{
			Debug.Log("AdwhirlControl: banner shown");
		}

		public void hideAd()
		{
			Debug.Log("AdwhirlControl: banner hidden");
		}

		public void changePos(int pos1, int pos2)
		{
			Debug.Log("AdwhirlControl: banner position " + pos1 + "," + pos2);
		}
	}
}
