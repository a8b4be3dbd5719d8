/*
 * Test panel for the fbWrapper component. Start initializes it with the inspector bundle
 * identifier and product ID and reads its hash key. OnGUI draws login and logout buttons and,
 * while a session exists, buttons for a friends query, an app request, a me request and a story
 * post. Query and me-request results come back through queryCB, which formats them into the text
 * label.
 */
using System;
using System.Collections;
using UnityEngine;
[Serializable]
public class FBControllFormC : MonoBehaviour
{
	private string queryresult;

	/// <summary>
	/// Shown as a label; it is read again after login and cleared on logout.
	/// </summary>
	private string myhash;

	public string BundleIdentifier;

	public string productID;

	private fbWrapper csScript;

	public virtual void Start ()
	{
		fbWrapper.inst.init(BundleIdentifier, productID);
		myhash = fbWrapper.inst.getHashKey();
	}

	public virtual void OnGUI ()
	{
		if (GUI.Button(new Rect(10.0F, 10.0F, 100.0F, 100.0F), "login")) {
			fbWrapper.inst.login();
			myhash = fbWrapper.inst.getHashKey();
		}
		if (GUI.Button(new Rect(10.0F, 120.0F, 100.0F, 100.0F), "logout")) {
			fbWrapper.inst.logout();
			queryresult = null;
			myhash = null;
		}
		// The session-only buttons are drawn only while isSessionAvailable is true, so they
		// disappear after logout.
		if (fbWrapper.inst.isSessionAvailable()) {
			if (GUI.Button(new Rect(10.0F, 230.0F, 100.0F, 100.0F), "invoke query")) {
				fbWrapper.inst.invokeQuery("SELECT uid, name, pic_square, is_app_user FROM user WHERE uid IN (SELECT uid2 FROM friend WHERE uid1 =me())", ((ret, data) => queryCB(ret, data)));
			}
			if (GUI.Button(new Rect(10.0F, 340.0F, 100.0F, 100.0F), "send request")) {
				fbWrapper.inst.sendRequest("check out my app !");
			}
			if (GUI.Button(new Rect(10.0F, 450.0F, 100.0F, 100.0F), "newMe request")) {
				fbWrapper.inst.makeMeRequest(((ret, data) => queryCB(ret, data)));
			}
			if (GUI.Button(new Rect(10.0F, 560.0F, 100.0F, 100.0F), "publish\nStory")) {
				fbWrapper.inst.publishStory("War_of_Kana", "The War of Hiragana and Katakana.", "This is a software will help you memory Hiragana and Katagana.", "https://store.example/apps/details?id=com.example.game2&hl=zh-TW", "https://images.example/game2/Logo_T01.png");
			}
		}
		if (myhash != null) {
			GUI.Label(new Rect(120.0F, 10.0F, Screen.width - 120.0F, 40.0F), "Hash Key: " + myhash);
		}
		if (queryresult != null) {
			GUI.Label(new Rect(120.0F, 50.0F, Screen.width - 120.0F, Screen.height - 50.0F), queryresult);
		}
	}

	/// <summary>
	/// Builds one "key:value" line for every key of every row. Null data keeps the previous result
	/// on screen.
	/// </summary>
	public virtual void queryCB (bool ret, ArrayList data)
	{
		if (data == null) {
			return;
		}
		string s = string.Empty;
		// Example: for one row with uid 5 and name Ann, s becomes "uid:5\nname:Ann\n", in the
		// order the row enumerates its entries.
		foreach(object row in data) {
			// A row enumerates as its key/value entries.
			foreach (DictionaryEntry entry in (IEnumerable)row) {
				s += entry.Key + ":" + entry.Value + "\n";
			}
		}
		queryresult = s;
	}

	public virtual void Main ()
	{
		csScript = ((fbWrapper)GetComponent("fbWrapper"));
	}
}
