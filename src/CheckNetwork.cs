/*
 * Wraps an Android Java network checker. On Android, Start creates the Java object and records the
 * instance, then shows a localized no-network window unless notShowWin is set. check returns true
 * on every other platform without touching the Java object.
 */
using System;
using UnityEngine;
[Serializable]
public class CheckNetwork : MonoBehaviour
{
	[NonSerialized]

	public static AndroidJavaObject CheckNetworkObj;

	[NonSerialized]

	public static CheckNetwork inst;

	public bool notShowWin;

	public virtual void Start ()
	{
		if (Application.platform == RuntimePlatform.Android) {
			inst = this;
			CheckNetworkObj = new AndroidJavaObject("com.Network.NetworkCheck");
			if (!notShowWin) {
				CheckWindow();
			}
		}
	}

	public static bool check ()
	{
		if (Application.platform != RuntimePlatform.Android) {
			return true;
		}
		// Needs Start to have run on Android, because CheckNetworkObj is created only there.
		return CheckNetworkObj.Call<bool> ("CheckNetwork", new object[0]);
	}

	public static void CheckWindow ()
	{
		string message = null;
		// Picks Chinese, Japanese or English text by language code and passes it to the Java side
		// to show.
		if (LocaleLanguage.getLanguage() == "zh") {
			message = "無法存取網際網路。\n";
			message += "如果發生錯誤。\n";
			message += "請確認您的網際網路後在試一次。\n";
		} else if (LocaleLanguage.getLanguage() == "ja") {
			message = "ネットワークが見つかりません。\n";
			message += "若し、エラーがあった場合。\n";
			message += "ネットワーク接続を確認して、\nもう一回やり直してください。\n";
		} else {
			message = "Can not connect to the Network.\n";
			message += "If some error has occurred.\n";
			message += "Please check you network connection and try again.\n";
		}
		CheckNetworkObj.Call("CheckWindow", message);
	}
}
